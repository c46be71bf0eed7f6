// Stand-in: the namespace DevExpress.XtraEditors.ViewInfo, which the code names in its using lines.
namespace DevExpress.XtraEditors.ViewInfo { internal static class NamespaceMarker { } }
