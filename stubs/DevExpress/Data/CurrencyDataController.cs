// Stand-in for DevExpress.Data.CurrencyDataController (DevExpress WinForms suite, not served here): the
// process-wide switch for the data controller's cross-thread check, which these grids do not make.
namespace DevExpress.Data
{
    public static class CurrencyDataController
    {
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}
