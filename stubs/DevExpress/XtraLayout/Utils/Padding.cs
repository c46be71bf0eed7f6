// Stand-in for DevExpress.XtraLayout.Utils.Padding (DevExpress WinForms suite, not served here):
// the room inside a layout group's border.
namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int all) { Left = Top = Right = Bottom = all; }
        public int Left, Top, Right, Bottom;
    }
}
