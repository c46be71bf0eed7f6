// ucLogonFrame_EDB names this namespace in a using directive but calls none of its types; this
// internal marker only makes the namespace exist.
namespace PSPostcodeLookup { internal static class NamespaceMarker { } }
