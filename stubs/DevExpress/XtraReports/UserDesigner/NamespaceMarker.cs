// Stand-in for the namespace DevExpress.XtraReports.UserDesigner (DevExpress WinForms suite, not served
// here). ucDocsAndFiles names it in a using directive but calls none of its types; this internal
// marker only makes the namespace exist.
namespace DevExpress.XtraReports.UserDesigner
{
    internal static class NamespaceMarker { }
}
