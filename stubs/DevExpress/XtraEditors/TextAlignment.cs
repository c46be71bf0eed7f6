// Stand-in for DevExpress.XtraEditors.TextAlignment (DevExpress WinForms suite, not served here).
namespace DevExpress.XtraEditors
{
    public enum TextAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
}
