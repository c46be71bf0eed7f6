namespace ClinicOffice
{
    partial class ucCharges
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btAddCharge;
        private System.Windows.Forms.ContextMenuStrip cmsGrid;
        private System.Windows.Forms.ToolStripMenuItem miEdit;
        private System.Windows.Forms.ToolStripMenuItem miNew;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miShowNotes;
        public DraraTix.CaptionBar captionBar1;
        private DevExpress.XtraEditors.SimpleButton btRaiseInvoices;
        protected DevExpress.XtraEditors.SimpleButton btRefresh;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn col_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_invto_per_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_patient_per_id;
        private DevExpress.XtraGrid.Columns.GridColumn col_datetime;
        private DevExpress.XtraGrid.Columns.GridColumn col_account;
        private DevExpress.XtraGrid.Columns.GridColumn col_patient;
        private DevExpress.XtraGrid.Columns.GridColumn col_qty;
        private DevExpress.XtraGrid.Columns.GridColumn col_itemcode;
        private DevExpress.XtraGrid.Columns.GridColumn col_description;
        private DevExpress.XtraGrid.Columns.GridColumn col_unitcost;
        private DevExpress.XtraGrid.Columns.GridColumn col_net;
        private DevExpress.XtraGrid.Columns.GridColumn col_taxpercent;
        private DevExpress.XtraGrid.Columns.GridColumn col_tax;
        private DevExpress.XtraGrid.Columns.GridColumn col_total;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private System.Windows.Forms.Panel pnlAccount;
        private MyPerLookupEdit edAccount;
        private DevExpress.XtraEditors.LabelControl label10;
        private DevExpress.XtraEditors.CheckEdit cbShowInvoiced;
        private DraraTix.InfoPanel infoPanel1;
        private DraraTix.HyperlinkLabel lbShowAll;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btAddCharge = new DevExpress.XtraEditors.SimpleButton();
            this.cmsGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miShowNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.btRaiseInvoices = new DevExpress.XtraEditors.SimpleButton();
            this.btRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_invto_per_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_patient_per_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_datetime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_account = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_patient = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_qty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_itemcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_unitcost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_net = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_taxpercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_tax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_total = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.pnlAccount = new System.Windows.Forms.Panel();
            this.edAccount = new MyPerLookupEdit();
            this.label10 = new DevExpress.XtraEditors.LabelControl();
            this.cbShowInvoiced = new DevExpress.XtraEditors.CheckEdit();
            this.infoPanel1 = new DraraTix.InfoPanel();
            this.lbShowAll = new DraraTix.HyperlinkLabel();
            this.cmsGrid.SuspendLayout();
            this.pnlAccount.SuspendLayout();
            this.infoPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsGrid
            // 
            this.cmsGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.miEdit,
                this.miNew,
                this.miDelete,
                this.toolStripMenuItem1,
                this.miShowNotes});
            this.cmsGrid.Name = "cmsGrid";
            this.cmsGrid.Opening += new System.ComponentModel.CancelEventHandler(this.cmsGrid_Opening);
            // 
            // miEdit
            // 
            this.miEdit.Name = "miEdit";
            this.miEdit.Text = "Edit";
            this.miEdit.Click += new System.EventHandler(this.miEdit_Click);
            // 
            // miNew
            // 
            this.miNew.Name = "miNew";
            this.miNew.Text = "New";
            this.miNew.Click += new System.EventHandler(this.btAddCharge_Click);
            // 
            // miDelete
            // 
            this.miDelete.Name = "miDelete";
            this.miDelete.Text = "Delete";
            this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // miShowNotes
            // 
            this.miShowNotes.Name = "miShowNotes";
            this.miShowNotes.Text = "Show Notes";
            this.miShowNotes.Click += new System.EventHandler(this.miShowNotes_Click);
            // 
            // captionBar1
            // 
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Text = "Charges";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(6, 8);
            this.label10.Name = "label10";
            this.label10.Text = "Account";
            // 
            // edAccount
            // 
            this.edAccount.Location = new System.Drawing.Point(60, 5);
            this.edAccount.Name = "edAccount";
            this.edAccount.Size = new System.Drawing.Size(250, 20);
            // 
            // cbShowInvoiced
            // 
            this.cbShowInvoiced.Location = new System.Drawing.Point(320, 5);
            this.cbShowInvoiced.Name = "cbShowInvoiced";
            this.cbShowInvoiced.Properties.Caption = "Show invoiced";
            // 
            // pnlAccount
            // 
            this.pnlAccount.Controls.Add(this.label10);
            this.pnlAccount.Controls.Add(this.edAccount);
            this.pnlAccount.Controls.Add(this.cbShowInvoiced);
            this.pnlAccount.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAccount.Name = "pnlAccount";
            this.pnlAccount.Size = new System.Drawing.Size(600, 30);
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.col_id,
                this.col_invto_per_id,
                this.col_patient_per_id,
                this.col_datetime,
                this.col_account,
                this.col_patient,
                this.col_qty,
                this.col_itemcode,
                this.col_description,
                this.col_unitcost,
                this.col_net,
                this.col_taxpercent,
                this.col_tax,
                this.col_total});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // col_id
            // 
            this.col_id.Name = "col_id";
            // 
            // col_invto_per_id
            // 
            this.col_invto_per_id.FieldName = cDBSurgCharges.DBInvTo_Per_id;
            this.col_invto_per_id.Name = "col_invto_per_id";
            // 
            // col_patient_per_id
            // 
            this.col_patient_per_id.Name = "col_patient_per_id";
            // 
            // col_datetime
            // 
            this.col_datetime.FieldName = "datetime";
            this.col_datetime.Caption = "Date";
            this.col_datetime.Name = "col_datetime";
            this.col_datetime.Visible = true;
            this.col_datetime.VisibleIndex = 0;
            // 
            // col_account
            // 
            this.col_account.FieldName = "account";
            this.col_account.Caption = "Account";
            this.col_account.Name = "col_account";
            this.col_account.Visible = true;
            this.col_account.VisibleIndex = 1;
            // 
            // col_patient
            // 
            this.col_patient.FieldName = "patient";
            this.col_patient.Caption = "Patient";
            this.col_patient.Name = "col_patient";
            this.col_patient.Visible = true;
            this.col_patient.VisibleIndex = 2;
            // 
            // col_qty
            // 
            this.col_qty.FieldName = "qty";
            this.col_qty.Caption = "Qty";
            this.col_qty.ColumnEdit = this.repositoryItemSpinEdit1;
            this.col_qty.Name = "col_qty";
            this.col_qty.Visible = true;
            this.col_qty.VisibleIndex = 3;
            // 
            // col_itemcode
            // 
            this.col_itemcode.FieldName = "itemcode";
            this.col_itemcode.Caption = "Item Code";
            this.col_itemcode.Name = "col_itemcode";
            this.col_itemcode.Visible = true;
            this.col_itemcode.VisibleIndex = 4;
            // 
            // col_description
            // 
            this.col_description.Caption = "Description";
            this.col_description.FieldName = cDBSurgCharges.DBDescription;
            this.col_description.Name = "col_description";
            this.col_description.Visible = true;
            this.col_description.VisibleIndex = 5;
            // 
            // col_unitcost
            // 
            this.col_unitcost.Caption = "Unit Cost";
            this.col_unitcost.FieldName = cDBSurgCharges.DBUnitCost;
            this.col_unitcost.Name = "col_unitcost";
            this.col_unitcost.Visible = true;
            this.col_unitcost.VisibleIndex = 6;
            // 
            // col_net
            // 
            this.col_net.FieldName = "net";
            this.col_net.Caption = "Net";
            this.col_net.Name = "col_net";
            this.col_net.Visible = true;
            this.col_net.VisibleIndex = 7;
            // 
            // col_taxpercent
            // 
            this.col_taxpercent.FieldName = "taxpercent";
            this.col_taxpercent.Caption = "Tax %";
            this.col_taxpercent.Name = "col_taxpercent";
            this.col_taxpercent.Visible = true;
            this.col_taxpercent.VisibleIndex = 8;
            // 
            // col_tax
            // 
            this.col_tax.FieldName = "tax";
            this.col_tax.Caption = "Tax";
            this.col_tax.Name = "col_tax";
            this.col_tax.Visible = true;
            this.col_tax.VisibleIndex = 9;
            // 
            // col_total
            // 
            this.col_total.Caption = "Total";
            this.col_total.FieldName = cDBSurgCharges.DBTotal;
            this.col_total.Name = "col_total";
            this.col_total.Visible = true;
            this.col_total.VisibleIndex = 10;
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.repositoryItemSpinEdit1});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.gridView1});
            // 
            // btAddCharge
            // 
            this.btAddCharge.Location = new System.Drawing.Point(6, 6);
            this.btAddCharge.Name = "btAddCharge";
            this.btAddCharge.Size = new System.Drawing.Size(90, 23);
            this.btAddCharge.Text = "Add Charge";
            this.btAddCharge.Click += new System.EventHandler(this.btAddCharge_Click);
            // 
            // btRaiseInvoices
            // 
            this.btRaiseInvoices.Location = new System.Drawing.Point(102, 6);
            this.btRaiseInvoices.Name = "btRaiseInvoices";
            this.btRaiseInvoices.Size = new System.Drawing.Size(90, 23);
            this.btRaiseInvoices.Text = "Raise Invoices";
            this.btRaiseInvoices.Click += new System.EventHandler(this.btRaiseInvoices_Click);
            // 
            // btRefresh
            // 
            this.btRefresh.Location = new System.Drawing.Point(198, 6);
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(90, 23);
            this.btRefresh.Text = "Refresh";
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // lbShowAll
            // 
            this.lbShowAll.Location = new System.Drawing.Point(300, 10);
            this.lbShowAll.Name = "lbShowAll";
            this.lbShowAll.Text = "Show all charges";
            this.lbShowAll.Click += new System.EventHandler(this.lbShowAll_Click);
            // 
            // infoPanel1
            // 
            this.infoPanel1.Controls.Add(this.btAddCharge);
            this.infoPanel1.Controls.Add(this.btRaiseInvoices);
            this.infoPanel1.Controls.Add(this.btRefresh);
            this.infoPanel1.Controls.Add(this.lbShowAll);
            this.infoPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.infoPanel1.Name = "infoPanel1";
            this.infoPanel1.Size = new System.Drawing.Size(600, 35);
            // 
            // ucCharges
            // 
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.infoPanel1);
            this.Controls.Add(this.pnlAccount);
            this.Controls.Add(this.captionBar1);
            this.Name = "ucCharges";
            this.Size = new System.Drawing.Size(600, 400);
            this.cmsGrid.ResumeLayout(false);
            this.pnlAccount.ResumeLayout(false);
            this.pnlAccount.PerformLayout();
            this.infoPanel1.ResumeLayout(false);
            this.infoPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
