// The base view's view-info namespace (DevExpress WinForms suite, not served here): ucTreatPlanOverlay names
// it in a using directive and calls none of its types; this internal marker only makes the namespace exist.
namespace DevExpress.XtraGrid.Views.Base.ViewInfo { internal static class NamespaceMarker { } }
