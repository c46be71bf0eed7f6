// Stand-in for the namespace DevExpress.XtraEditors.ButtonPanel (DevExpress WinForms suite, not served
// here). cGridLookupEditHelper names it in a using directive but calls none of its types; this internal
// marker only makes the namespace exist.
namespace DevExpress.XtraEditors.ButtonPanel
{
    internal static class NamespaceMarker { }
}
