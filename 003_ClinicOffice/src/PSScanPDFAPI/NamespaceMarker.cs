// frmDocStoreSetup names the namespace ClinicOffice.PSScanPDFAPI in a using directive but calls none
// of its types; this internal marker only makes the namespace exist.
namespace ClinicOffice.PSScanPDFAPI { internal static class NamespaceMarker { } }
