// Stand-in: the namespace DevExpress.Utils.Menu, which the code names in its using lines.
namespace DevExpress.Utils.Menu { internal static class NamespaceMarker { } }
