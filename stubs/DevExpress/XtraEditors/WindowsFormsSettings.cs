// Stand-in for DevExpress.XtraEditors.WindowsFormsSettings (DevExpress WinForms suite, not served
// here): application-wide display settings. This renderer has no settings of its own to load.
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public static class WindowsFormsSettings
    {
        public static DefaultBoolean OptimizeRemoteConnectionPerformance { get; set; } = DefaultBoolean.Default;
        public static void LoadApplicationSettings() { }
    }
}
