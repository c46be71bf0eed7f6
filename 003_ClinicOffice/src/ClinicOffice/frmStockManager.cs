using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace ClinicOffice
{
    /// <summary>
    /// The stock manager (cController.ShowStockManager): the items with their stock at a clinic (table
    /// tblstockitems through cStockController), the low ones alone when asked; the chosen item's stock
    /// details (ucStockDetails) are changed and saved on the right.
    /// </summary>
    public class frmStockManager : XtraForm
    {
        private readonly ComboBox edClinic = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60, 8), Width = 200 };
        private readonly CheckEdit cbLowStock = new CheckEdit { Text = "Low stock only", Location = new Point(280, 8), Width = 140 };
        private readonly GridControl gridControl1 = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView gridView1 = new GridView();
        private readonly ucStockDetails ucStockDetails1 = new ucStockDetails { Location = new Point(8, 8) };
        private readonly SimpleButton btSave = new SimpleButton { Text = "Save", Location = new Point(8, 130) }, btUndo = new SimpleButton { Text = "Undo", Location = new Point(95, 130) };
        /// <summary>
        /// Clinics are read once, when the form is made. Combo index equals row index in this
        /// table, so both keep this order.
        /// </summary>
        private readonly DataTable m_clinics = SQL.Table("SELECT id, name FROM clinic ORDER BY name");
        private DataTable m_tblItems;

        public frmStockManager()
        {
            Text = "Stock Manager";
            ClientSize = new Size(760, 480);
            StartPosition = FormStartPosition.CenterParent;
            foreach (DataRow r in m_clinics.Rows)
                edClinic.Items.Add(r["name"]);
            long clinic = COLib.Staff.Current == null ? 0 : COLib.Staff.Current.ClinicID;
            // Picks the logged-on staff member's clinic. With no one logged on, or a clinic not in
            // the list, IndexOf gives -1 and the first clinic is taken.
            edClinic.SelectedIndex = Math.Max(0, m_clinics.Rows.IndexOf(m_clinics.Select("id = " + clinic).FirstOrDefault()));
            var top = new Panel { Dock = DockStyle.Top, Height = 36 };
            top.Controls.AddRange(new Control[] { new Label { Text = "Clinic:", Location = new Point(8, 11), AutoSize = true }, edClinic, cbLowStock });
            var right = new Panel { Dock = DockStyle.Right, Width = 190 };
            right.Controls.AddRange(new Control[] { ucStockDetails1, btSave, btUndo });
            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            Controls.Add(gridControl1);
            Controls.Add(right);
            // Added fill first and top last: docking places the last-added control first, so the
            // grid takes what is left.
            Controls.Add(top);
            // Attached after the clinic is chosen, so the constructor loads the data once, by the
            // call at its end.
            edClinic.SelectedIndexChanged += (s, e) => RefreshData();
            cbLowStock.CheckedChanged += (s, e) => RefreshData();
            gridView1.FocusedRowChanged += (s, e) => LoadSelected();
            btSave.Click += (s, e) => Save();
            btUndo.Click += (s, e) => ucStockDetails1.UndoRecord();
            RefreshData();
        }

        /// <summary>
        /// Relies on the combo's items being in m_clinics row order.
        /// </summary>
        private long ClinicID { get { return edClinic.SelectedIndex < 0 ? 0 : Convert.ToInt64(m_clinics.Rows[edClinic.SelectedIndex]["id"]); } }

        /// <summary>The item of the focused row; 0 when none.</summary>
        public long SelectedItemID
        {
            // The unboxing cast needs an Int64 id column; any other type throws
            // InvalidCastException.
            get { DataRow r = gridView1.GetFocusedDataRow(); return r == null ? 0 : (long)r["id"]; }
        }

        /// <summary>The active items with their stock at the clinic; with Low stock only, those at or under their reorder reminder.</summary>
        private void RefreshData()
        {
            // The LEFT JOIN keeps items never stocked at this clinic, with null in_stock and
            // reorder_at.
            m_tblItems = SQL.Table("SELECT i.id, i.code, i.description, i.category, si.qty AS in_stock, si.reorderrem AS reorder_at FROM item i " +
                "LEFT JOIN tblstockitems si ON si.item_id = i.id AND si.clinic_id = {0} WHERE i.active ORDER BY i.description", CommandFlags.Parameters, ClinicID);
            if (cbLowStock.Checked)
            {
                // The low list comes from cStockController. Rows to drop are collected with ToList
                // first, since the row collection cannot change while being enumerated.
                var low = cStockController.GetLowStockItems(ClinicID).Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["item_id"])).ToList();
                foreach (DataRow r in m_tblItems.Rows.Cast<DataRow>().Where(r => !low.Contains((long)r["id"])).ToList())
                    m_tblItems.Rows.Remove(r);
            }
            gridControl1.DataSource = m_tblItems;
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView1.Columns)
                col.Visible = col.FieldName != "id";
            // Called directly because replacing the data source may not change the focused row.
            LoadSelected();
        }

        private void LoadSelected()
        {
            if (SelectedItemID != 0)
                ucStockDetails1.LoadRecord(SelectedItemID, ClinicID);
            else
                ucStockDetails1.Clear();
        }

        private void Save()
        {
            if (SelectedItemID == 0)
            {
                XtraMessageBox.Show(this, "Choose an item first.");
                return;
            }
            // Kept because RefreshData rebuilds the table and loses the focus.
            long item = SelectedItemID;
            ucStockDetails1.SaveRecord();
            cStockController.RefreshStockItems();
            RefreshData();
            // Looked up by id, since the rebuilt table may hold the item at another position, or
            // not at all.
            gridView1.FocusedRowHandle = m_tblItems.Rows.IndexOf(m_tblItems.Select("id = " + item).FirstOrDefault());
        }
    }
}
