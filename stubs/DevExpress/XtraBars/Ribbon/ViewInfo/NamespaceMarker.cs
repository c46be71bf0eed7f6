// Stand-in for the namespace DevExpress.XtraBars.Ribbon.ViewInfo (DevExpress WinForms suite, not
// served here). frmWPSignature names it in a using directive but calls none of its types.
namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    internal static class NamespaceMarker { }
}
