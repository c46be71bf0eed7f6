using System;
using System.Drawing;
using System.Windows.Forms;
using ClinicOffice;
using COLib;
using DevExpress.XtraEditors.Controls;

namespace ObvaNex
{
    // The payment editor's controls: the payer, clinic, date, method, amount, reference and
    // receipt number down the left, whether the payment is allocated, and the grid of the payer's
    // invoices with what this payment gives each (tick "done", or type the amount in "value").
    public partial class frmEditorPayment
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.edPayer = new MyPerLookupEdit();
            this.edClinic = new MyGridLookupEdit();
            this.edDateTime = new DevExpress.XtraEditors.DateEdit();
            this.edPayMethod = new MyGridLookupEdit();
            this.edAmount = new DevExpress.XtraEditors.CalcEdit();
            this.edReference = new DevExpress.XtraEditors.TextEdit();
            this.edPayNum = new DevExpress.XtraEditors.ButtonEdit();
            this.rgAllocation = new DevExpress.XtraEditors.RadioGroup();
            this.lbAllocStatus = new System.Windows.Forms.Label();
            this.grid1 = new DevExpress.XtraGrid.GridControl();
            this.view1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemCalcEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cmsRefunds = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miRefund = new System.Windows.Forms.ToolStripMenuItem();
            this.miDiv2 = new System.Windows.Forms.ToolStripSeparator();

            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Name = "layoutControl1";
            int y = 12;
            foreach (var pair in new Tuple<string, Control>[] {
                Tuple.Create("Received From", (Control)edPayer), Tuple.Create("Clinic", (Control)edClinic),
                Tuple.Create("Date", (Control)edDateTime), Tuple.Create("Method", (Control)edPayMethod),
                Tuple.Create("Amount", (Control)edAmount), Tuple.Create("Reference", (Control)edReference),
                Tuple.Create("Receipt No.", (Control)edPayNum) })
            {
                this.layoutControl1.Controls.Add(new Label { Text = pair.Item1, Location = new Point(12, y + 3), AutoSize = true });
                pair.Item2.Location = new Point(110, y);
                pair.Item2.Width = 260;
                pair.Item2.Name = "ed" + pair.Item1.Replace(" ", "").Replace(".", "");
                this.layoutControl1.Controls.Add(pair.Item2);
                y += 30;
            }
            this.edClinic.Properties.DisplayMember = "name";
            this.edClinic.Properties.ValueMember = "id";
            this.edPayMethod.Properties.DisplayMember = "name";
            this.edPayMethod.Properties.ValueMember = "method_id";
            this.edDateTime.Format = DateTimePickerFormat.Custom;
            this.edDateTime.CustomFormat = "dd/MM/yyyy HH:mm";
            this.edPayNum.Properties.Buttons.Add(new EditorButton());
            this.edPayer.OnPerChanged += edPayer_OnPerChanged;
            this.edAmount.EditValueChanged += edAmount_EditValueChanged;
            this.edPayNum.ButtonClick += edPayNum_ButtonClick;

            this.rgAllocation.Properties.Items.Add(new RadioGroupItem(0, "Not allocated"));
            this.rgAllocation.Properties.Items.Add(new RadioGroupItem(1, "Allocate to invoices"));
            this.rgAllocation.Location = new Point(390, 12);
            this.rgAllocation.Size = new Size(200, 50);
            this.rgAllocation.SelectedIndexChanged += rgAllocation_SelectedIndexChanged;
            this.layoutControl1.Controls.Add(this.rgAllocation);

            this.lbAllocStatus.Location = new Point(390, 72);
            this.lbAllocStatus.AutoSize = true;
            this.lbAllocStatus.Cursor = Cursors.Hand;
            this.lbAllocStatus.Click += lbAllocStatus_Click;
            this.layoutControl1.Controls.Add(this.lbAllocStatus);

            this.grid1.MainView = this.view1;
            this.view1.GridControl = this.grid1;
            this.grid1.Location = new Point(12, y + 10);
            this.grid1.Size = new Size(760, 260);
            this.grid1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.grid1.ContextMenuStrip = this.cmsRefunds;
            this.grid1.DoubleClick += view1_DoubleClick;
            this.grid1.DataBindingComplete += (s, e) => ShowGridColumns();
            this.layoutControlItem9.Control = this.grid1;
            this.layoutControl1.Controls.Add(this.grid1);
            // The grid's editors: ticking "done" or typing an amount in "value".
            this.view1.CellValueChanged += (s, e) =>
            {
                if (e.Column == null) return;
                if (e.Column.FieldName == "done") repositoryItemCheckEdit1.RaiseCheckStateChanged(e.Value);
                else if (e.Column.FieldName == cPaymentAlloc._value) repositoryItemCalcEdit1_EditValueChanged(s, e);
            };
            this.repositoryItemCheckEdit1.CheckStateChanged += repositoryItemCheckEdit1_CheckStateChanged;

            this.miRefund.Text = "Refund";
            this.miRefund.Click += OnRefundClicked;
            this.cmsRefunds.Items.AddRange(new ToolStripItem[] { this.miRefund, this.miDiv2 });
            this.cmsRefunds.Opening += cmsRefunds_Opening;

            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.layoutControl1);
            this.layoutControl1.BringToFront();
            this.Name = "frmEditorPayment";
            this.Text = "Payment";

            SetupLayoutControl(this.layoutControl1, CO_DB.cPay.TABLE_NAME);
            this.edClinic.Properties.DataSource = CO_DB.SQL.Table("SELECT id, name FROM clinic ORDER BY name");
            this.edPayMethod.Properties.DataSource = CO_DB.SQL.Table("SELECT DISTINCT method_id, name FROM clinicmethod WHERE use_for_payment <> 0 ORDER BY name");
        }

        /// <summary>The grid's columns as the designer has them (date, invoice, total, outstanding, paid, allocated); the row's keys stay hidden.</summary>
        private void ShowGridColumns()
        {
            string[][] shown = { new[] { "date", "Date" }, new[] { "number", "Invoice No." }, new[] { "total", "Total" }, new[] { "outstanding", "Outstanding" },
                new[] { "done", "Paid" }, new[] { cPaymentAlloc._value, "Allocated" }, new[] { cPaymentAlloc._date_time, "Allocation Date" } };
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in view1.Columns)
            {
                int i = Array.FindIndex(shown, c => c[0] == col.FieldName);
                col.Visible = i >= 0;
                if (i >= 0) col.Caption = shown[i][1];
            }
        }
    }
}
