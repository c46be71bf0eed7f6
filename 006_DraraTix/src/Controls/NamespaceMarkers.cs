// ucGrid2Base names the namespaces DraraTix.Controls.Grids and DraraTix.Controls.TreeLists in using
// directives but calls none of their types; these internal markers only make the namespaces exist.
namespace DraraTix.Controls.Grids
{
    internal static class NamespaceMarker { }
}

namespace DraraTix.Controls.TreeLists
{
    internal static class NamespaceMarker { }
}
