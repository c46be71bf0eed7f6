// Stand-in for the namespace DevExpress.Data.Extensions (DevExpress WinForms suite, not served
// here). frmWPSignature names it in a using directive but calls none of its types.
namespace DevExpress.Data.Extensions
{
    internal static class NamespaceMarker { }
}
