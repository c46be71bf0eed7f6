// Stand-in for the namespace DevExpress.XtraGrid.Views.Layout (DevExpress WinForms suite, not served
// here). ucGrid2Base names it in a using directive but calls none of its types; this internal marker
// only makes the namespace exist.
namespace DevExpress.XtraGrid.Views.Layout
{
    internal static class NamespaceMarker { }
}
