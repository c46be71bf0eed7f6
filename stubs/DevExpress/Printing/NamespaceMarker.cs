// Stand-in: the namespace DevExpress.Printing, which the code names in its using lines.
namespace DevExpress.Printing { internal static class NamespaceMarker { } }
