// Stand-in for DevExpress.Utils.DefaultBoolean (DevExpress WinForms suite, not served here).
namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
}
