// Stand-in for DevExpress.XtraReports.UI.PromptBoolean (DevExpress WinForms suite, not served here).
namespace DevExpress.XtraReports.UI
{
    public enum PromptBoolean { Prompt, True, False }
}
