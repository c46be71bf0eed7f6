using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace ClinicOffice
{
    /// <summary>Every charge of every account, newest first, as the charges screen's "Show all charges" opens it.</summary>
    public class ufmCharges : XtraForm
    {
        private readonly GridControl gridControl1 = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView gridView1 = new GridView();

        public ufmCharges()
        {
            Text = "All charges";
            Size = new System.Drawing.Size(900, 600);
            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            Controls.Add(gridControl1);
            // The account is an inner join, so a charge whose per_id has no per row is not listed.
            // Patient and invoice are left joins and show blank when absent. trim drops the space
            // left by an empty first or last name.
            var charges = SQL.Table("SELECT c.date_time AS date, trim(a.firstname || ' ' || a.lastname) AS account, trim(p.firstname || ' ' || p.lastname) AS patient, " +
                "c.qty, c.itemcode, c.description, c.unitcost, c.net, c.taxpercent, c.tax, c.total, i.number AS invoice " +
                "FROM charge c JOIN per a ON a.id = c.per_id LEFT JOIN per p ON p.id = c.patient_per_id LEFT JOIN invoice i ON i.id = c.inv_id ORDER BY c.date_time DESC");
            gridControl1.DataSource = charges;
        }
    }
}
