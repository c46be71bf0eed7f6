// Cache.cs names these namespaces in using directives but calls none of their types (its look-ups
// are in NordeZa.DB.Methods, NordeZa.Common.Methods and SS.Data); these internal markers only make
// the namespaces exist.
namespace COCommon { internal static class NamespaceMarker { } }
namespace COVar { internal static class NamespaceMarker { } }
namespace NordeZa.Common.Classes { internal static class NamespaceMarker { } }
namespace NordeZa.DB { internal static class NamespaceMarker { } }
namespace NordeZa.DB.Classes { internal static class NamespaceMarker { } }
namespace CDBNet30 { internal static class NamespaceMarker { } }
namespace CDBNet30.CDBMSSQL { internal static class NamespaceMarker { } }
namespace CDBNet30.Methods { internal static class NamespaceMarker { } }
