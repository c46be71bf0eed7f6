// Stand-in for DevExpress.XtraGrid.Views.Layout.LayoutView (DevExpress WinForms suite, not served
// here): the card layout of a grid's rows; this stand-in shows them as the grid view does.
namespace DevExpress.XtraGrid.Views.Layout
{
    public class LayoutView : DevExpress.XtraGrid.Views.Grid.GridView
    {
    }
}
