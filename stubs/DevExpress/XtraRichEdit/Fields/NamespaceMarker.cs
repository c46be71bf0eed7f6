// Stand-in for the namespace DevExpress.XtraRichEdit.Fields (DevExpress WinForms suite, not served
// here). frmDocStoreSetup names it in a using directive but calls none of its types; this internal
// marker only makes the namespace exist.
namespace DevExpress.XtraRichEdit.Fields
{
    internal static class NamespaceMarker { }
}
