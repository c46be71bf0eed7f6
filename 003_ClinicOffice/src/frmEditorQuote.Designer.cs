using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ClinicOffice
{
    /// <summary>The quote editor's controls (the first commit has the code half only), placed and wired by their names.</summary>
    public partial class frmEditorQuote
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl { Dock = DockStyle.Fill, Name = "layoutControl1", AutoScroll = true };
            this.edRecipient = new MyPerLookupEdit();
            this.edPatient = new MyPerLookupEdit();
            this.edQuoteNum = new ButtonEdit();
            this.edDateTime = new DateEdit();
            this.edExpiryDate = new DateEdit();
            this.edCustomerRef = new TextEdit();
            this.edClinic = new MyGridLookupEdit();
            this.edStaff = new MyGridLookupEdit();
            this.edRoom = new MyGridLookupEdit();
            this.edAppType = new MyGridLookupEdit();
            this.edAddress = new MemoEdit();
            this.btUpdateAddress = new SimpleButton { Text = "Update Address" };
            this.cbPrinted = new CheckEdit();
            this.cbShowStaffQuotelines = new CheckEdit();
            this.lbQuoteStatus = new LabelControl { AutoSizeMode = LabelAutoSizeMode.Horizontal };
            this.labelAccBalance1 = new MyLabelAccBalance();
            this.edNotes = new MemoEdit();
            this.edDiscPerc = new SpinEdit();
            this.edDiscAmt = new TextEdit();
            this.edNetTotal = new TextEdit();
            this.edTaxTotal = new TextEdit();
            this.edTotal = new TextEdit();
            this.grid1 = new GridControl();
            this.view1 = new GridView();
            this.repositoryItemGridLookUpEdit1 = new RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new GridView();
            this.repositoryItemSpinEdit1 = new RepositoryItemSpinEdit();
            this.repositoryItemSpinEdit2 = new RepositoryItemSpinEdit();
            this.repositoryItemCalcEdit1 = new RepositoryItemCalcEdit();
            this.repositoryItemCalcEdit2 = new RepositoryItemCalcEdit();
            this.repositoryItemLookUpEdit1 = new RepositoryItemLookUpEdit();
            this.cmsItemsGrid = new ContextMenuStrip(this.components);
            this.miNewLine = new ToolStripMenuItem("New Line");
            this.miDeleteLine = new ToolStripMenuItem("Delete Line");
            this.miDiv2 = new ToolStripSeparator();
            this.miEnterPayment = new ToolStripMenuItem("Enter Payment");
            this.miPayments = new ToolStripMenuItem("Payments");
            this.cmsItemsGrid.Items.AddRange(new ToolStripItem[] { this.miNewLine, this.miDeleteLine, this.miDiv2, this.miEnterPayment, this.miPayments });
            this.miPayments.Visible = false;

            int y = 12;
            foreach (var pair in new Tuple<string, Control>[] { Tuple.Create("Recipient", (Control)edRecipient), Tuple.Create("Patient", (Control)edPatient),
                Tuple.Create("Quote No.", (Control)edQuoteNum), Tuple.Create("Date", (Control)edDateTime), Tuple.Create("Expires", (Control)edExpiryDate),
                Tuple.Create("Customer Ref.", (Control)edCustomerRef), Tuple.Create("Clinic", (Control)edClinic), Tuple.Create("Practitioner", (Control)edStaff),
                Tuple.Create("Room", (Control)edRoom), Tuple.Create("App. Type", (Control)edAppType), Tuple.Create("Address", (Control)edAddress) })
            {
                this.layoutControl1.Controls.Add(new Label { Text = pair.Item1, Location = new Point(12, y + 3), AutoSize = true });
                pair.Item2.SetBounds(110, y, 260, pair.Item2 == edAddress ? 70 : pair.Item2.Height);
                this.layoutControl1.Controls.Add(pair.Item2);
                y += pair.Item2 == edAddress ? 76 : 28;
            }
            this.btUpdateAddress.SetBounds(380, y - 76, 110, 24);
            this.cbPrinted.Properties.Caption = "Printed";
            this.cbPrinted.SetBounds(380, 68, 110, 24);
            this.lbQuoteStatus.Location = new Point(380, 14);
            this.labelAccBalance1.Location = new Point(380, 40);
            this.cbShowStaffQuotelines.Properties.Caption = "Show practitioner of the lines";
            this.cbShowStaffQuotelines.SetBounds(500, y - 76, 220, 24);
            this.layoutControl1.Controls.AddRange(new Control[] { btUpdateAddress, cbPrinted, lbQuoteStatus, labelAccBalance1, cbShowStaffQuotelines });

            this.grid1.MainView = this.view1;
            this.grid1.ContextMenuStrip = this.cmsItemsGrid;
            this.view1.GridControl = this.grid1;
            this.col_linenum = new GridColumn { FieldName = "linenum", Caption = "Line", Width = 40 };
            this.col_item_id = new GridColumn { FieldName = "item_id", Caption = "Item", ColumnEdit = this.repositoryItemGridLookUpEdit1 };
            this.col_description = new GridColumn { FieldName = "description", Caption = "Description" };
            this.col_quantity = new GridColumn { FieldName = "quantity", Caption = "Qty", ColumnEdit = this.repositoryItemSpinEdit1, Width = 60 };
            this.col_unitcost = new GridColumn { FieldName = "unitcost", Caption = "Unit Cost", ColumnEdit = this.repositoryItemCalcEdit1, Width = 80 };
            this.col_net = new GridColumn { FieldName = "net", Caption = "Net", Width = 80 };
            this.col_taxpercent = new GridColumn { FieldName = "taxpercent", Caption = "Tax %", ColumnEdit = this.repositoryItemSpinEdit2, Width = 80 };
            this.col_tax = new GridColumn { FieldName = "tax", Caption = "Tax", Width = 80 };
            this.col_total = new GridColumn { FieldName = "total", Caption = "Total", ColumnEdit = this.repositoryItemCalcEdit2, Width = 80 };
            this.col_staff_id = new GridColumn { FieldName = "staff_id", Caption = "Practitioner", ColumnEdit = this.repositoryItemLookUpEdit1, Width = 20, Visible = false };
            this.col_id = new GridColumn { FieldName = "id", Caption = "Item", Visible = false };
            this.col_quote_id = new GridColumn { FieldName = "quote_id", Visible = false };
            this.view1.Columns.AddRange(new GridColumn[] { col_linenum, col_item_id, col_description, col_quantity, col_unitcost, col_net, col_taxpercent, col_tax, col_total,
                col_staff_id, col_id, col_quote_id });
            this.view1.InitNewRow += new InitNewRowEventHandler(this.view1_InitNewRow);
            // A changed quantity (or cost) reprices its line, as UpdateAllLineRows does each line when they are read.
            this.view1.CellValueChanged += (s, e) => UpdateLineRow(this.view1.GetDataRow(e.RowHandle), false);
            this.repositoryItemGridLookUpEdit1.Closed += new ClosedEventHandler(this.col_item_id_Closed);
            this.repositoryItemGridLookUpEdit1.ValueMember = "id";
            this.repositoryItemGridLookUpEdit1.DisplayMember = "full_desc";
            this.grid1.Leave += new EventHandler(this.col_Leave);
            this.grid1.SetBounds(12, y, 760, 170);
            this.layoutControl1.Controls.Add(this.grid1);
            y += 180;

            foreach (var pair in new Tuple<string, Control>[] { Tuple.Create("Discount %", (Control)edDiscPerc), Tuple.Create("Discount", (Control)edDiscAmt),
                Tuple.Create("Net", (Control)edNetTotal), Tuple.Create("Tax", (Control)edTaxTotal), Tuple.Create("Total", (Control)edTotal) })
            {
                this.layoutControl1.Controls.Add(new Label { Text = pair.Item1, Location = new Point(560, y + 3), AutoSize = true });
                if (pair.Item2 != edDiscPerc) ((TextEdit)pair.Item2).Properties.ReadOnly = true;
                pair.Item2.SetBounds(642, y, 130, pair.Item2.Height);
                this.layoutControl1.Controls.Add(pair.Item2);
                y += 28;
            }
            this.layoutControl1.Controls.Add(new Label { Text = "Notes", Location = new Point(12, y - 137), AutoSize = true });
            this.edNotes.SetBounds(110, y - 140, 430, 120);
            this.layoutControl1.Controls.Add(this.edNotes);

            this.edQuoteNum.Properties.Buttons.Add(new EditorButton());
            this.edQuoteNum.ButtonClick += new ButtonPressedEventHandler(this.edQuoteNum_ButtonClick);
            this.edDateTime.Leave += new EventHandler(this.edDateTime_Leave);
            this.edRecipient.OnPerChanged += this.edRecipient_OnPerChanged;
            this.edPatient.OnPerChanged += this.edPatient_OnPerChanged;
            this.edClinic.OnSelectionChanged += this.edClinic_OnSelectionChanged;
            this.edStaff.OnSelectionChanged += this.edStaff_OnSelectionChanged;
            this.edDiscPerc.EditValueChanged += new EventHandler(this.edDiscPerc_EditValueChanged);
            this.btUpdateAddress.Click += new EventHandler(this.btUpdateAddress_Click);
            this.cbShowStaffQuotelines.CheckedChanged += new EventHandler(this.cbShowStaffQuotelines_CheckedChanged);
            this.lbQuoteStatus.HyperlinkClick += this.lbQuoteStatus_HyperlinkClick;
            this.miNewLine.Click += new EventHandler(this.miNewLine_Click);
            this.miDeleteLine.Click += new EventHandler(this.miDeleteLine_Click);
            this.miEnterPayment.Click += new EventHandler(this.miEnterPayment_Click);

            AddCommonAction("Raise Invoice", "Raise an invoice of the quote's lines", ZenleVo.cImageManager.ImageIndex.billInvoice, this.OnRaiseInvoice);
            AddCommonAction("Duplicate", "A new quote with this quote's values and lines", ZenleVo.cImageManager.ImageIndex.Blank, this.bbiDuplicateRecord_ItemClick);
            this.bsiSendViaEmail = new DevExpress.XtraBars.BarSubItem(ribbonControl1.Manager, "Send via email");
            this.bsiSendViaEmail.Popup += this.bsiSendViaEmail_Popup;
            this.bsiSendViaEmail.ItemClick += this.bsiSendViaEmail_ItemClick;
            this.ribbonPageGroup2.ItemLinks.Add(this.bsiSendViaEmail);

            this.ClientSize = new Size(800, 720);
            this.Controls.Add(this.layoutControl1);
            this.layoutControl1.BringToFront();
            this.Name = "frmEditorQuote";
            this.Text = "Quote";
            SetupLayoutControl(this.layoutControl1, "quote");
        }
    }
}
