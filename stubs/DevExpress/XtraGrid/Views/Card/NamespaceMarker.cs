// The card view's namespace (DevExpress WinForms suite, not served here): frmClinicalSummary names it in a
// using directive and calls none of its types; this internal marker only makes the namespace exist.
namespace DevExpress.XtraGrid.Views.Card { internal static class NamespaceMarker { } }
