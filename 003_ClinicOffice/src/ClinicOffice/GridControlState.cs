using DevExpress.XtraGrid.Views.Grid;

namespace ClinicOffice
{
    /// <summary>A grid's saved state (layout, focused row): DraraTix's, by the name these screens use. The task centre declares one and keeps none.</summary>
    public class GridControlState : DraraTix.GridControlState
    {
        public GridControlState(GridView View) : base(View) { }
        /// <summary>The person selector's: its settings are kept in State (cPreferences2), which holds nothing to free.</summary>
        public GridControlState(cPreferences2.cGridState State, System.Windows.Forms.Form Owner) : base(null) { }
        public void Dispose() { }
        /// <summary>Keeps the grid's layout (SaveXml_v2).</summary>
        public void SaveToRegistry() { SaveXml_v2(); }
    }
}
