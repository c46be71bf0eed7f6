// Stand-in for DevExpress.Utils.SerializableAppearanceObject (DevExpress WinForms suite, not served
// here): an appearance a designer file stores; Default is the untouched one.
namespace DevExpress.Utils
{
    public class SerializableAppearanceObject : AppearanceObject
    {
        public static SerializableAppearanceObject Default { get; } = new SerializableAppearanceObject();
    }
}
