// Stand-in for DevExpress.XtraEditors.NavigatorButtonsTextLocation (DevExpress WinForms suite, not served here).
namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }
}
