// Stand-in for DevExpress.XtraEditors.ImageLocation (DevExpress WinForms suite, not served here):
// where a button's picture sits.
namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
}
