namespace ClinicOffice
{
    /// <summary>
    /// The PDF export's optimisation settings, read and set by frmPDFOptimizationSettings.
    /// PdfOptimizeThreshold is a track bar position (20 = 1 Mb, each step doubles; 0 = always,
    /// 30 = never); PdfOptimizeMinSavings is the smallest saving in percent worth keeping.
    /// </summary>
    public static class ExportPDFProvider
    {
        public static int PdfOptimizeThreshold { get; set; } = 0;
        public static int PdfOptimizeMinSavings { get; set; } = 10;
    }
}
