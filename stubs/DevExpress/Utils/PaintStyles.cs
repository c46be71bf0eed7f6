// Stand-in for DevExpress.Utils.PaintStyles (DevExpress WinForms suite, not served here): the paint styles
// a painter is asked to draw in; the stand-in draws every one alike.
namespace DevExpress.Utils
{
    public enum PaintStyles { Default, Office2003, Flat, Style3D }
}
