// Stand-in for the namespace DevExpress.XtraEditors.DataProcessing (DevExpress WinForms suite, not
// served here). The card rules name it in a using directive but call none of its types; this
// internal marker only makes the namespace exist.
namespace DevExpress.XtraEditors.DataProcessing
{
    internal static class NamespaceMarker { }
}
