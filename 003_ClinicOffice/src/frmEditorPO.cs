/*
 * Edits one purchase order and its lines. The order record m_PO is added to the base editor's
 * Records and supplies the header fields. Its lines are read from the poline table into
 * m_tblLines, which is bound to grid1, and each line is priced from the item table cached in
 * m_tblItems. Changing a line's item, quantity, unit cost or tax rate reprices that line and the
 * three totals. Saving copies the controls and totals into m_PO, then replaces every stored line
 * of the order with the grid's rows, numbered again from 1. The Delivered button writes the
 * delivery time straight to the po table, apart from any save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using ZenleVo;
using CO_DB;
using CO_Plugin;
using DevExpress.XtraGrid.Views.Grid;

namespace ClinicOffice
{
    public class frmEditorPO : frmEditorBaseRec
    {
        /// <summary>
        /// Chooses, in btDelivered_Click, between setting the delivered time and clearing it.
        /// </summary>
        private enum eAddOrRemove { Add, Remove };

        /// <summary>
        /// The order being edited; its ID keys every poline query and insert.
        /// </summary>
        cPo m_PO;
        /// <summary>
        /// Every item, active or not. The lookup gets a filtered copy, but code lookups and
        /// repricing search this whole table, so a line whose item is inactive still finds it.
        /// </summary>
        DataTable m_tblItems;
        /// <summary>
        /// The order's lines. A row deleted in the grid stays here as Deleted until
        /// OnAfterSaveRecord calls AcceptChanges, which is how Modified sees the deletion.
        /// </summary>
        DataTable m_tblLines;
        System.Data.Common.DbDataAdapter m_adapLines;
        /// <summary>
        /// True while lines load or a row is being repriced; view1_CellValueChanged ignores changes
        /// made then.
        /// </summary>
        bool m_loadingLines;
        bool m_invalidPONum;
        /// <summary>
        /// Binds the item lookup editor and its popup view to view1 and carries the Show Inactive
        /// tick.
        /// </summary>
        cItemGridLookupHelper m_itemGridHelper;

        private IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private MyPerLookupEdit edSupplier;
        private LayoutControlItem layoutControlItem1;
        private ButtonEdit edPONum;
        private LayoutControlItem layoutControlItem2;
        private DateEdit edDateTime;
        private LayoutControlItem layoutControlItem3;
        private TextEdit edReference;
        private LayoutControlItem layoutControlItem4;
        private MyGridLookupEdit edClinic;
        private LayoutControlItem layoutControlItem6;
        private MemoEdit edAddress;
        private SimpleButton btUpdateAddress;
        private GridControl grid1;
        private GridView view1;
        private LayoutControlItem layoutControlItem11;
        private LayoutControlItem layoutControlItem12;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlItem layoutControlItem13;
        private MemoEdit edNotes;
        private TextEdit edTotal;
        private TextEdit edTaxTotal;
        private TextEdit edNetTotal;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlItem layoutControlItem15;
        private LayoutControlItem layoutControlItem16;
        private LayoutControlItem layoutControlItem17;
        private LayoutControlItem layoutControlItem19;
        private LayoutControlGroup layoutControlGroup4;
        private GridColumn col_quantity;
        private GridColumn col_item_id;
        private GridColumn col_description;
        private GridColumn col_unitcost;
        private GridColumn col_net;
        private GridColumn col_taxpercent;
        private GridColumn col_tax;
        private GridColumn col_total;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private RepositoryItemCalcEdit repositoryItemCalcEdit1;
        private RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private GridColumn col_id;
        private ContextMenuStrip cmsItemsGrid;
        private ToolStripMenuItem miNewLine;
        private ToolStripMenuItem miDeleteLine;
        private GridColumn col_po_id;
        private GridColumn col_linenum;
        private ContextMenuStrip cmsInvAllocation;
        private ToolStripMenuItem miEnterPayment;
        private ToolStripSeparator miDiv2;
        private ToolStripMenuItem miPayments;
        private SimpleButton btDelivered;
        private LayoutControlItem layoutControlItem7;
        private Label lbDelivered;
        private LayoutControlItem layoutControlItem5;
        private CheckEdit cbPrinted;
        private LayoutControlItem layoutControlItem8;
        private RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
        private GridView repositoryItemGridLookUpEdit1View;

        public frmEditorPO()
        {
            // The order matters: InitializeComponent creates the lookup editor the helper wraps,
            // and the helper must exist before Refresh_tblItems hands it a data source.
            InitializeComponent();
            m_PO = new cPo();
            Records.Add(m_PO);
            setRecordType(eRecordType.PO);
            m_itemGridHelper = new cItemGridLookupHelper(repositoryItemGridLookUpEdit1, repositoryItemGridLookUpEdit1View, view1);
            m_itemGridHelper.OnShowInactiveClicked += m_itemGridHelper_OnShowInactiveClicked;
            Refresh_tblItems();
        }

        protected override void MyOnFormShown()
        {
            base.MyOnFormShown();
            UpdateControls();
        }

        /// <summary>The items the lines may buy: the active ones, or all when Show Inactive is ticked.</summary>
        private DataTable GetItemLookupDataSource()
        {
            if (m_tblItems == null)
                return null;
            // An empty filter shows every item. ToTable returns a new table, so the lookup never
            // holds m_tblItems itself; rows are sorted by category, then code.
            DataView dv = new DataView(m_tblItems, m_itemGridHelper != null && m_itemGridHelper.ShowInactiveChecked ? "" : "active = true", "category, code", DataViewRowState.CurrentRows);
            return dv.ToTable();
        }

        private void m_itemGridHelper_OnShowInactiveClicked(object sender, EventArgs e)
        {
            // Rebuilds the lookup's rows whenever the Show Inactive tick changes.
            m_itemGridHelper.SetupDataSource(GetItemLookupDataSource());
        }

        private string LookupItemCode(long item_id)
        {
            DataRow[] rows = m_tblItems.Select("item_id = " + item_id);
            // An id with no item in the cached table shows as an empty code.
            return rows.Length > 0 ? Convert.ToString(rows[0]["code"]) : "";
        }

        private void repositoryItemLookUpEdit1_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value != null && !(e.Value is DBNull))
                e.DisplayText = LookupItemCode(Convert.ToInt64(e.Value));
        }

        private void Refresh_tblItems()
        {
            // Called at construction and whenever another window reports a changed item, so prices
            // and descriptions come from the latest item rows.
            m_tblItems = SQL.Table("SELECT id AS item_id, code, description, category, unitcost, taxpercent, active FROM item ORDER BY category, code");
            m_itemGridHelper.SetupDataSource(GetItemLookupDataSource());
            // Lines store the item's id; the lookup shows its code.
            repositoryItemGridLookUpEdit1.ValueMember = "item_id";
            repositoryItemGridLookUpEdit1.DisplayMember = "code";
        }

        /// <summary>The order's lines, in their order; a new order has none.</summary>
        private void LoadPOLines()
        {
            // Set before binding so that cell events raised while the grid binds do not reprice
            // lines loaded exactly as they were stored.
            m_loadingLines = true;
            try
            {
                // Detaches the handler from the previous table, so a replaced table no longer
                // updates the totals.
                if (m_tblLines != null)
                    m_tblLines.RowDeleted -= m_tblLines_RowDeleted;
                m_tblLines = SQL.Table("SELECT id, po_id, linenum, item_id, description, quantity, unitcost, net, taxpercent, tax, total FROM poline WHERE po_id = {0} ORDER BY linenum",
                    CommandFlags.Parameters, m_PO.ID);
                // Makes every column writable, whatever the query returned, so both the grid and
                // UpdateLineRow can write net, tax and total.
                foreach (DataColumn c in m_tblLines.Columns)
                    c.ReadOnly = false;
                m_tblLines.RowDeleted += m_tblLines_RowDeleted;
                grid1.DataSource = m_tblLines;
                // The totals shown come from the loaded lines, not from the totals stored on the
                // order.
                UpdateTotals();
            }
            finally
            {
                m_loadingLines = false;
            }
        }

        protected override void UpdateControls()
        {
            // With no row loaded, the order counts as not delivered.
            DateTime? delivered = m_PO.Row == null ? null : m_PO.delivered;
            lbDelivered.Text = delivered.HasValue ? "Delivered " + delivered.Value.ToString("g") : "Not delivered";
            btDelivered.Text = delivered.HasValue ? "Not Delivered" : "Delivered";
            // Enabled only for a stored order, because btDelivered_Click updates the po row by its
            // ID.
            btDelivered.Enabled = m_PO.IsLoaded;
        }

        public override void SetupValuesFromString(string Values)
        {
            base.SetupValuesFromString(Values);
            // Once the base class has applied the values to the record, the controls are refreshed
            // from it.
            ReadCtrlsFromRec();
        }


        public override void OnChangeNotification(cChangeInfo[] Infos)
        {
            base.OnChangeNotification(Infos);
            // Only changes to items reload the item table; other kinds of change leave it as it
            // is.
            if (Infos != null && Array.Exists(Infos, i => i.RecordType == eRecordType.Item))
                Refresh_tblItems();
        }

        protected override string getRecordName()
        {
            return "Purchase Order " + edPONum.Text;
        }

        protected override void ReadCtrlsFromRec()
        {
            edSupplier.PersonID = m_PO.supplier_id;
            edPONum.Text = m_PO.number;
            edDateTime.Value = m_PO.date;
            edReference.Text = m_PO.reference;
            // A DBNull clinic leaves the clinic the control already shows, such as the default set
            // for a new order.
            if (!(m_PO.clinic_id is DBNull))
                edClinic.EditValue = m_PO.clinic_id;
            edAddress.Text = m_PO.address;
            edNotes.Text = m_PO.notes;
            cbPrinted.Checked = m_PO.printed;
            m_invalidPONum = false;
            // The lines are reloaded each time the controls are read, so a reread after saving
            // shows the lines as they were stored.
            LoadPOLines();
            UpdateControls();
        }

        protected override void OnAfterNewRecord()
        {
            // Defaults for a new order: the current staff member's clinic, today's date and the
            // next PO number.
            if (COLib.Staff.Current != null)
                edClinic.EditValue = COLib.Staff.Current.ClinicID;
            edDateTime.Value = DateTime.Today;
            edPONum.Text = cPo.NextNumber();
            UpdateControls();
        }

        protected override void OnAfterLoadRecord()
        {
            AppendToTitle(m_PO.number);
        }

        /// <summary>The form's values go into the record; a number that another order has is replaced by the next free one.</summary>
        protected override void OnBeforeSaveRecord()
        {
            // The number is trimmed before it is tested. The save is not stopped: a blank or taken
            // number is replaced and the user is warned, e.g. a taken number makes the order save
            // under whatever cPo.NextNumber returns.
            m_invalidPONum = edPONum.Text.Trim() == "" || m_PO.NumberInUse(edPONum.Text.Trim());
            if (m_invalidPONum)
            {
                string next = cPo.NextNumber();
                cError.ShowWarning("The PO number \"" + edPONum.Text.Trim() + "\" is missing or in use by another purchase order. The order is saved as number " + next + ".", "Purchase Order");
                edPONum.Text = next;
                m_invalidPONum = false;
            }
            // Commits any cell still being edited, so its value is in m_tblLines before the totals
            // are taken and the lines are written.
            view1.CloseEditor();
            m_PO.supplier_id = edSupplier.PersonID;
            m_PO.number = edPONum.Text.Trim();
            m_PO.date = edDateTime.Value;
            m_PO.reference = edReference.Text;
            m_PO.clinic_id = edClinic.EditValue;
            m_PO.address = edAddress.Text;
            m_PO.notes = edNotes.Text;
            m_PO.printed = cbPrinted.Checked;
            // Recomputes the totals from the lines, so the stored totals match the lines being
            // saved.
            UpdateTotals();
            m_PO.SetField("net", Convert.ToDecimal(edNetTotal.EditValue));
            m_PO.SetField("tax", Convert.ToDecimal(edTaxTotal.EditValue));
            m_PO.SetField("total", Convert.ToDecimal(edTotal.EditValue));
            // The supplier's display name is stored as text alongside supplier_id.
            m_PO.SetField("supplier", edSupplier.Text);
        }

        /// <summary>The lines are stored with the order: the ones taken off go, the others are written as they stand.</summary>
        protected override void OnAfterSaveRecord()
        {
            // Depends on m_PO.ID being set, so it needs the order row to be stored before the
            // lines.
            DataTable lines = m_tblLines;
            // Removes every stored line of the order first, so lines taken off in the grid need no
            // separate delete and the rest are inserted again.
            SQL.Execute("DELETE FROM poline WHERE po_id = {0}", CommandFlags.Parameters, m_PO.ID);
            int linenum = 1;
            foreach (DataRow r in lines.Rows)
            {
                // Deleted rows stay in Rows until AcceptChanges and their fields can't be read, so
                // they are skipped.
                if (r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Detached)
                    continue;
                // A missing quantity is stored as 1 and missing money fields as 0.
                SQL.Execute("INSERT INTO poline (po_id, linenum, item_id, description, quantity, unitcost, net, taxpercent, tax, total) " +
                    "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9})", CommandFlags.Parameters, m_PO.ID, linenum++, r["item_id"],
                    Convert.ToString(r["description"]), r["quantity"] is DBNull ? 1 : r["quantity"], Num(r, "unitcost"), Num(r, "net"), Num(r, "taxpercent"), Num(r, "tax"), Num(r, "total"));
            }
            // Drops the deleted rows and clears the change states, so Modified no longer counts
            // these lines as changed.
            lines.AcceptChanges();
        }

        /// <summary>
        /// Reads a numeric field, treating DBNull as 0.
        /// </summary>
        private static decimal Num(DataRow r, string Field) { return r[Field] is DBNull ? 0m : Convert.ToDecimal(r[Field]); }


        public override bool Modified
        {
            get 
            {
                // GetChanges returns null when no line was added, changed or deleted.
                return base.Modified || (m_tblLines != null && m_tblLines.GetChanges() != null);
            }
        }

        private void EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
        }

        /// <summary>
        /// Deleting a row from the table by any route recomputes the totals.
        /// </summary>
        private void m_tblLines_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            UpdateTotals();
        }

        private void col_Leave(object sender, EventArgs e)
        {
            // Wired to grid1.Leave: it commits the open cell editor when focus leaves the grid,
            // for example to a save button.
            view1.CloseEditor();
        }

        private void col_item_id_Closed(object sender, ClosedEventArgs e)
        {
            // Ignores a cancelled popup and any handle that isn't a data row, such as the new-item
            // row.
            if (e.CloseMode == PopupCloseMode.Cancel || view1.FocusedRowHandle < 0)
                return;
            DataRowView drv = (DataRowView)view1.GetRow(view1.FocusedRowHandle);
            // The item is read from the popup's focused row; the line then takes that item's
            // description, cost and tax rate.
            object item_id = repositoryItemGridLookUpEdit1View.GetFocusedRowCellValue("item_id");
            if (drv != null && item_id != null)
            {
                drv.Row["item_id"] = item_id;
                UpdateLineRow(drv.Row, true);
            }
        }

        /// <summary>
        /// Prices a line: with ForceUpdateItem_ID its item gives the description, unit cost and tax
        /// rate; net is quantity times unit cost, tax the rate of the net, total both.
        /// </summary>
        private void UpdateLineRow(DataRow poline_row, bool ForceUpdateItem_ID)
        {
            // A deleted or detached row can't be written, so it is left alone.
            if (poline_row.RowState == DataRowState.Deleted || poline_row.RowState == DataRowState.Detached)
                return;
            if (ForceUpdateItem_ID && !(poline_row["item_id"] is DBNull))
            {
                // An id missing from the cached items keeps the line's current description, cost
                // and rate.
                DataRow[] items = m_tblItems.Select("item_id = " + Convert.ToInt64(poline_row["item_id"]));
                if (items.Length > 0)
                {
                    poline_row["description"] = items[0]["description"];
                    poline_row["unitcost"] = items[0]["unitcost"];
                    poline_row["taxpercent"] = items[0]["taxpercent"];
                }
            }
            // A missing quantity prices as 0. Example: quantity 3 at 12.50 with 20% tax gives net
            // 37.50, tax 7.50 and total 45.00. Math.Round rounds halves to even, so a net of 0.125
            // becomes 0.12.
            decimal qty = poline_row["quantity"] is DBNull ? 0 : Convert.ToDecimal(poline_row["quantity"]);
            decimal net = Math.Round(qty * Num(poline_row, "unitcost"), 2);
            decimal tax = Math.Round(net * Num(poline_row, "taxpercent") / 100m, 2);
            poline_row["net"] = net;
            poline_row["tax"] = tax;
            poline_row["total"] = net + tax;
            UpdateTotals();
        }

        private void UpdateTotals()
        {
            // Sums net, tax and total over every line that isn't deleted or detached; with no
            // lines all three are 0.
            decimal net = 0, tax = 0, total = 0;
            if (m_tblLines != null)
                foreach (DataRow r in m_tblLines.Rows)
                    if (r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached)
                    {
                        net += Num(r, "net");
                        tax += Num(r, "tax");
                        total += Num(r, "total");
                    }
            // These read-only boxes are what OnBeforeSaveRecord stores as the order's totals.
            edNetTotal.EditValue = net;
            edTaxTotal.EditValue = tax;
            edTotal.EditValue = total;
        }

        private void miNewLine_Click(object sender, EventArgs e)
        {
            // AddNewRow raises InitNewRow, which fills the new row's defaults.
            view1.AddNewRow();
            view1.MoveLastVisible();
        }

        private void miDeleteLine_Click(object sender, EventArgs e)
        {
            // A negative handle (no focused data row) deletes nothing.
            if (view1.FocusedRowHandle >= 0)
            {
                view1.DeleteRow(view1.FocusedRowHandle);
                UpdateTotals();
            }
        }

        private void view1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            // linenum is only provisional, taken from the row count; OnAfterSaveRecord numbers the
            // lines again.
            view1.SetRowCellValue(e.RowHandle, "po_id", m_PO.ID);
            view1.SetRowCellValue(e.RowHandle, "linenum", m_tblLines.Rows.Count);
            view1.SetRowCellValue(e.RowHandle, "quantity", 1);
            view1.SetRowCellValue(e.RowHandle, "unitcost", 0m);
            view1.SetRowCellValue(e.RowHandle, "taxpercent", 0m);
            view1.SetRowCellValue(e.RowHandle, "net", 0m);
            view1.SetRowCellValue(e.RowHandle, "tax", 0m);
            view1.SetRowCellValue(e.RowHandle, "total", 0m);
        }

        /// <summary>A changed item reprices its line from the item; a changed quantity, cost or rate reprices it as it stands.</summary>
        private void view1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Skips changes made while loading or repricing, and those without a column or a data
            // row.
            if (m_loadingLines || e.Column == null || e.RowHandle < 0)
                return;
            string field = e.Column.FieldName;
            // Only these four fields feed the price; editing description, net, tax or total leaves
            // the row as typed.
            if (field == "item_id" || field == "quantity" || field == "unitcost" || field == "taxpercent")
            {
                DataRowView drv = (DataRowView)view1.GetRow(e.RowHandle);
                if (drv != null)
                {
                    // Guards UpdateLineRow's own writes to the row against re-entry.
                    m_loadingLines = true;
                    try { UpdateLineRow(drv.Row, field == "item_id"); }
                    finally { m_loadingLines = false; }
                }
            }
        }

        void edSupplier_OnPerChanged(object sender, long? per_id)
        {
            // The address is filled in only when it is empty, so an address already typed is never
            // overwritten.
            if (per_id != null && edAddress.Text.Trim() == "")
                btUpdateAddress_Click(sender, EventArgs.Empty);
        }

        /// <summary>The supplier's name and address, one part a line.</summary>
        private void btUpdateAddress_Click(object sender, EventArgs e)
        {
            if (edSupplier.PersonID == null)
                return;
            // The name is title, first and last name joined by single spaces; concat_ws skips
            // nulls.
            DataTable t = SQL.Table("SELECT trim(concat_ws(' ', title, firstname, lastname)) AS name, address1, address2, address3, towncity, county, postcode, country " +
                "FROM per WHERE id = {0}", CommandFlags.Parameters, edSupplier.PersonID);
            if (t.Rows.Count == 0)
                return;
            var parts = new System.Collections.Generic.List<string>();
            // Fields are taken in column order and blank ones dropped: a name, address1 and
            // postcode with everything else blank gives three lines.
            foreach (DataColumn c in t.Columns)
                if (Convert.ToString(t.Rows[0][c]).Trim() != "")
                    parts.Add(Convert.ToString(t.Rows[0][c]).Trim());
            edAddress.Text = string.Join(Environment.NewLine, parts);
        }

        private void edPONum_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The button on the PO number field fetches the next number.
            edPONum.Text = cPo.NextNumber();
        }

        /// <summary>Marks the stored order delivered now, or not delivered when it was.</summary>
        private void btDelivered_Click(object sender, EventArgs e)
        {
            if (!m_PO.IsLoaded)
                return;
            // Toggles: a delivered order is cleared, any other is stamped with the current time.
            eAddOrRemove action = m_PO.delivered.HasValue ? eAddOrRemove.Remove : eAddOrRemove.Add;
            // Written straight to the po row, outside the form's save.
            SQL.Execute("UPDATE po SET delivered = {0} WHERE id = {1}", CommandFlags.Parameters, action == eAddOrRemove.Add ? (object)DateTime.Now : DBNull.Value, m_PO.ID);
            m_PO.SetField("delivered", action == eAddOrRemove.Add ? (object)DateTime.Now : null);
            // The value is already in the database, so the record's Modified flag is cleared.
            m_PO.Modified = false;
            UpdateControls();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns the context menu.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls at fixed bounds. The first six fields stack from y 12 in 30-pixel
        /// steps, so Address sits at 162 and y ends at 238. The Update Address button sits beside
        /// it at y − 76, the grid at 238, the three totals at 398, 428 and 458, and Notes at y − 90
        /// = 398, beside the totals. The clinic list is loaded from the database here, so building
        /// the form runs a query.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.layoutControl1 = new LayoutControl { Dock = DockStyle.Fill, Name = "layoutControl1", AutoScroll = true };
            this.edSupplier = new MyPerLookupEdit();
            this.edPONum = new ButtonEdit();
            this.edDateTime = new DateEdit();
            this.edReference = new TextEdit();
            this.edClinic = new MyGridLookupEdit();
            this.edAddress = new MemoEdit();
            this.btUpdateAddress = new SimpleButton { Text = "Update Address" };
            this.edNotes = new MemoEdit();
            this.edNetTotal = new TextEdit();
            this.edTaxTotal = new TextEdit();
            this.edTotal = new TextEdit();
            this.cbPrinted = new CheckEdit();
            this.btDelivered = new SimpleButton { Text = "Delivered" };
            this.lbDelivered = new Label { AutoSize = true };
            this.grid1 = new GridControl();
            this.view1 = new GridView();
            this.repositoryItemGridLookUpEdit1 = new RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new GridView();
            this.cmsItemsGrid = new ContextMenuStrip(this.components);
            this.miNewLine = new ToolStripMenuItem("New Line");
            this.miDeleteLine = new ToolStripMenuItem("Delete Line");
            this.cmsItemsGrid.Items.AddRange(new ToolStripItem[] { this.miNewLine, this.miDeleteLine });
            this.miNewLine.Click += new EventHandler(this.miNewLine_Click);
            this.miDeleteLine.Click += new EventHandler(this.miDeleteLine_Click);

            int y = 12;
            foreach (var pair in new Tuple<string, Control>[] { Tuple.Create("Supplier", (Control)edSupplier), Tuple.Create("PO No.", (Control)edPONum),
                Tuple.Create("Date", (Control)edDateTime), Tuple.Create("Reference", (Control)edReference), Tuple.Create("Clinic", (Control)edClinic),
                Tuple.Create("Address", (Control)edAddress) })
            {
                this.layoutControl1.Controls.Add(new Label { Text = pair.Item1, Location = new System.Drawing.Point(12, y + 3), AutoSize = true });
                pair.Item2.SetBounds(110, y, 260, pair.Item2 == edAddress ? 70 : pair.Item2.Height);
                this.layoutControl1.Controls.Add(pair.Item2);
                y += pair.Item2 == edAddress ? 76 : 30;
            }
            this.btUpdateAddress.SetBounds(380, y - 76, 110, 24);
            this.btDelivered.SetBounds(380, 12, 110, 24);
            this.lbDelivered.Location = new System.Drawing.Point(500, 17);
            this.cbPrinted.Properties.Caption = "Printed";
            this.cbPrinted.SetBounds(380, 42, 110, 24);
            this.layoutControl1.Controls.AddRange(new Control[] { btUpdateAddress, btDelivered, lbDelivered, cbPrinted });

            this.grid1.MainView = this.view1;
            this.grid1.ContextMenuStrip = this.cmsItemsGrid;
            this.view1.GridControl = this.grid1;
            this.col_linenum = new GridColumn { FieldName = "linenum", Caption = "Line" };
            this.col_item_id = new GridColumn { FieldName = "item_id", Caption = "Item", ColumnEdit = this.repositoryItemGridLookUpEdit1 };
            this.col_description = new GridColumn { FieldName = "description", Caption = "Description" };
            this.col_quantity = new GridColumn { FieldName = "quantity", Caption = "Qty" };
            this.col_unitcost = new GridColumn { FieldName = "unitcost", Caption = "Unit Cost" };
            this.col_net = new GridColumn { FieldName = "net", Caption = "Net" };
            this.col_taxpercent = new GridColumn { FieldName = "taxpercent", Caption = "Tax %" };
            this.col_tax = new GridColumn { FieldName = "tax", Caption = "Tax" };
            this.col_total = new GridColumn { FieldName = "total", Caption = "Total" };
            this.col_id = new GridColumn { FieldName = "id", Visible = false };
            this.col_po_id = new GridColumn { FieldName = "po_id", Visible = false };
            this.view1.Columns.AddRange(new GridColumn[] { col_linenum, col_item_id, col_description, col_quantity, col_unitcost, col_net, col_taxpercent, col_tax, col_total, col_id, col_po_id });
            this.view1.InitNewRow += new InitNewRowEventHandler(this.view1_InitNewRow);
            this.view1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.view1_CellValueChanged);
            this.repositoryItemGridLookUpEdit1.Closed += new ClosedEventHandler(this.col_item_id_Closed);
            this.grid1.Leave += new EventHandler(this.col_Leave);
            this.grid1.SetBounds(12, y, 700, 150);
            this.layoutControl1.Controls.Add(this.grid1);
            y += 160;

            foreach (var pair in new Tuple<string, TextEdit>[] { Tuple.Create("Net", edNetTotal), Tuple.Create("Tax", edTaxTotal), Tuple.Create("Total", edTotal) })
            {
                this.layoutControl1.Controls.Add(new Label { Text = pair.Item1, Location = new System.Drawing.Point(540, y + 3), AutoSize = true });
                pair.Item2.Properties.ReadOnly = true;
                pair.Item2.SetBounds(582, y, 130, pair.Item2.Height);
                this.layoutControl1.Controls.Add(pair.Item2);
                y += 30;
            }
            this.layoutControl1.Controls.Add(new Label { Text = "Notes", Location = new System.Drawing.Point(12, y - 87), AutoSize = true });
            this.edNotes.SetBounds(110, y - 90, 410, 80);
            this.layoutControl1.Controls.Add(this.edNotes);

            this.edPONum.Properties.Buttons.Add(new EditorButton());
            this.edPONum.ButtonClick += new ButtonPressedEventHandler(this.edPONum_ButtonClick);
            this.edSupplier.OnPerChanged += this.edSupplier_OnPerChanged;
            this.btUpdateAddress.Click += new EventHandler(this.btUpdateAddress_Click);
            this.btDelivered.Click += new EventHandler(this.btDelivered_Click);
            this.edClinic.Properties.DisplayMember = "name";
            this.edClinic.Properties.ValueMember = "id";
            this.ClientSize = new System.Drawing.Size(800, 620);
            this.Controls.Add(this.layoutControl1);
            this.layoutControl1.BringToFront();
            this.Name = "frmEditorPO";
            this.Text = "Purchase Order";
            SetupLayoutControl(this.layoutControl1, "po");
            this.edClinic.Properties.DataSource = SQL.Table("SELECT id, name FROM clinic ORDER BY name");
        }
    }
}
