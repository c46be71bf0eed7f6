// Stand-in for the namespace DevExpress.XtraEditors.Drawing (DevExpress WinForms suite, not served
// here). ucAbbrLookup names it in a using directive but calls none of its types; this internal
// marker only makes the namespace exist.
namespace DevExpress.XtraEditors.Drawing
{
    internal static class NamespaceMarker { }
}
