using System.Data;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// A person's account: their invoices and payments by date, and the balance owed.
    /// </summary>
    public class frmAccBalance : Form
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private readonly Label lbBalance = new Label { Dock = DockStyle.Bottom, Height = 24 };

        public frmAccBalance(long PerID)
        {
            Text = "Account balance";
            Width = 520;
            Height = 360;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(grid);
            Controls.Add(lbBalance);
            // Payments are negated so amounts add up to what is owed. Both parts leave out deleted
            // rows, and ORDER BY 1 sorts by date across both.
            grid.DataSource = SQL.Table("SELECT date, 'Invoice ' || number AS item, total AS amount FROM invoice WHERE per_id = {0} AND NOT deleted " +
                "UNION ALL SELECT date, 'Payment ' || reference, -amount FROM payment WHERE per_id = {0} AND NOT deleted ORDER BY 1", CommandFlags.Parameters, PerID);
            // The balance shown is the stored accbalance, not the sum of the grid's amounts.
            lbBalance.Text = "Balance: " + COLib.NumberUtils.DoubleToMoneyStr(System.Convert.ToDecimal(SQL.Scalar("SELECT accbalance FROM person WHERE per_id = {0}", CommandFlags.Parameters, PerID)));
        }

        /// <summary>Shows the account; a modal window is closed before this returns.</summary>
        public static DialogResult ShowDialogFrmAccBalance(int PerID, bool Modal)
        {
            var frm = new frmAccBalance(PerID);
            // A modeless window is not disposed here; it answers None.
            if (!Modal)
            {
                frm.Show();
                return DialogResult.None;
            }
            using (frm)
                return frm.ShowDialog();
        }
    }
}
