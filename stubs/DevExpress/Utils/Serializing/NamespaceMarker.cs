// Stand-in for the namespace DevExpress.Utils.Serializing (DevExpress WinForms suite, not served
// here). PopupAnimations.cs and FormShowTriggers.Semi_Form2.cs name it in a using directive but
// call none of its types; this internal marker only makes the namespace exist.
namespace DevExpress.Utils.Serializing
{
    internal static class NamespaceMarker { }
}
