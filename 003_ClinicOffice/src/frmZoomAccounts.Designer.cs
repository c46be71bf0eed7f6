namespace ClinicOffice
{
	/// <summary>
	/// The designer half of frmZoomAccounts: its controls and event wiring.
	/// </summary>
	partial class frmZoomAccounts
	{
		private DevExpress.XtraTreeList.Columns.TreeListColumn col_type;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.captionBar1 = new DraraTix.CaptionBar();
			this.HelpPanel1 = new DraraTix.HelpPanel();
			this.treeList1 = new DevExpress.XtraTreeList.TreeList();
			this.col_zoomacc_id = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "col_zoomacc_id", FieldName = "zoomacc_id", Caption = "ID", Visible = false };
			this.col_name = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "col_name", FieldName = "name", Caption = "Name" };
			this.col_email = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "col_email", FieldName = "email", Caption = "E-mail" };
			this.col_staff_id = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "col_staff_id", FieldName = "staff_id", Caption = "Staff", Visible = false };
			this.col_zoomuser_id = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "col_zoomuser_id", FieldName = "zoomuser_id", Caption = "Zoom User", Visible = false };
			this.col_type = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "col_type", FieldName = "type", Caption = "Type" };
			this.col_status = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "col_status", FieldName = "status", Caption = "Status" };
			this.col_msg = new DevExpress.XtraTreeList.Columns.TreeListColumn { Name = "col_msg", FieldName = "msg", Caption = "Message" };
			this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit { ValueMember = "staff_id", DisplayMember = "name" };
			this.repositoryItemHypertextLabel1 = new DevExpress.XtraEditors.Repository.RepositoryItemHypertextLabel();
			this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
			this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.btAddAccount = new DevExpress.XtraEditors.SimpleButton();
			this.btRemoveAccount = new DevExpress.XtraEditors.SimpleButton();
			this.btRefreshAccount = new DevExpress.XtraEditors.SimpleButton();
			this.btClose = new DevExpress.XtraEditors.SimpleButton();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// captionBar1
			// 
			this.captionBar1.Caption = "Zoom Accounts";
			this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.captionBar1.Name = "captionBar1";
			this.captionBar1.Height = 40;
			// 
			// HelpPanel1
			// 
			this.HelpPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.HelpPanel1.Name = "HelpPanel1";
			this.HelpPanel1.TextMain = "Add an account and link it to a staff member; Refresh reads the account's users from Zoom.";
			// 
			// col_staff_id
			// 
			this.col_staff_id.ColumnEdit = this.repositoryItemLookUpEdit1;
			// 
			// treeList1
			// 
			this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.col_zoomacc_id, this.col_name, this.col_email, this.col_staff_id, this.col_zoomuser_id, this.col_type, this.col_status, this.col_msg });
			this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeList1.HideSelection = false;
			this.treeList1.Name = "treeList1";
			this.treeList1.ToolTipController = this.toolTipController1;
			this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
			this.treeList1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
			this.treeList1.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeList1_CellValueChanging);
			this.treeList1.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeList1_CellValueChanged);
			this.repositoryItemLookUpEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEdit1_EditValueChanged);
			this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
			// 
			// panel2: the buttons
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] { this.btAddAccount, this.btRemoveAccount, this.btRefreshAccount, this.btClose });
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Size = new System.Drawing.Size(624, 40);
			this.panel2.Name = "panel2";
			this.btAddAccount.Text = "&Add Account";
			this.btAddAccount.Name = "btAddAccount";
			this.btAddAccount.SetBounds(8, 8, 100, 25);
			this.btAddAccount.Click += new System.EventHandler(this.btAddAccount_Click);
			this.btRemoveAccount.Text = "Remo&ve Account";
			this.btRemoveAccount.Name = "btRemoveAccount";
			this.btRemoveAccount.Enabled = false;
			this.btRemoveAccount.SetBounds(114, 8, 110, 25);
			this.btRemoveAccount.Click += new System.EventHandler(this.btRemoveAccount_Click);
			this.btRefreshAccount.Text = "&Refresh";
			this.btRefreshAccount.Name = "btRefreshAccount";
			this.btRefreshAccount.Enabled = false;
			this.btRefreshAccount.SetBounds(230, 8, 80, 25);
			this.btRefreshAccount.Click += new System.EventHandler(this.btRefreshAccount_Click);
			this.btClose.Text = "&Close";
			this.btClose.Name = "btClose";
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btClose.SetBounds(536, 8, 80, 25);
			// 
			// frmZoomAccounts
			// 
			this.CancelButton = this.btClose;
			this.ClientSize = new System.Drawing.Size(624, 441);
			this.Controls.Add(this.treeList1);
			this.Controls.Add(this.HelpPanel1);
			this.Controls.Add(this.captionBar1);
			this.Controls.Add(this.panel2);
			this.Name = "frmZoomAccounts";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zoom Accounts";
			this.Shown += new System.EventHandler(this.frmZoomAccounts_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmZoomAccounts_FormClosing);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
