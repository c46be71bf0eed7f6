// Namespaces that files of this part name in using directives but take no type from. Declaring
// them lets those directives resolve.
namespace PleaseWait { }
namespace COCommon { }
namespace COVar { }
namespace CDBNet30 { }
namespace CDBNet30.CDBMSSQL { }
namespace CDBNet30.Methods { }
namespace NordeZa.Common.Methods { }
namespace NordeZa.Common.Zip { }
namespace NordeZa.DB { }
namespace NordeZa.DB.Methods { }
namespace NordeZa.DB.Classes { }
namespace DevExpress.XtraGrid.Columns { }
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo { }
namespace DevExpress.XtraGrid.Registrator { }
namespace DevExpress.XtraLayout { }
namespace PSTaskDialogLib { }
namespace PSTaskDialog { }
namespace DevExpress.XtraCharts { }
namespace DevExpress.XtraEditors.Spelling { }
namespace DevExpress.XtraScheduler { }
namespace Microsoft.Web.WebView2.Core { }
namespace DevExpress.XtraSpellChecker { }
namespace DevExpress.XtraSpellChecker.Native { }
namespace DevExpress.XtraGauges.Win { }
namespace DevExpress.XtraGauges.Core.Model { }
namespace ClinicOffice.Plugin { }
