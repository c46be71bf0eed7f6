using System.Data;
using CO_DB;
using DevExpress.XtraGrid;
using JalveLor.DBSchema;

namespace ClinicOffice
{
    // What the custom lists editor calls and does not hold: reading a grid's rows, and the lists
    // shown as the editor opens.
    public partial class frmCustomListsEditor
    {
        /// <summary>Fills the grid's table with the rows the SQL gives; the grid keeps its table (Tag) for saving.</summary>
        void show_data(GridControl Grid, string Sql)
        {
            DataTable tbl = (DataTable)Grid.DataSource;
            bool initialized = m_initialized;
            m_initialized = false;
            tbl.Clear();
            tbl.Merge(SQL.Table(Sql));
            tbl.AcceptChanges();
            Grid.Tag = DbTables.ByName(tbl.TableName);
            Grid.RefreshDataSource();
            // A choice added to the list shown belongs to it.
            if (tbl == tbl2) tbl2.Columns["formlist_id"].DefaultValue = GetFormList_ID();
            m_initialized = initialized;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            show_data(grid1, "Select * From List_Form Order By ListName");
            m_initialized = true;
            RefreshChild();
        }
    }
}
