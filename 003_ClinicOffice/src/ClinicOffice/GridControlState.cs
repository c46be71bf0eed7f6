using DevExpress.XtraGrid.Views.Grid;

namespace ClinicOffice
{
    /// <summary>A grid's saved state (layout, focused row): DraraTix's, by the name these screens use. The task centre declares one and keeps none.</summary>
    public class GridControlState : DraraTix.GridControlState
    {
        public GridControlState(GridView View) : base(View) { }
    }
}
