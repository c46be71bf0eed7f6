// Stand-in for DevExpress.Utils.ToolTipLocation (DevExpress WinForms suite, not served here).
namespace DevExpress.Utils
{
    public enum ToolTipLocation { Default, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom }
}
