/*
 * A dialog that records one sale for a client in a single step: an invoice built from grid lines,
 * which can be settled against the client's unallocated credits and payments plus a new payment.
 * The constructor builds the controls, and SetupForm creates the cInv invoice and binds its lines
 * table to the grid; the item look-up list is loaded only when the form is first shown. Editing a
 * line reprices it through UpdateLineRow, which calls UpdateTotals to push net, tax and total into
 * the invoice document and the total editors. Changing the client reloads the account names,
 * unallocated amounts and due date. OK validates the unallocated choices, checks stock, saves
 * through cInv.Save and then adjusts stock counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.Common;

using RalsaVan;
using COLib;
using CO_DB;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;


namespace ClinicOffice
{
    public partial class frmQuickTransaction : XtraForm, IClinicContext, IScriptable
    {
        #region Designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip menuLinks;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private System.Windows.Forms.Panel pnlBottom;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraGrid.GridControl grid1;
        private DevExpress.XtraGrid.Views.Grid.GridView view1;
        private DevExpress.XtraGrid.Columns.GridColumn col_quantity;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn col_item_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_description;
        private DevExpress.XtraGrid.Columns.GridColumn col_unitcost;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn col_net;
        private DevExpress.XtraGrid.Columns.GridColumn col_taxpercent;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn col_tax;
        private DevExpress.XtraGrid.Columns.GridColumn col_total;
        private DevExpress.XtraGrid.Columns.GridColumn col_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_inv_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_linenum;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private MyLabelAccBalance lbAccBalance1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private System.Windows.Forms.ContextMenuStrip cmsItemsGrid;
        private System.Windows.Forms.ToolStripMenuItem miNewLine;
        private System.Windows.Forms.ToolStripMenuItem miDeleteLine;
        private DevExpress.XtraEditors.CheckEdit cbUnallocPayments;
        private DevExpress.XtraLayout.LayoutControlItem lciUnallocPayments;
        private DevExpress.XtraEditors.CheckEdit cbUnallocCredits;
        private DevExpress.XtraLayout.LayoutControlItem lciUnallocCredits;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraEditors.CheckEdit cbPrintInvoice;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraEditors.ComboBoxEdit edInvoiceTemplate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraEditors.CheckEdit cbPrintReceipt;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraEditors.ComboBoxEdit edReceiptTemplate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraEditors.CheckEdit cbSetAppStatus;
        private DevExpress.XtraLayout.LayoutControlItem lciSetAppStatus;
        private DevExpress.XtraLayout.LayoutControlItem lciAppStatus;
        private DevExpress.XtraLayout.LayoutControlGroup lcgAppStatus;
        private DevExpress.XtraEditors.CheckEdit cbQuickPrint;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private DraraTix.CaptionBar captionBar1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        public DevExpress.XtraEditors.TextEdit edInvoiceTotal;
        public DevExpress.XtraEditors.TextEdit edTaxTotal;
        public DevExpress.XtraEditors.TextEdit edNetTotal;
        public DevExpress.XtraEditors.TextEdit edPayRef;
        public MyGridLookupEdit edPayMethod;
        public DevExpress.XtraEditors.CalcEdit edPayAmt;
        public MyGridLookupEdit edRoom;
        public MyGridLookupEdit edClinic;
        public MyPerLookupEdit edClient;
        public DevExpress.XtraEditors.DateEdit edDateTime;
        public MyGridLookupEdit edStaff;
        public DevExpress.XtraEditors.TextEdit edDiscAmt;
        public DevExpress.XtraEditors.SpinEdit edDiscPerc;
        public MyGridLookupEdit edAppStatus;
        public DevExpress.XtraEditors.DateEdit edDueDate;
        public DevExpress.XtraEditors.RadioGroup rgPayOptions;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and wires their events only. Captions, data sources, read-only
        /// flags and layout items are set afterwards in SetupForm, so this must run first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuLinks = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsItemsGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miNewLine = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteLine = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgAppStatus = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciUnallocPayments = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciUnallocCredits = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSetAppStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAppStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.grid1 = new DevExpress.XtraGrid.GridControl();
            this.view1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col_quantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_item_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_unitcost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_net = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_taxpercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_tax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_total = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_inv_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_linenum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.repositoryItemCalcEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.repositoryItemGridLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lbAccBalance1 = new MyLabelAccBalance();
            this.cbUnallocPayments = new DevExpress.XtraEditors.CheckEdit();
            this.cbUnallocCredits = new DevExpress.XtraEditors.CheckEdit();
            this.cbPrintInvoice = new DevExpress.XtraEditors.CheckEdit();
            this.cbPrintReceipt = new DevExpress.XtraEditors.CheckEdit();
            this.cbSetAppStatus = new DevExpress.XtraEditors.CheckEdit();
            this.cbQuickPrint = new DevExpress.XtraEditors.CheckEdit();
            this.edInvoiceTemplate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.edReceiptTemplate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.edInvoiceTotal = new DevExpress.XtraEditors.TextEdit();
            this.edTaxTotal = new DevExpress.XtraEditors.TextEdit();
            this.edNetTotal = new DevExpress.XtraEditors.TextEdit();
            this.edPayRef = new DevExpress.XtraEditors.TextEdit();
            this.edDiscAmt = new DevExpress.XtraEditors.TextEdit();
            this.edPayMethod = new MyGridLookupEdit();
            this.edRoom = new MyGridLookupEdit();
            this.edClinic = new MyGridLookupEdit();
            this.edStaff = new MyGridLookupEdit();
            this.edAppStatus = new MyGridLookupEdit();
            this.edPayAmt = new DevExpress.XtraEditors.CalcEdit();
            this.edClient = new MyPerLookupEdit();
            this.edDateTime = new DevExpress.XtraEditors.DateEdit();
            this.edDueDate = new DevExpress.XtraEditors.DateEdit();
            this.edDiscPerc = new DevExpress.XtraEditors.SpinEdit();
            this.rgPayOptions = new DevExpress.XtraEditors.RadioGroup();

            // cmsItemsGrid
            this.cmsItemsGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miNewLine, this.miDeleteLine });
            this.miNewLine.Click += new System.EventHandler(this.miNewLine_Click);
            this.miDeleteLine.Click += new System.EventHandler(this.miDeleteLine_Click);

            // grid1
            this.grid1.MainView = this.view1;
            this.grid1.ContextMenuStrip = this.cmsItemsGrid;
            this.grid1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.repositoryItemSpinEdit1, this.repositoryItemSpinEdit2,
                this.repositoryItemCalcEdit1, this.repositoryItemCalcEdit2,
                this.repositoryItemGridLookUpEdit1 });
            this.grid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.view1 });
            this.grid1.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.EmbeddedNavigator_ButtonClick);

            // view1
            this.view1.GridControl = this.grid1;
            this.view1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.col_quantity, this.col_item_id, this.col_description, this.col_unitcost,
                this.col_net, this.col_taxpercent, this.col_tax, this.col_total,
                this.col_id, this.col_inv_id, this.col_linenum });
            this.view1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.view1_InitNewRow);

            this.col_quantity.FieldName = "quantity";
            this.col_quantity.ColumnEdit = this.repositoryItemSpinEdit1;
            this.col_item_id.FieldName = "item_id";
            this.col_item_id.ColumnEdit = this.repositoryItemGridLookUpEdit1;
            this.col_description.FieldName = "description";
            this.col_unitcost.FieldName = "unitcost";
            this.col_unitcost.ColumnEdit = this.repositoryItemCalcEdit2;
            this.col_net.FieldName = "net";
            this.col_net.ColumnEdit = this.repositoryItemCalcEdit1;
            this.col_taxpercent.FieldName = "taxpercent";
            this.col_taxpercent.ColumnEdit = this.repositoryItemSpinEdit2;
            this.col_tax.FieldName = "tax";
            this.col_total.FieldName = "total";
            this.col_id.FieldName = "id";
            this.col_inv_id.FieldName = "inv_id";
            this.col_linenum.FieldName = "linenum";

            // repository items
            this.repositoryItemGridLookUpEdit1.View = this.repositoryItemGridLookUpEdit1View;
            this.repositoryItemGridLookUpEdit1.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.col_item_id_Closed);
            this.repositoryItemGridLookUpEdit1.Leave += new System.EventHandler(this.col_Leave);
            this.repositoryItemCalcEdit1.Enter += new System.EventHandler(this.repositoryItemCalcEdit1_Enter);
            this.repositoryItemCalcEdit1.Leave += new System.EventHandler(this.repositoryItemCalcEdit1_Leave);
            this.repositoryItemCalcEdit1.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemCalcEdit1_ButtonPressed);

            // editors
            this.edClient.OnPerChanged += this.edClient_OnPerChanged;
            this.edClinic.OnSelectionChanged += this.edClinic_OnSelectionChanged;
            this.edDateTime.Leave += new System.EventHandler(this.edDateTime_Leave);
            this.edDiscPerc.EditValueChanged += new System.EventHandler(this.edDiscPerc_EditValueChanged);
            this.rgPayOptions.SelectedIndexChanged += new System.EventHandler(this.rgPayOptions_SelectedIndexChanged);
            this.cbPrintInvoice.CheckedChanged += new System.EventHandler(this.cbPrintInvoice_CheckedChanged);
            this.cbPrintReceipt.CheckedChanged += new System.EventHandler(this.cbPrintReceipt_CheckedChanged);
            this.cbUnallocCredits.CheckedChanged += new System.EventHandler(this.cbUnallocCredits_CheckedChanged);
            this.cbUnallocPayments.CheckedChanged += new System.EventHandler(this.cbUnallocPayments_CheckedChanged);
            this.cbSetAppStatus.CheckedChanged += new System.EventHandler(this.cbSetAppStatus_CheckedChanged);

            // layoutControl1
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.grid1, this.lbAccBalance1,
                this.cbUnallocPayments, this.cbUnallocCredits, this.cbPrintInvoice, this.cbPrintReceipt,
                this.cbSetAppStatus, this.cbQuickPrint, this.edInvoiceTemplate, this.edReceiptTemplate,
                this.edInvoiceTotal, this.edTaxTotal, this.edNetTotal, this.edPayRef, this.edPayMethod,
                this.edPayAmt, this.edRoom, this.edClinic, this.edClient, this.edDateTime, this.edStaff,
                this.edDiscAmt, this.edDiscPerc, this.edAppStatus, this.edDueDate, this.rgPayOptions });
            this.lciUnallocPayments.Control = this.cbUnallocPayments;
            this.lciUnallocCredits.Control = this.cbUnallocCredits;
            this.lciSetAppStatus.Control = this.cbSetAppStatus;
            this.lciAppStatus.Control = this.edAppStatus;

            // pnlBottom
            this.pnlBottom.Controls.Add(this.btOK);
            this.pnlBottom.Controls.Add(this.btCancel);
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            // frmQuickTransaction
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.captionBar1);
            this.Shown += new System.EventHandler(this.frmQuickTransaction_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmQuickTransaction_FormClosed);
        }

        #endregion

        /// <summary>
        /// SetupForm uses the controls that InitializeComponent creates, so the two calls cannot
        /// change order.
        /// </summary>
        public frmQuickTransaction()
        {
            InitializeComponent();
            SetupForm();
        }

        /// <summary>
        /// What the designer half leaves out: the transaction's invoice and its lines, the look-ups'
        /// lists, the payment options, the captions and where each control stands.
        /// </summary>
        private void SetupForm()
        {
            // The invoice object comes first because the lines table, the default clinic and the
            // starting date below are all read from it.
            m_Inv = new cInv();
            m_tblLines = m_Inv.NewLinesTable();
            // Deleting a line raises this handler, which recomputes the totals so the total
            // editors follow deletions.
            m_tblLines.RowDeleted += m_tblLines_RowDeleted;
            grid1.DataSource = m_tblLines;
            // Reprices a line whenever one of its cells changes. Negative handles (the new-row
            // placeholder) and rows without an item are skipped. m_loadingLines is set around the
            // call so that change events raised by UpdateLineRow's own writes do not start another
            // repricing. Only a change to item_id forces description, item id and tax rate to be
            // taken from the item record.
            view1.CellValueChanged += (s, e) =>
            {
                if (m_loadingLines || e.RowHandle < 0 || !(view1.GetDataRow(e.RowHandle) is DataRow r) || r["item_id"] is DBNull) return;
                m_loadingLines = true;
                try { UpdateLineRow(r, e.Column.FieldName == "item_id"); } finally { m_loadingLines = false; }
            };
            // Each look-up is filled from its query, displays "name" and stores "id". The room
            // query also returns id as room_id, and edClinic_OnSelectionChanged reads that column
            // from the displayed room row.
            foreach (var ed in new[] { Tuple.Create(edClinic, "SELECT id, name FROM clinic ORDER BY name"), Tuple.Create(edStaff, "SELECT id, name FROM staff ORDER BY name"),
                Tuple.Create(edRoom, "SELECT id, name, id AS room_id FROM room ORDER BY name"), Tuple.Create(edAppStatus, "SELECT id, name FROM appstatus ORDER BY name"),
                Tuple.Create(edPayMethod, "SELECT DISTINCT method_id AS id, name FROM clinicmethod ORDER BY name") })
            {
                ed.Item1.Properties.DisplayMember = "name";
                ed.Item1.Properties.ValueMember = "id";
                ed.Item1.Properties.DataSource = SQL.Table(ed.Item2);
            }
            // If there is a current staff member, their clinic becomes both the editor value and
            // the invoice's clinic_id through the chained assignment. Otherwise both keep their
            // defaults.
            if (COLib.Staff.Current != null)
                edClinic.EditValue = m_Inv.m_InvDoc.clinic_id = COLib.Staff.Current.ClinicID;
            edDateTime.DateTime = m_Inv.m_InvDoc.InvoiceDate;
            // The items are added in this order so that SelectedIndex 0, 1 and 2 match the full,
            // on-account and part-payment branches in rgPayOptions_SelectedIndexChanged.
            rgPayOptions.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Pay in full"));
            rgPayOptions.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "On account"));
            rgPayOptions.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Part payment"));
            foreach (var t in new[] { Tuple.Create(cbUnallocCredits, "Use unallocated credits"), Tuple.Create(cbUnallocPayments, "Use unallocated payments"),
                Tuple.Create(cbPrintInvoice, "Print invoice"), Tuple.Create(cbPrintReceipt, "Print receipt"), Tuple.Create(cbSetAppStatus, "Set appointment paid"),
                Tuple.Create(cbQuickPrint, "Quick print") })
                t.Item1.Properties.Caption = t.Item2;
            // These four values are computed by UpdateTotals and the discount logic rather than
            // typed, so they are read-only.
            foreach (TextEdit total in new[] { edNetTotal, edTaxTotal, edInvoiceTotal, edDiscAmt })
                total.Properties.ReadOnly = true;
            // Layout order of the form, one row per pair. An empty caption hides that row's text
            // label.
            var items = new Tuple<string, Control>[] { Tuple.Create("Client", (Control)edClient), Tuple.Create("", (Control)lbAccBalance1),
                Tuple.Create("Date", (Control)edDateTime), Tuple.Create("Due", (Control)edDueDate), Tuple.Create("Clinic", (Control)edClinic),
                Tuple.Create("Practitioner", (Control)edStaff), Tuple.Create("Room", (Control)edRoom), Tuple.Create("", (Control)grid1),
                Tuple.Create("Discount %", (Control)edDiscPerc), Tuple.Create("Discount", (Control)edDiscAmt), Tuple.Create("Net", (Control)edNetTotal),
                Tuple.Create("Tax", (Control)edTaxTotal), Tuple.Create("Total", (Control)edInvoiceTotal), Tuple.Create("", (Control)cbUnallocCredits),
                Tuple.Create("", (Control)cbUnallocPayments), Tuple.Create("Payment", (Control)rgPayOptions), Tuple.Create("Amount", (Control)edPayAmt),
                Tuple.Create("Method", (Control)edPayMethod), Tuple.Create("Reference", (Control)edPayRef), Tuple.Create("", (Control)cbSetAppStatus),
                Tuple.Create("App. status", (Control)edAppStatus), Tuple.Create("", (Control)cbPrintInvoice), Tuple.Create("Invoice form", (Control)edInvoiceTemplate),
                Tuple.Create("", (Control)cbPrintReceipt), Tuple.Create("Receipt form", (Control)edReceiptTemplate), Tuple.Create("", (Control)cbQuickPrint) };
            foreach (var i in items)
            {
                // The four layout items held in fields are reused, so that UpdateAppStatus and
                // RecalcAmountsForPer can later switch their Visibility. Every other control gets
                // a new layout item.
                var lci = new[] { lciUnallocCredits, lciUnallocPayments, lciSetAppStatus, lciAppStatus }.FirstOrDefault(l => l.Control == i.Item2)
                    ?? new DevExpress.XtraLayout.LayoutControlItem { Control = i.Item2 };
                lci.Text = i.Item1;
                lci.TextVisible = i.Item1 != "";
                layoutControlGroup1.AddItem(lci);
            }
            foreach (var c in new[] { Tuple.Create(col_quantity, "Qty"), Tuple.Create(col_item_id, "Item"), Tuple.Create(col_description, "Description"),
                Tuple.Create(col_unitcost, "Unit Cost"), Tuple.Create(col_net, "Net"), Tuple.Create(col_taxpercent, "Tax %"), Tuple.Create(col_tax, "Tax"),
                Tuple.Create(col_total, "Total") })
                c.Item1.Caption = c.Item2;
            // The key and line-number columns stay in the table for saving but are hidden from the
            // user.
            col_id.Visible = col_inv_id.Visible = col_linenum.Visible = false;
            // The item column displays "itemfullname" and stores "item_id", the columns of the
            // items table that is copied in frmQuickTransaction_Shown.
            repositoryItemGridLookUpEdit1.DisplayMember = "itemfullname";
            repositoryItemGridLookUpEdit1.ValueMember = "item_id";
            lbAccBalance1.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            grid1.MinimumSize = new System.Drawing.Size(0, 150);
            btOK.Text = "OK";
            btCancel.Text = "Cancel";
            btOK.SetBounds(430, 8, 80, 26);
            btCancel.SetBounds(520, 8, 80, 26);
            pnlBottom.Height = 42;
            pnlBottom.Dock = DockStyle.Bottom;
            captionBar1.Dock = DockStyle.Top;
            captionBar1.Height = 30;
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.AutoScroll = true;
            // The fill-docked layout is brought to the front so that it is docked last. The top
            // caption bar and the bottom panel take their space first, and the layout fills the
            // rest.
            layoutControl1.BringToFront();
            AcceptButton = btOK;
            CancelButton = btCancel;
            Text = "Quick Transaction";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(620, 900);
        }
        /// <summary>
        /// Shows an empty dialog modally and returns true only if it closes with OK, which
        /// btOK_Click sets after a save.
        /// </summary>
        public static bool Execute()
        {
            frmQuickTransaction frm = new frmQuickTransaction();
            return (frm.ShowDialog() == DialogResult.OK);
        }

        /// <summary>
        /// Same as the parameterless overload, with the client preset from per_id before the dialog
        /// is shown.
        /// </summary>
        public static bool Execute(Int64 per_id)
        {
            frmQuickTransaction frm = new frmQuickTransaction();
            frm.edClient.EditValue = per_id;
            return (frm.ShowDialog() == DialogResult.OK);
        }

        public static bool Execute(DateTime dt, Int64 per_id, Int64 clinic_id, Int64 staff_id, Int64 room_id, Int64 app_id, Int64 apptype_id)
        {
            frmQuickTransaction frm = new frmQuickTransaction();
            frm.edClient.EditValue = per_id;
            frm.edClinic.EditValue = clinic_id;
            frm.edStaff.EditValue = staff_id;
            frm.edRoom.EditValue = room_id;
            frm.edDateTime.DateTime = dt;
            frm.Inv.m_InvDoc.app_id = app_id; //record appointment so appointment required for reception templates
            frm.Inv.m_InvDoc.apptype_id = apptype_id; //appointment type used to determine if is surgery
            // When there is an appointment (app_id above zero), the payment option starts at "Pay
            // in full". With 0 or below, no option is selected.
            if (app_id > 0)
                frm.rgPayOptions.SelectedIndex = 0;
            return (frm.ShowDialog() == DialogResult.OK);
        }

        /// <summary>
        /// Reports no script events, and callers get null rather than an empty array.
        /// </summary>
        public static string[] ScriptEvents
        {
            get { return null; }
        }

        #region Properties
        private cInv m_Inv;
        public cInv Inv
        {
            get { return m_Inv; }
        }

        /// <summary>
        /// Private copy of the cached items table, filled in frmQuickTransaction_Shown and
        /// Refresh_tblItems. It stays null until the form is shown.
        /// </summary>
        System.Data.DataTable m_tblItems;
        /// <summary>
        /// Lines table created by cInv and bound to the grid. The same table is passed to
        /// RecalcTotals, Save and the stock routines.
        /// </summary>
        System.Data.DataTable m_tblLines;

        System.Data.Common.DbDataAdapter m_adapLines;
        /// <summary>
        /// True while the CellValueChanged handler is repricing a line.
        /// </summary>
        bool m_loadingLines;

        cItemGridLookupHelper m_itemGridHelper;

        public DataTable tblLines
        {
            get { return m_tblLines; }
        }

        #endregion

        #region Private Routines
        /// <summary>
        /// Returns a copy of the items sorted by itemfullname. Inactive items are included only
        /// when the helper's show-inactive option is checked. Returns null while the items are not
        /// yet loaded.
        /// </summary>
        DataTable GetItemLookupDataSource()
        {
            if (m_tblItems != null)
            {
                if(m_itemGridHelper.ShowInactiveChecked)
                    return (from row in m_tblItems.AsEnumerable() orderby row.Field<string>("itemfullname") select row).CopyToDataTable();
                else
                    return (from row in m_tblItems.AsEnumerable() where row.Field<bool>("active") == true orderby row.Field<string>("itemfullname") select row).CopyToDataTable();
            }
            else
                return null;
        }

        /// <summary>
        /// Rebinds the item look-up whenever show-inactive is toggled, so the list follows the
        /// option.
        /// </summary>
        private void m_itemGridHelper_OnShowInactiveClicked(object sender, EventArgs e)
        {
            DataTable tbl = GetItemLookupDataSource();
            this.repositoryItemGridLookUpEdit1.DataSource = tbl;
        }

        /// <summary>
        /// Shows exactly one of the two appointment-status controls, chosen by the UseAppStatus
        /// setting: the status look-up when the setting is on, and the "Set appointment paid" box
        /// when it is off.
        /// </summary>
        public void UpdateAppStatus()
        {
            if (ClinicOffice.Properties.Settings.Default.UseAppStatus)
            {
                this.lciAppStatus.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.lciSetAppStatus.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            else
            {
                this.lciAppStatus.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.lciSetAppStatus.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
        }

        /// <summary>
        /// Loading happens here rather than in the constructor. The items table is copied from the
        /// cache, the grid look-up helper is created and bound, and the status controls are shown
        /// or hidden. m_itemGridHelper exists only after this runs, which is why FormClosed checks
        /// it for null.
        /// </summary>
        private void frmQuickTransaction_Shown(object sender, EventArgs e)
        {
            m_tblItems = (DataTable)Common.CachedItemsLookupTable().Copy();
            m_itemGridHelper = new cItemGridLookupHelper(this.repositoryItemGridLookUpEdit1,
                                this.repositoryItemGridLookUpEdit1View, view1);
            m_itemGridHelper.SetupDataSource(GetItemLookupDataSource());
            m_itemGridHelper.OnShowInactiveClicked += m_itemGridHelper_OnShowInactiveClicked;

            UpdateAppStatus();

            this.captionBar1.Caption = "Quick Transaction";
        }
        
        /// <summary>
        /// Reads or sets the chosen invoice template's invdoc_id through ComboBoxHelper, limited by
        /// the filter string to sales-order templates.
        /// </summary>
        long SelInvoiceTemplateID
        {
            get
            {
                string filter = string.Format(@"invdoctype_id in ({0})", Common.DOCTYPE_SALESORDER);
                return ComboBoxHelper.GetSelectedItemValue<int>(edInvoiceTemplate, "invdoc_id", filter);
            }
            set
            {
                string filter = string.Format(@"invdoctype_id in ({0})", Common.DOCTYPE_SALESORDER);
                ComboBoxHelper.SetSelectedItemValue<int>(edInvoiceTemplate, value, "invdoc_id", "invdoc_desc", filter); 
            }
        }

        /// <summary>
        /// Works like SelInvoiceTemplateID on the receipt combo, with the filter allowing the six
        /// receipt-like document types.
        /// </summary>
        long SelReceiptTemplateID
        {
            get
            {
                string filter = string.Format(@"invdoctype_id in ({0},{1},{2},{3},{4},{5})", 
                    Common.DOCTYPE_CLINICRECEIPT, Common.DOCTYPE_RECEPTIONSALE, Common.DOCTYPE_RECEPTIONRETURN,Common.DOCTYPE_CASHREFUNDTHROUGHPRACTICE, 
                    Common.DOCTYPE_BACSPAYMENTTOCLIENT,Common.DOCTYPE_BACSPAYMENTFROMCLIENT);
                return ComboBoxHelper.GetSelectedItemValue<int>(edReceiptTemplate, "invdoc_id", filter);
            }
            set
            {
                string filter = string.Format(@"invdoctype_id in ({0},{1},{2},{3},{4},{5})",
                    Common.DOCTYPE_CLINICRECEIPT, Common.DOCTYPE_RECEPTIONSALE, Common.DOCTYPE_RECEPTIONRETURN, Common.DOCTYPE_CASHREFUNDTHROUGHPRACTICE, 
                    Common.DOCTYPE_BACSPAYMENTTOCLIENT,Common.DOCTYPE_BACSPAYMENTFROMCLIENT);
                ComboBoxHelper.SetSelectedItemValue<int>(edReceiptTemplate, value, "invdoc_id", "invdoc_desc", filter); 
            }
        }

        /// <summary>
        /// Closes the item look-up helper, which exists only if the form was shown.
        /// </summary>
        private void frmQuickTransaction_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.m_itemGridHelper != null)
                this.m_itemGridHelper.Close();
        }

        /// <summary>
        /// Template ids read from the invoicedocument table by BuildTemplateCombos: invoice-type
        /// ids here, receipt-like ids in the next field.
        /// </summary>
        List<Int64> m_InvoiceTemplates = null; 
        List<Int64> m_ReceiptTemplates = null;
        /// <summary>
        /// Fills the invoice and receipt combos from the invoice's own template tables, sorted by
        /// description, and loads the id lists from the database. The invoice combo holds
        /// sales-order templates, while m_InvoiceTemplates holds ids of the invoice type. If no
        /// template row matches, CopyToDataTable throws InvalidOperationException.
        /// </summary>
        private void BuildTemplateCombos()
        {

            string filter;

            filter = @"invdoctype_id in ({0})";
            DataTable tbl = (from row in this.Inv.m_tblInvoiceTemplates.AsEnumerable()
                             where (Convert.ToInt64(row["invdoctype_id"])==CO_DB.CommonCore.DOCTYPE_SALESORDER)
                             orderby row.Field<string>("invdoc_desc")
                             select row).CopyToDataTable();
            string sql = string.Format(@"select invdoc_id from [invoicedocument] where invdoctype_id in ({0})", CO_DB.CommonCore.DOCTYPE_INVOICE);
            m_InvoiceTemplates = (from DataRow drow in DBAPI.ExecuteSelectTable(sql).Rows select Convert.ToInt64(drow["invdoc_id"])).ToList();

            ComboBoxHelper.SetupCombo(edInvoiceTemplate, tbl, @"invdoc_id", @"invdoc_desc", @"",null);

            sql = string.Format(@"select invdoc_id from [invoicedocument] where invdoctype_id in ({0})", 
                CO_DB.CommonCore.DOCTYPE_CLINICRECEIPT + ","+CO_DB.CommonCore.DOCTYPE_RECEPTIONSALE + ","+
                CO_DB.CommonCore.DOCTYPE_RECEPTIONRETURN + "," + CO_DB.CommonCore.DOCTYPE_CASHREFUNDTHROUGHPRACTICE + "," +
                CO_DB.CommonCore.DOCTYPE_BACSPAYMENTTOCLIENT + "," + CO_DB.CommonCore.DOCTYPE_BACSPAYMENTFROMCLIENT
                );
            m_ReceiptTemplates = (from DataRow drow in DBAPI.ExecuteSelectTable(sql).Rows select Convert.ToInt64(drow["invdoc_id"])).ToList();


            filter = string.Format(@"invdoctype_id in ({0},{1},{2},{3}, {4}, {5})",
                Common.DOCTYPE_CLINICRECEIPT, Common.DOCTYPE_RECEPTIONSALE, Common.DOCTYPE_RECEPTIONRETURN, Common.DOCTYPE_CASHREFUNDTHROUGHPRACTICE, 
                Common.DOCTYPE_BACSPAYMENTTOCLIENT, Common.DOCTYPE_BACSPAYMENTFROMCLIENT);
            tbl = (from row in this.Inv.m_tblReceiptTemplates.AsEnumerable()
                   where ((Convert.ToInt64(row["invdoctype_id"]) == CO_DB.CommonCore.DOCTYPE_CLINICRECEIPT) ||
                            (Convert.ToInt64(row["invdoctype_id"]) == CO_DB.CommonCore.DOCTYPE_RECEPTIONSALE)||
                            (Convert.ToInt64(row["invdoctype_id"]) == CO_DB.CommonCore.DOCTYPE_RECEPTIONRETURN) ||
                            (Convert.ToInt64(row["invdoctype_id"]) == CO_DB.CommonCore.DOCTYPE_CASHREFUNDTHROUGHPRACTICE) ||
                            (Convert.ToInt64(row["invdoctype_id"]) == CO_DB.CommonCore.DOCTYPE_BACSPAYMENTTOCLIENT) ||
                            (Convert.ToInt64(row["invdoctype_id"]) == CO_DB.CommonCore.DOCTYPE_BACSPAYMENTFROMCLIENT)
                       )
                   orderby row.Field<string>("invdoc_desc")
                   select row).CopyToDataTable();

            ComboBoxHelper.SetupCombo(edReceiptTemplate, tbl, @"invdoc_id", @"invdoc_desc", @"",null);
        }

        /// <summary>
        /// The client's total unallocated credits and payments come from Invoice.SumUnallocated*.
        /// The *_amtpaid fields hold amounts already paid against them. total_amtpaid combines the
        /// account totals with m_new_payment_amtpaid.
        /// </summary>
        private decimal m_acc_unalloc_credit;
        private decimal m_acc_unalloc_payments;
        private decimal m_unalloc_credit_amtpaid;
        private decimal m_unalloc_pay_amtpaid;
        private decimal m_new_payment_amtpaid;
        /// <summary>
        /// Works only when a client with a positive id is selected. It loads the client's
        /// unallocated credits and payments, shows them in the balance label and the box captions,
        /// and then rebuilds the amounts applied to the invoice from zero according to the ticked
        /// boxes. Finally it shows only the boxes that have something to apply. Both box handlers
        /// call it, so each tick or untick redoes the whole calculation.
        /// </summary>
        private void RecalcAmountsForPer()
        {
            if(this.edClient.EditValue != null && this.edClient.EditValue != DBNull.Value)
            {
                if (Convert.ToInt64(this.edClient.EditValue) > 0)
                {
                    //calculate account unallocated credits & payments
                    {
                        long ID;
                        if (this.Inv.m_InvDoc.geninvdoc_id != null)
                        {
                            ID = Convert.ToInt64(this.Inv.m_InvDoc.geninvdoc_id);
                        }
                        else
                        {
                            ID = -1; //no invoice so setting to -1 to search against all unallocated credits for client
                        }
                        // The same ID (the generated invoice id, or -1) and the client id are
                        // passed to both the amount-paid sum and the total sum.
                        m_unalloc_credit_amtpaid = Invoice.SumUnallocatedCreditsAmtPaid(ID, Convert.ToInt64(this.edClient.EditValue));
                        m_acc_unalloc_credit = Invoice.SumUnallocatedCredits(ID, Convert.ToInt64(this.edClient.EditValue));
                        this.lbAccBalance1.UnallocCredit = m_acc_unalloc_credit;
                        this.cbUnallocCredits.Text = string.Format(@"Total Unalloc. Credits: {0}",
                            CO_App.Common.FormatCurrency(m_acc_unalloc_credit));
                    }
                    {
                        long ID;
                        if (this.Inv.m_InvDoc.geninvdoc_id != null)
                        {
                            ID = Convert.ToInt64(this.Inv.m_InvDoc.geninvdoc_id);
                        }
                        else
                        {
                            ID = -1; //no invoice so setting to -1 to search against all unallocated payments for client
                        }
                        m_unalloc_pay_amtpaid = Invoice.SumUnallocatedPaymentsAmtPaid(ID, Convert.ToInt64(this.edClient.EditValue));
                        m_acc_unalloc_payments = Invoice.SumUnallocatedPayments(ID, Convert.ToInt64(this.edClient.EditValue));
                        this.lbAccBalance1.UnallocPayment = m_acc_unalloc_payments;
                        this.cbUnallocPayments.Text = string.Format(@"Total Unalloc. Payments: {0}",
                            CO_App.Common.FormatCurrency(m_acc_unalloc_payments));

                    }
                    this.lbAccBalance1.UpdateClientBalance();
                    // A box whose amount is zero becomes read-only, so it cannot be ticked or
                    // unticked.
                    this.cbUnallocPayments.Properties.ReadOnly = (m_acc_unalloc_payments == 0);
                    this.cbUnallocCredits.Properties.ReadOnly = (m_acc_unalloc_credit == 0);
                    // Start again from the invoice total with nothing applied, so a box ticked is
                    // applied once and a box unticked gives its amount back.
                    this.Inv.m_InvDoc.unalloc_credit_amtpaid = this.Inv.m_InvDoc.unalloc_payment_amtpaid = 0;
                    this.Inv.m_InvDoc.NetTotal = this.Inv.m_InvDoc.InvoiceTotal;
                    if ((this.cbUnallocCredits.Checked) || (this.cbUnallocPayments.Checked))
                    {
                        if (this.cbUnallocCredits.Checked)
                        {
                            // If something has already been paid against credits, or the client
                            // has no credit, that paid amount is recorded and NetTotal is left
                            // alone. Otherwise the whole credit is recorded as a negative amount
                            // and subtracted: NetTotal 100 with credit 30 gives
                            // unalloc_credit_amtpaid -30 and NetTotal 70.
                            if ((m_unalloc_credit_amtpaid > 0) || (m_acc_unalloc_credit == 0))
                            {
                                this.Inv.m_InvDoc.unalloc_credit_amtpaid = m_unalloc_credit_amtpaid;
                                this.Inv.m_InvDoc.NetTotal = this.Inv.m_InvDoc.NetTotal;
                            }
                            else
                            {
                                this.Inv.m_InvDoc.unalloc_credit_amtpaid = -m_acc_unalloc_credit;
                                this.Inv.m_InvDoc.NetTotal = this.Inv.m_InvDoc.NetTotal - m_acc_unalloc_credit;
                            }
                        }

                        if (this.cbUnallocPayments.Checked)
                        {
                            // Payments work the other way round. An amount already paid is
                            // recorded as it is; otherwise the whole unallocated payment is
                            // recorded and added, so NetTotal 70 with payments 20 becomes 90.
                            if (m_unalloc_pay_amtpaid > 0)
                            {
                                this.Inv.m_InvDoc.unalloc_payment_amtpaid = m_unalloc_pay_amtpaid;
                                this.Inv.m_InvDoc.NetTotal = this.Inv.m_InvDoc.NetTotal;
                            }
                            else
                            {
                                this.Inv.m_InvDoc.unalloc_payment_amtpaid = m_acc_unalloc_payments;
                                this.Inv.m_InvDoc.NetTotal = this.Inv.m_InvDoc.NetTotal + m_acc_unalloc_payments;
                            }
                        }
                        // PayAmount is payments minus credits: payments 20 with credits 30 gives
                        // -10. The payment method editor is set to the value 1, and "Set
                        // appointment paid" is cleared.
                        this.Inv.m_InvDoc.PayAmount = m_acc_unalloc_payments - m_acc_unalloc_credit;
                        this.edPayMethod.EditValue = 1;
                        cbSetAppStatus.Checked = false;
                    }
                    else
                    {
                        // With neither box ticked, the pay amount goes to 0. The first line by
                        // linenum whose item is ITEM_CB_REMOVE_UNALLOC is deleted, unless NetTotal
                        // is negative, and the delete marks the invoice dirty.
                        this.edPayAmt.EditValue = 0;
                        // if unallocated transactions then append to grid so not overwritten
                        DataView dv = new DataView(m_tblLines);
                        dv.RowFilter = string.Format(@"item_id={0}", CommonCore.ITEM_CB_REMOVE_UNALLOC);
                        if ((dv.Count > 0) && (!(this.Inv.m_InvDoc.NetTotal < 0)))
                        {
                            dv.Sort = "linenum";
                            DataRowView aLine = dv[0];
                            aLine.Row.Delete();
                            this.Inv.DocDirty = true;
                        }
                    }
                    // Both boxes are hidden when both amounts are zero. A box is shown on its own
                    // when only its amount is positive. Any other mix, negative amounts included,
                    // shows both boxes.
                    if ((this.lbAccBalance1.UnallocCredit == 0) && (this.lbAccBalance1.UnallocPayment == 0))
                    {
                        this.lciUnallocCredits.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        this.lciUnallocPayments.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    }
                    else if ((this.lbAccBalance1.UnallocCredit == 0) && (this.lbAccBalance1.UnallocPayment > 0))
                    {
                        this.lciUnallocCredits.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        this.lciUnallocPayments.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    }
                    else if ((this.lbAccBalance1.UnallocCredit > 0) && (this.lbAccBalance1.UnallocPayment == 0))
                    {
                        this.lciUnallocCredits.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        this.lciUnallocPayments.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    }
                    else
                    {
                        this.lciUnallocCredits.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                        this.lciUnallocPayments.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    }
                }
            }
        }

        /// <summary>
        /// Reads account_period from the first row of clinicdetails, so an empty table throws at
        /// Rows[0]. The period is stored on the invoice, and the due date is derived from the
        /// invoice date, that period and the selected client. The result is shown in edDueDate.
        /// </summary>
        private void UpdateInvDueDate()
        {
            this.Inv.m_InvDoc.account_period = Convert.ToInt64((DBAPI.ExecuteSelectTable("SELECT account_period FROM [clinicdetails]", DBAPI.Settings, null)).Rows[0][0]);
            this.Inv.m_InvDoc.duedate = Invoice.CalcDueDate(this.Inv.m_InvDoc.InvoiceDate, this.Inv.m_InvDoc.account_period, this.edClient.EditValue);
            this.edDueDate.EditValue = this.Inv.m_InvDoc.duedate;
        }

        #endregion

        #region User Events

        /// <summary>
        /// Clients whose flags have already been shown in this dialog, so the flag message appears
        /// at most once per client per form.
        /// </summary>
        public List<Int64> FlagsShownIDs = new List<Int64>();

        /// <summary>
        /// Runs these steps in order when the client changes: shows the client's flags once, stores
        /// per_id, loads the account names, and then calls RecalcAmountsForPer, UpdateInvDueDate
        /// and UpdateClientDetails. A null per_id skips the flags and blanks the names, and the
        /// later calls still run.
        /// </summary>
        public void edClient_OnPerChanged(object sender, Int64? per_id)
        {
            //Display the client doc flags if not already shown
            if (per_id != null)
            {
                // string_agg joins the texts of all flags not removed, for the person as patient
                // or contact, into one space-separated string. The aggregate returns one row; with
                // no flags its value is NULL, which Convert.ToString turns into "", so no message
                // appears.
                string sql = string.Format(@"SELECT string_agg(text, ' ') AS flags FROM flag WHERE record_id={0} AND record_type IN ({1},{2}) AND NOT removed;",
                    per_id, (int)eRecordType.Patient, (int)eRecordType.Contact);
                DataTable tb = DBAPI.ExecuteSelectTable(sql, DBAPI.Settings, null);
                if (tb.Rows.Count == 0)
                    return;

                if (!string.IsNullOrWhiteSpace(Convert.ToString(tb.Rows[0][0])))
                    if (!FlagsShownIDs.Contains((Int64)per_id))
                    {
                        // Line breaks in the flag text become spaces before it is shown.
                        Windows.frmBasicMsgBox.Show(CO_Plugin.Main.appSettings["ProductName"], tb.Rows[0][0].ToString().Replace(Environment.NewLine, " "));
                        FlagsShownIDs.Add((Int64)per_id);
                    }
            }

            this.Inv.m_InvDoc.per_id = per_id;

            if (per_id != null)
            {
                // The company name is blank when the person has no company and their kind is not
                // 'B'. The left joins keep the person row even when no company row exists.
                string sql = String.Format(@"SELECT c.title, c.forename, c.middlename, c.surname, (CASE WHEN p.company_id IS null AND p.person_type <> 'B' THEN '' ELSE c1.companyname END) AS companyname
                FROM (SELECT id AS per_id, kind AS person_type, company_id FROM per) p
                LEFT OUTER JOIN (SELECT id AS per_id, title, firstname AS forename, middlename, lastname AS surname FROM per) c ON c.per_id = p.per_id
                LEFT OUTER JOIN (SELECT id AS company_id, name AS companyname FROM company) c1 ON c1.company_id = p.company_id
                WHERE p.per_id={0}", per_id);

                DataRow dr = DBAPI.ExecuteSelectRow(sql);

                if (dr != null)
                {
                    Inv.m_InvDoc.account_title = Convert.ToString(dr["title"]);
                    Inv.m_InvDoc.account_forename = Convert.ToString(dr["forename"]);
                    Inv.m_InvDoc.account_middlename = Convert.ToString(dr["middlename"]);
                    Inv.m_InvDoc.account_surname = Convert.ToString(dr["surname"]);
                    Inv.m_InvDoc.account_companyname = Convert.ToString(dr["companyname"]);
                }
            }
            else
            {
                Inv.m_InvDoc.account_forename = "";
                Inv.m_InvDoc.account_surname = "";
                Inv.m_InvDoc.account_middlename = "";
                Inv.m_InvDoc.account_title = "";
                Inv.m_InvDoc.account_companyname = "";
            }
            RecalcAmountsForPer();
            UpdateInvDueDate();
            UpdateClientDetails();
        }

        /// <summary>
        /// Reloads the account names on the invoice document from the client currently in edClient,
        /// using the same joins as edClient_OnPerChanged. A null editor value blanks all five
        /// names.
        /// </summary>
        private void UpdateClientDetails()
        {
            if (this.edClient.EditValue != null)
            {
                Int64 per_id = Convert.ToInt64(this.edClient.EditValue);
                string sql = String.Format(@"SELECT 
                                             p.person_type,
                                             c.title, 
                                             c.forename, 
                                             c.middlename, 
                                             c.surname, 
                                             (CASE WHEN p.company_id IS null AND p.person_type <> 'B' THEN '' ELSE c1.companyname END) AS companyname
                FROM (SELECT id AS per_id, kind AS person_type, company_id FROM per) p
                LEFT OUTER JOIN (SELECT id AS per_id, title, firstname AS forename, middlename, lastname AS surname FROM per) c ON c.per_id = p.per_id
                LEFT OUTER JOIN (SELECT id AS company_id, name AS companyname FROM company) c1 ON c1.company_id = p.company_id
                WHERE p.per_id={0}", per_id);

                DataRow dr = DBAPI.ExecuteSelectRow(sql);

                if (dr != null)
                {
                    Inv.m_InvDoc.account_title = Convert.ToString(dr["title"]);
                    Inv.m_InvDoc.account_forename = Convert.ToString(dr["forename"]);
                    Inv.m_InvDoc.account_middlename = Convert.ToString(dr["middlename"]);
                    Inv.m_InvDoc.account_surname = Convert.ToString(dr["surname"]);
                    Inv.m_InvDoc.account_companyname = Convert.ToString(dr["companyname"]);
                }
            }
            else
            {
                Inv.m_InvDoc.account_forename = "";
                Inv.m_InvDoc.account_surname = "";
                Inv.m_InvDoc.account_middlename = "";
                Inv.m_InvDoc.account_title = "";
                Inv.m_InvDoc.account_companyname = "";
            }
        }

        /// <summary>
        /// Copies the cached items table again and rebinds the look-up if the helper exists. The
        /// wait cursor is reset in finally even if the load throws.
        /// </summary>
        void Refresh_tblItems()
        {
            grid1.Cursor = Cursors.WaitCursor;
            try
            {       
                m_tblItems = (DataTable)Common.CachedItemsLookupTable().Copy();
                if (m_itemGridHelper != null)
                    m_itemGridHelper.SetupDataSource(GetItemLookupDataSource());
            }
            finally
            {
                grid1.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Removing a row through the navigator marks the invoice dirty. A custom button tagged
        /// "refresh" reloads the items, and every custom button is marked handled so the grid takes
        /// no default action.
        /// </summary>
        private void EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            if (e.Button.ButtonType == NavigatorButtonType.Remove)
            {
                this.Inv.DocDirty = true;
            }
            if (e.Button.ButtonType == NavigatorButtonType.Custom)
            {
                if (e.Button.Tag == "refresh")
                {
                    this.Refresh_tblItems();
                }
                e.Handled = true;
            }
        }

        #region Events for Invoice Line Grid
        /// <summary>
        /// CloseEditor posts the cell's value into the row when focus leaves the item editor, which
        /// raises CellValueChanged and reprices the line.
        /// </summary>
        private void col_Leave(object sender, EventArgs e)
        {
            view1.CloseEditor();
        }

        /// <summary>
        /// When the item drop-down closes, the item focused in the drop-down grid is written
        /// directly into the focused line's item_id. A negative handle (the new-row placeholder) is
        /// ignored.
        /// </summary>
        private void col_item_id_Closed(object sender, ClosedEventArgs e)
        {
            if (view1.FocusedRowHandle >= 0)
            {
                DataRowView drv = (DataRowView)view1.GetRow(view1.FocusedRowHandle);
                if (drv != null)
                    drv.Row.SetField<Int64?>("item_id", (Int64?)repositoryItemGridLookUpEdit1View.GetFocusedRowCellValue("item_id"));
            }
        }

        private void edDiscPerc_EditValueChanged(object sender, EventArgs e)
        {
            // The percentage is stored on the invoice first because UpdateLineRow copies DiscPerc
            // into each line's linedisc. Every line is then repriced and the totals recomputed.
            this.Inv.m_InvDoc.DiscPerc = this.edDiscPerc.Value;
            foreach(DataRow dr in this.m_tblLines.Rows)
                UpdateLineRow(dr,false);
            UpdateTotals();
        }

        /// <summary>
        /// Returns the first items row with that id, or null when there is none.
        /// </summary>
        private DataRowView FindItem(Int64 iItemID)
        {
            DataView dv = new DataView(m_tblItems);
            dv.RowFilter = "item_id=" + iItemID.ToString();
            return (dv.Count > 0) ? dv[0] : null;
        } 
         
        /// <summary>
        /// Reprices a line from its item record: unit cost, net, tax and the cost-split fields.
        /// Description, item id and tax rate come from the item only when ForceUpdateItem_ID is
        /// true. Detached and deleted rows and unknown items are left unchanged.
        /// </summary>
        public void UpdateLineRow(DataRow invline_row, bool ForceUpdateItem_ID)
        {
            // Detached and deleted rows are skipped because a deleted row's current field values
            // cannot be read.
            if (invline_row.RowState == DataRowState.Detached || invline_row.RowState == DataRowState.Deleted)
                return;

            // Field<Int64> needs a non-null item_id; the grid's CellValueChanged handler filters
            // out DBNull before calling.
            DataRowView drv = this.FindItem(invline_row.Field<Int64>("item_id"));

            if (drv != null)
            {
                if (ForceUpdateItem_ID)
                {
                    invline_row.SetField<String>("description", Convert.ToString(drv["item_description"]));
                    invline_row.SetField<Int64>("item_id", (Int64)drv["item_id"]);
                    invline_row.SetField<Decimal>("taxpercent", (Decimal)drv["taxrate"]);
                }

                invline_row.SetField<Decimal>("unitcost", (Decimal)drv["unitcost"]);

                // The invoice-wide discount percentage is copied onto the line as linedisc and fed
                // into the net calculation below.
                invline_row.SetField<Decimal>("linedisc", (Decimal)this.Inv.m_InvDoc.DiscPerc);

                decimal net = -10000000;

                try
                {
                    // Net comes from CalculateTotal using the unit cost, the quantity as Int32 and
                    // the line discount. On any failure the message is shown and a new exception
                    // is thrown, so nothing after this point runs and the row keeps its earlier
                    // net.
                    net = this.Inv.m_InvDoc.CalculateTotal(Convert.ToDecimal(invline_row["unitcost"]), Convert.ToInt32(invline_row["quantity"]), Convert.ToDecimal(invline_row["linedisc"]));
                }
                catch (Exception ex)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message,"Transaction Processing", MessageBoxButtons.OK);
                    throw new Exception("Failed Processing Invoice Transaction");
                }

                invline_row.SetField<Decimal>("net", net);

                // Tax is worked out from the new net and the line's own taxpercent, which is reset
                // from the item only when ForceUpdateItem_ID is true.
                invline_row.SetField<Decimal>("tax", this.Inv.m_InvDoc.CalculateTax(net, Convert.ToDecimal(invline_row["taxpercent"])));

                invline_row.SetField<String>("description", Convert.ToString(drv["item_description"]));

                // The cost-split percentages and flags are copied from the item record on every
                // reprice, not only when the item changes.
                invline_row.SetField<Decimal>("adjustment", Convert.ToDecimal(drv["adjustment"]));
                invline_row.SetField<Decimal>("payment", Convert.ToDecimal(drv["payment"]));
                invline_row.SetField<Decimal>("refund", Convert.ToDecimal(drv["refund"]));
                invline_row.SetField<Boolean>("is_byitem", Convert.ToBoolean(drv["is_byitem"]));
                invline_row.SetField<Boolean>("is_bypractitioner", Convert.ToBoolean(drv["is_bypractitioner"]));
                invline_row.SetField<Boolean>("is_flatrate", Convert.ToBoolean(drv["is_flatrate"]));
                invline_row.SetField<Decimal>("mstaff_cost_percent", Convert.ToDecimal(drv["mstaff_cost_percent"]));
                invline_row.SetField<Decimal>("os_cost_percent", Convert.ToDecimal(drv["os_cost_percent"]));
                invline_row.SetField<Decimal>("vat_cost_percent", Convert.ToDecimal(drv["vat_cost_percent"]));
                invline_row.SetField<Decimal>("admin_cost_percent", Convert.ToDecimal(drv["admin_cost_percent"]));
                invline_row.SetField<Decimal>("asst_cost_percent", Convert.ToDecimal(drv["asst_cost_percent"]));
                invline_row.SetField<Decimal>("commission_percent", Convert.ToDecimal(drv["commission_percent"]));

                // Totals are recomputed after each repriced line, so repricing every line in a
                // loop recalculates them once per line.
                UpdateTotals();

            }
        }

        /// <summary>
        /// Sums the lines through RecalcTotals, shows net, tax and total, and stores them on the
        /// invoice document. If "Pay in full" is selected and total_amtpaid differs from the
        /// document's amt_paid, the payment-option handler runs again so the pay amount follows the
        /// new NetTotal.
        /// </summary>
        private void UpdateTotals()
        {
            decimal InvoiceTotal = 0;
            decimal TaxTotal = 0;
            decimal NetTotal = 0;

            Inv.m_InvDoc.RecalcTotals(m_tblLines, 1, out NetTotal, out TaxTotal, out InvoiceTotal);

            this.edNetTotal.EditValue = NetTotal;
            this.edTaxTotal.EditValue = TaxTotal;
            this.edInvoiceTotal.EditValue = InvoiceTotal;

            Inv.m_InvDoc.UpdateTotals(NetTotal, TaxTotal, InvoiceTotal, null, null);

            if ((rgPayOptions.SelectedIndex == 0) && (this.total_amtpaid != Inv.m_InvDoc.amt_paid))
                this.rgPayOptions_SelectedIndexChanged(null, null);

            UpdateControls();
        }


        /// <summary>
        /// CalcState is true only when there is neither a discount percentage nor a discount
        /// amount. m_itemGridHelper exists only after the form has been shown.
        /// </summary>
        private void UpdateControls()
        {
            m_itemGridHelper.CalcState = ((this.edDiscPerc.Value == 0) && (this.Inv.m_InvDoc.DiscAmt == 0));
        }

        private void view1_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            // Every new line, the first one too, gets the defaults.
            {              
                view1.SetRowCellValue(e.RowHandle, "inv_id", Inv.m_InvDoc.geninvdoc_id);
                // The line number is one more than the table's Rows.Count, and that count also
                // includes rows marked deleted but not yet accepted.
                view1.SetRowCellValue(e.RowHandle, "linenum", m_tblLines.Rows.Count + 1);
                view1.SetRowCellValue(e.RowHandle, "quantity", 1);
                view1.SetRowCellValue(e.RowHandle, "unitcost", 0);
                view1.SetRowCellValue(e.RowHandle, "taxpercent",0);
                view1.SetRowCellValue(e.RowHandle, "net", 0);
                view1.SetRowCellValue(e.RowHandle, "tax", 0);
                view1.SetRowCellValue(e.RowHandle, "total", 0);
                view1.SetRowCellValue(e.RowHandle, "adjustment", 0);
                view1.SetRowCellValue(e.RowHandle, "payment", 0);
                view1.SetRowCellValue(e.RowHandle, "refund", 0);
                view1.SetRowCellValue(e.RowHandle, "staff_id", null);
            }
        } 
        #endregion

        /// <summary>
        /// Keeps the totals current after a line is deleted, whether from the menu or the
        /// navigator.
        /// </summary>
        private void m_tblLines_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            UpdateTotals();
        }

        /// <summary>
        /// Index 0 sets the pay amount to the invoice's NetTotal. Index 1 zeroes the amount and
        /// clears the method. Index 2, and also -1 when nothing is selected, zeroes the amount; for
        /// sales orders it computes the amount paid with CalcA_P, and enables and ticks "Set
        /// appointment paid" only when that amount is above zero.
        /// </summary>
        private void rgPayOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rgPayOptions.SelectedIndex == 0) //full
                this.edPayAmt.EditValue = this.Inv.m_InvDoc.NetTotal;
            else if (rgPayOptions.SelectedIndex == 1) //credit
            {
                this.edPayAmt.EditValue = 0;
                this.edPayMethod.EditValue = null;
            }
            else
            {
                this.edPayAmt.EditValue = 0;
                cbSetAppStatus.Checked = false;
                if (Inv.InvoiceType == CO_DB.CommonCore.DOCTYPE_SALESORDER)
                {
                    decimal amtPaid = 0;
                    this.Inv.m_InvDoc.CalcA_P(ref amtPaid);
                    if (amtPaid > 0)
                    {
                        cbSetAppStatus.Enabled = true;
                        cbSetAppStatus.Checked = true;
                    }
                    else
                    {
                        cbSetAppStatus.Enabled = false;
                        cbSetAppStatus.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Although the clinic look-up raises it, this handler reads the room editor's displayed
        /// row and copies its room_id to the invoice. Nothing changes when no room is displayed.
        /// The clinic itself is stored by btOK_Click.
        /// </summary>
        private void edClinic_OnSelectionChanged(object sender, EventArgs e, Object ID)
        {
            System.Data.DataRow drRoom = edRoom.GetDisplayedRow();
            if (drRoom != null)
                m_Inv.m_InvDoc.room_id = Convert.ToInt64(drRoom["room_id"]);
        }
        #endregion

        /// <summary>
        /// Payments minus credits plus the new payment: 50 - 30 + 0 = 20. Its sign shows which way
        /// the balance points for DoValidate and UpdateTotals.
        /// </summary>
        private decimal total_amtpaid
        {
            get
            {
                return this.m_acc_unalloc_payments - this.m_acc_unalloc_credit + this.m_new_payment_amtpaid;
            }
        }

        #region Validate
        /// <summary>
        /// Rejects using only one kind of unallocated amount when the other kind exists and the
        /// balance points the wrong way. It throws instead of returning a result; btOK_Click shows
        /// the message and leaves the dialog open.
        /// </summary>
        void DoValidate()
        {         
            { 
                if (this.cbUnallocPayments.Checked)
                {
                    // With payments 10 and credit 30, total_amtpaid is -20, so ticking only
                    // payments is rejected while a credit exists.
                    if ((this.lbAccBalance1.UnallocCredit > 0) && (this.total_amtpaid < 0) && (!this.cbUnallocCredits.Checked))
                    {
                        throw new Exception("Must chose an unallocated credit or leave payment amount at zero.");
                    }
                }

                if (this.cbUnallocCredits.Checked)
                {
                    // The mirror case: payments 40 and credit 10 give +30, so ticking only credits
                    // is rejected while a payment exists.
                    if ((this.lbAccBalance1.UnallocPayment > 0) && (this.total_amtpaid > 0) && (!this.cbUnallocPayments.Checked))
                    {
                        throw new Exception("Must chose an unallocated payment or leave payment amount at zero.");
                    }
                }
            }
        }

        #endregion

        private void btOK_Click(object sender, EventArgs e)
        {
            // A validation failure shows its message and returns before anything is saved, leaving
            // the dialog open.
            try { DoValidate(); }
            catch (Exception ex) { DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "Transaction Processing", MessageBoxButtons.OK); return; }
            // The transaction is recorded: the invoice of the lines to the client, with the payment taken.
            view1.CloseEditor();
            // The editor is closed first so that the stock check and the save see the cell being
            // edited. Declining negative stock returns without saving.
            if (!CheckStockBeforeSave())
                return;
            // Clinic and staff are taken from the editors at save time, and a null editor value
            // stores null. Save then receives the lines, the pay amount, the method value and the
            // reference.
            m_Inv.m_InvDoc.clinic_id = edClinic.EditValue == null ? (long?)null : Convert.ToInt64(edClinic.EditValue);
            m_Inv.m_InvDoc.staff_id = edStaff.EditValue == null ? (long?)null : Convert.ToInt64(edStaff.EditValue);
            m_Inv.Save(m_tblLines, edPayAmt.Value, edPayMethod.EditValue, edPayRef.Text);
            // Stock changes only after Save returns. An exception from Save prevents both the
            // stock adjustment and DialogResult OK.
            AdjustStockAfterSave();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Scans m_tblItems for the first row with that id and returns its item_name, or "" when
        /// none matches.
        /// </summary>
        private object GetStaffForItem(Int64 item_id)
        {
            string result = "";

            foreach (DataRow dr in m_tblItems.Rows)
            {
                if (Convert.ToInt64(dr["item_id"]) == item_id)
                {
                    result = dr["item_name"].ToString();
                    break;
                }
            }

            return result;
        }

        private void cbPrintInvoice_CheckedChanged(object sender, EventArgs e)
        {
            // The invoice template can be chosen only while invoice printing is ticked.
            edInvoiceTemplate.Enabled = cbPrintInvoice.Checked;
        }

        private void cbPrintReceipt_CheckedChanged(object sender, EventArgs e)
        {
            // The receipt template can be chosen only while receipt printing is ticked.
            edReceiptTemplate.Enabled = cbPrintReceipt.Checked;
        }

        private void cbUnallocCredits_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking or unticking recalculates all applied amounts from zero.
            RecalcAmountsForPer();
        }

        private void cbUnallocPayments_CheckedChanged(object sender, EventArgs e)
        {
            // Same full recalculation for the payments box.
            RecalcAmountsForPer();
        }

        private void edDateTime_Leave(object sender, EventArgs e)
        {
            // An empty date text leaves both the invoice date and the due date as they were.
            if (edDateTime.Text != String.Empty)
            {
                Inv.m_InvDoc.InvoiceDate = edDateTime.DateTime;
                UpdateInvDueDate();
            }
        }

        private void miNewLine_Click(object sender, EventArgs e)
        {
            // AddNewRow raises InitNewRow, which fills the defaults, and then focus moves to the
            // last visible row.
            view1.AddNewRow();
            view1.MoveLastVisible();
        }

        private void miDeleteLine_Click(object sender, EventArgs e)
        {
            // The check counts rows marked deleted as well. The focused line is deleted,
            // RowDeleted updates the totals, and then the message is shown.
            if (this.m_tblLines.Rows.Count > 0)
            {
                view1.DeleteRow(view1.FocusedRowHandle);
                DevExpress.XtraEditors.XtraMessageBox.Show("Line item deleted.");
            }
        }

        private void cbSetAppStatus_CheckedChanged(object sender, EventArgs e)
        {
            // Re-applies the visibility chosen by UpdateAppStatus from the UseAppStatus setting.
            UpdateAppStatus();
        }

        private void repositoryItemCalcEdit1_Enter(object sender, EventArgs e)
        {
            (sender as CalcEdit).Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
        }

        private void repositoryItemCalcEdit1_Leave(object sender, EventArgs e)
        {
            (sender as CalcEdit).Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
        }

        /// <summary>
        /// Alternates on the button's Tag. If the Tag is "ZeroNet", it becomes the decimal 0.
        /// Otherwise the edit is committed, a unit cost is worked out from the editor's previous
        /// value, the line is repriced with its item fields forced, the totals are recomputed, and
        /// the Tag is set back to "ZeroNet".
        /// </summary>
        private void repositoryItemCalcEdit1_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Tag == "ZeroNet")
            {
                e.Button.Tag = 0.0M;
            }
            else
            {
                view1.CommitEditing(); //fire edit event for net
                DataRowView drv = (DataRowView)view1.GetFocusedRow();
                if (drv != null)
                {
                    // The unit cost is the old value divided by the whole-number discount
                    // percentage times 100: an old value of 45 with a discount of 90 gives 45 / 90
                    // * 100 = 50. An old value of 0 is stored as it is.
                    decimal d = (decimal)((CalcEdit)sender).OldEditValue;
                    if (d != 0)
                        drv.Row.SetField<Decimal>("unitcost", (Decimal)ObvaNex.Helper.RoundToPlaces(d / ((int)edDiscPerc.Value) * 100.0M));
                    else
                        drv.Row.SetField<Decimal>("unitcost", d);
                    UpdateLineRow((DataRow)drv.Row, true);
                    UpdateTotals();
                }
                e.Button.Tag = "ZeroNet";
            }
        }

        /// <summary>
        /// Returns the invoice's clinic id; a null clinic_id gives 0 through Convert.ToInt64.
        /// </summary>
        public Int64 SelectedClinicID
        {
            get 
            {
                return Convert.ToInt64(m_Inv.m_InvDoc.clinic_id);
            }
        }

        private bool CheckStockBeforeSave()
        {
            foreach (DataRow drLine in m_tblLines.Rows)
            {
                Int64? item_id = drLine.RowState == DataRowState.Deleted ? null : drLine.Field<Int64?>("item_id");
                if (item_id != null)
                {
                    //if is stock item then get DB stock level and check against quality required
                    if(this.m_invStockItems.ContainsKey((Int64)item_id))
                    {
                        //if the stock item is counted then what was initially demanded is back in stock before the line quantity is taken, to see if enough still there
                        if (StockHelper.CalcItemStock((Int64)item_id) + this.m_invStockItems[(Int64)item_id] - Convert.ToInt32(drLine["quantity"]) < 0)
                        {
                            if (MessageBox.Show("Insufficient stock to save. Do you want to use negative stock?", "Clinic Office",
                                    MessageBoxButtons.YesNo) == DialogResult.No)
                                return false;
                            else
                                return true;
                        }
                    }
                    else
                    { 
                        //does not have an existing line so can just check stock
                        if (StockHelper.CalcItemStock((Int64)item_id) - Convert.ToInt32(drLine["quantity"]) < 0)
                        {
                            if (MessageBox.Show("Insufficient stock to save. Do you want to use negative stock?", "Clinic Office",
                                    MessageBoxButtons.YesNo) == DialogResult.No)
                                return false;
                            else
                                return true;
                        }
                    }
                }

            }
            return true;
        }
        /// <summary>
        /// Item id mapped to the quantity a previous save of this form took from stock. It starts
        /// empty and is replaced after each save.
        /// </summary>
        private Dictionary<Int64,Int32> m_invStockItems = new Dictionary<Int64, Int32>();

        /// <summary>
        /// Items that were held before move into a new map with their current quantity. Every other
        /// line has its quantity taken from stock. Items left in the old map are no longer on the
        /// invoice and get their quantity back. For example, held {7:2} with lines item 7 quantity
        /// 3 and item 9 quantity 1 gives new map {7:3}, reduces item 9 by 1 and returns nothing.
        /// </summary>
        private void AdjustStockAfterSave()
        {
            Dictionary<Int64, Int32> newStockItems = new Dictionary<Int64, int>();

            foreach (DataRow drLine in m_tblLines.Rows)
            {
                Int64? item_id = drLine.RowState == DataRowState.Deleted ? null : drLine.Field<Int64?>("item_id");
                if (item_id != null)
                {
                    if (this.m_invStockItems.ContainsKey((Int64)item_id))
                    {
                        newStockItems.Add((Int64)item_id, Convert.ToInt32(drLine["quantity"]));
                        this.m_invStockItems.Remove((Int64)item_id);
                    }
                    else
                    {
                        InvoiceHelper.ReduceStockFromItem((Int64)item_id, Convert.ToInt32(drLine["quantity"]));
                    }
                }
            }


            //only increase stock for originally located stock items updated
            foreach (KeyValuePair<Int64, Int32> kvp in m_invStockItems)
            {
                InvoiceHelper.IncreaseStockFromItem(kvp.Key, kvp.Value);
            }

            m_invStockItems = newStockItems;
        }
    }
}
