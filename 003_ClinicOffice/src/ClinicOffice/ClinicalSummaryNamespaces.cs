// frmClinicalSummary names these namespaces of another data layer in using directives and calls none
// of their types; these internal markers only make the namespaces exist.
namespace PennyLib { internal static class NamespaceMarker { } }
namespace CO_Forms { internal static class NamespaceMarker { } }
namespace ClinicDB { internal static class NamespaceMarker { } }
