// ucDashboard names the namespace DraraTix.Layouts in a using directive but calls none of its types;
// this internal marker only makes the namespace exist.
namespace DraraTix.Layouts
{
    internal static class NamespaceMarker { }
}
