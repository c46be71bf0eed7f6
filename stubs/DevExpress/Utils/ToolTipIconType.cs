// Stand-in for DevExpress.Utils.ToolTipIconType (DevExpress WinForms suite, not served here).
namespace DevExpress.Utils
{
    public enum ToolTipIconType { None, Information, Warning, Error, Question }
}
