using System.Data;
using DevExpress.XtraGrid.Views.Grid;

namespace DraraTix.Controls
{
    /// <summary>The program's grid: a DevExpress grid that shows a table through a given view (BindView).</summary>
    public class GridControl : DevExpress.XtraGrid.GridControl { }
}

namespace DraraTix
{
    public static class GridControlExtensions
    {
        /// <summary>Makes View the grid's main view and shows Table in it.</summary>
        public static void BindView(this DevExpress.XtraGrid.GridControl Grid, GridView View, DataTable Table)
        {
            View.GridControl = Grid;
            Grid.MainView = View;
            Grid.DataSource = Table;
        }
    }
}
