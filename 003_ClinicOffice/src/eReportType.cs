/*
 * Report kinds, numbered explicitly from Unknown 0 to TreatmentPlanView 4.
 */
namespace ClinicOffice
{
    public enum eReportType { Unknown = 0, Grid = 1, Document = 2, Layout = 3, TreatmentPlanView = 4 }
}
