using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>
    /// The charge editor: a stock item (or a description of one's own), its quantity, price and tax, saved
    /// as a charge (table charge) to the account, for the appointment when there is one.
    /// </summary>
    public class ufmAddCharge : XtraForm
    {
        public int ChargeType;
        public long? ItemPerID, ScID, AppID, PerID;

        private long m_chargeID;
        /// <summary>
        /// Loaded once, when the form is built. Entry i of edItem is row i-1 here, because entry 0
        /// is "(none)"; OnItemChanged, ItemCode and EditCharge all rely on that offset.
        /// </summary>
        private readonly DataTable m_items = SQL.Table("SELECT code, description, unitcost, taxpercent FROM item WHERE active ORDER BY description");
        private readonly ComboBox edItem = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
        private readonly TextBox edDescription = new TextBox { Width = 300 }, edNotes = new TextBox { Width = 300, Height = 50, Multiline = true };
        private readonly NumericUpDown edQty = new NumericUpDown { DecimalPlaces = 2, Maximum = 9999, Value = 1 },
            edUnitCost = new NumericUpDown { DecimalPlaces = 2, Maximum = 999999 }, edTax = new NumericUpDown { DecimalPlaces = 2 };
        private readonly Label lbTotal = new Label { AutoSize = true, Text = "0.00" };

        public ufmAddCharge()
        {
            Text = "Charge";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 300);
            edItem.Items.Add("(none)");
            foreach (DataRow r in m_items.Rows)
                edItem.Items.Add(r["code"] + " - " + r["description"]);
            edItem.SelectedIndex = 0;
            int y = 10;
            foreach (var pair in new Tuple<string, Control>[] { Tuple.Create("Item", (Control)edItem), Tuple.Create("Description", (Control)edDescription),
                Tuple.Create("Qty", (Control)edQty), Tuple.Create("Unit cost", (Control)edUnitCost), Tuple.Create("Tax %", (Control)edTax),
                Tuple.Create("Total", (Control)lbTotal), Tuple.Create("Notes", (Control)edNotes) })
            {
                Controls.Add(new Label { Text = pair.Item1, Location = new Point(10, y + 3), AutoSize = true });
                pair.Item2.Location = new Point(100, y);
                Controls.Add(pair.Item2);
                y += 30;
            }
            var btOK = new SimpleButton { Text = "OK", Location = new Point(240, 265) };
            var btCancel = new SimpleButton { Text = "Cancel", Location = new Point(330, 265), DialogResult = DialogResult.Cancel };
            Controls.Add(btOK);
            Controls.Add(btCancel);
            CancelButton = btCancel;
            btOK.Click += (s, e) => { if (Save()) DialogResult = DialogResult.OK; };
            edItem.SelectedIndexChanged += (s, e) => OnItemChanged();
            // Any of the three values changing recomputes the shown total with CalcCharge, with
            // two decimals.
            foreach (NumericUpDown ed in new[] { edQty, edUnitCost, edTax })
                ed.ValueChanged += (s, e) => lbTotal.Text = cCharges.CalcCharge(edQty.Value, edUnitCost.Value, edTax.Value).ToString("N2");
        }

        /// <summary>A stock item chosen gives its description, price and tax.</summary>
        private void OnItemChanged()
        {
            // Choosing "(none)" leaves the fields as they are, so a description typed earlier
            // stays.
            if (edItem.SelectedIndex <= 0) return;
            DataRow r = m_items.Rows[edItem.SelectedIndex - 1];
            edDescription.Text = (string)r["description"];
            // Setting Value outside the control's range throws. An item's unit cost must lie in
            // 0..999999, and its tax in NumericUpDown's default 0..100.
            edUnitCost.Value = (decimal)r["unitcost"];
            edTax.Value = (decimal)r["taxpercent"];
        }

        private string ItemCode { get { return edItem.SelectedIndex <= 0 ? "" : (string)m_items.Rows[edItem.SelectedIndex - 1]["code"]; } }

        /// <summary>Saves the charge; false (with a message) when it has neither item nor description, or no account.</summary>
        private bool Save()
        {
            if (ItemCode == "" && edDescription.Text.Trim() == "")
            {
                XtraMessageBox.Show(this, "Choose an item or enter a description for the charge.");
                return false;
            }
            // Net is rounded to the cent, with midpoints going to the even cent: 1.5 at 2.33 gives
            // 3.495, which becomes 3.50. Tax is stored as total minus net, so net plus tax always
            // equals total.
            decimal net = Math.Round(edQty.Value * edUnitCost.Value, 2), total = cCharges.CalcCharge(edQty.Value, edUnitCost.Value, edTax.Value);
            // m_chargeID is 0 for a new charge. The insert sets it, so a later save updates the
            // same row instead of adding another.
            if (m_chargeID != 0)
            {
                SQL.Execute("UPDATE charge SET itemcode = {0}, description = {1}, qty = {2}, unitcost = {3}, taxpercent = {4}, net = {5}, tax = {6}, total = {7}, notes = {8} WHERE id = {9}",
                    CommandFlags.Parameters, ItemCode, edDescription.Text.Trim(), edQty.Value, edUnitCost.Value, edTax.Value, net, total - net, total, edNotes.Text, m_chargeID);
            }
            else
            {
                // At an appointment the charge is for its patient, practitioner and clinic; else for the account at the user's clinic.
                DataTable app = SQL.Table("SELECT per_id, staff_id, clinic_id FROM appointment WHERE id = {0}", CommandFlags.Parameters, AppID ?? 0);
                // A null AppID is looked up as 0. When no appointment row comes back, the account
                // (PerID) stands as the patient and staff is null. The clinic is then the current
                // staff member's, or null when no one is logged on.
                object patient = app.Rows.Count > 0 ? app.Rows[0]["per_id"] : (object)PerID;
                object staff = app.Rows.Count > 0 ? app.Rows[0]["staff_id"] : DBNull.Value;
                object clinic = app.Rows.Count > 0 ? app.Rows[0]["clinic_id"] : COLib.Staff.Current == null ? DBNull.Value : (object)COLib.Staff.Current.ClinicID;
                m_chargeID = Convert.ToInt64(SQL.Scalar("INSERT INTO charge (clinic_id, per_id, patient_per_id, staff_id, app_id, itemcode, description, qty, unitcost, taxpercent, net, tax, total, notes) " +
                    "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}) RETURNING id", CommandFlags.Parameters,
                    clinic, PerID, patient, staff, (object)AppID ?? DBNull.Value, ItemCode, edDescription.Text.Trim(), edQty.Value, edUnitCost.Value, edTax.Value, net, total - net, total, edNotes.Text));
            }
            // Reported after both the update and the insert, with the id the row has now.
            ReportChange(m_chargeID);
            return true;
        }

        private static void ReportChange(long ChargeID)
        {
            cDBase.Default.ReportChangedInfo(new[] { new cChangeInfo(DS_Notes.dataset, ChargeID) }, "charge");
        }

        /// <summary>Opens the charge in the editor; a charge already on an invoice is not changed.</summary>
        public static void EditCharge(long ChargeID)
        {
            DataTable t = SQL.Table("SELECT * FROM charge WHERE id = {0}", CommandFlags.Parameters, ChargeID);
            if (t.Rows.Count == 0) return;
            DataRow r = t.Rows[0];
            // Invoiced charges are read-only. DeleteCharge makes the same check before it deletes.
            if (!(r["inv_id"] is DBNull))
            {
                XtraMessageBox.Show("This charge is on an invoice and can't be changed.", "Charge");
                return;
            }
            using (var af = new ufmAddCharge { m_chargeID = ChargeID, PerID = (long)r["per_id"], AppID = r["app_id"] as long? })
            {
                // Quotes are doubled so a code containing an apostrophe stays a valid filter
                // literal. A code with no active item gives no row; IndexOf returns -1 for that,
                // and the +1 then selects "(none)".
                int item = af.m_items.Rows.IndexOf(af.m_items.Select("code = '" + ((string)r["itemcode"]).Replace("'", "''") + "'").FirstOrDefault());
                // Setting SelectedIndex fires OnItemChanged, which overwrites description, cost
                // and tax from the item. The lines below must come after it so the charge's own
                // values win.
                af.edItem.SelectedIndex = item + 1;
                af.edDescription.Text = (string)r["description"];
                af.edQty.Value = (decimal)r["qty"];
                af.edUnitCost.Value = (decimal)r["unitcost"];
                af.edTax.Value = (decimal)r["taxpercent"];
                af.edNotes.Text = (string)r["notes"];
                af.ShowDialog();
            }
        }

        /// <summary>Deletes the charge after a question; a charge already on an invoice stays.</summary>
        public static void DeleteCharge(long ChargeID)
        {
            if (!(SQL.Scalar("SELECT inv_id FROM charge WHERE id = {0}", CommandFlags.Parameters, ChargeID) is DBNull))
            {
                XtraMessageBox.Show("This charge is on an invoice and can't be deleted.", "Charge");
                return;
            }
            // The question is asked only after the invoice check has passed.
            if (XtraMessageBox.Show("Delete this charge?", "Charge", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            SQL.Execute("DELETE FROM charge WHERE id = {0}", CommandFlags.Parameters, ChargeID);
            ReportChange(ChargeID);
        }
    }
}
