// frmTypeEditor names these namespaces in using directives but calls none of their types (its lists
// are read and written through CO_DB.SQL, its cache types are ClinicOffice.cCache's); these internal
// markers only make the namespaces exist.
namespace PSDataRepo { internal static class NamespaceMarker { } }
namespace PSDataTranslation { internal static class NamespaceMarker { } }
namespace CO_Plugin.Interface { internal static class NamespaceMarker { } }
namespace PSCrossDLL { internal static class NamespaceMarker { } }
namespace PSService { internal static class NamespaceMarker { } }
namespace PSDataAccess { internal static class NamespaceMarker { } }
namespace PSDataDTO { internal static class NamespaceMarker { } }
namespace PSDataModel { internal static class NamespaceMarker { } }
// The company mini editor names PSExc.Forms in a using directive and calls nothing of it.
namespace PSExc.Forms { internal static class NamespaceMarker { } }
