// Stand-in for DevExpress.XtraReports.Configuration.Settings (DevExpress WinForms suite, not served
// here): the report designer's options.
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Configuration
{
    public class UserDesignerOptions
    {
        public PromptBoolean ConvertBindingsToExpressions { get; set; } = PromptBoolean.Prompt;
    }

    public class Settings
    {
        public static Settings Default { get; } = new Settings();
        public UserDesignerOptions UserDesignerOptions { get; } = new UserDesignerOptions();
    }
}
