namespace ClinicOffice
{
    partial class ucEmailFrame
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.cbVisibleGrid = new System.Windows.Forms.ComboBox();
            this.cbPreviewPane = new System.Windows.Forms.ComboBox();
            this.cbShowAlertSequence = new System.Windows.Forms.CheckBox();
            this.cbShowInOwnWindow = new System.Windows.Forms.CheckBox();
            this.lbPopup = new System.Windows.Forms.Label();
            this.lbRemoveFromMyEmail = new System.Windows.Forms.Label();
            this.infoSearchResults = new System.Windows.Forms.Label();
            this.minidlg = new ClinicOffice.MiniProgressDialog();
            this.colorProgressBar1 = new System.Windows.Forms.ProgressBar();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colNodeType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colStaffId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colEmailAccId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colUnread = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colImapFlags = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colFixedPosition = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colShortcutName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.pnlPreviewPane = new System.Windows.Forms.Panel();
            this.pnlPreviewHeader = new System.Windows.Forms.Panel();
            this.lblPreviewTitle = new System.Windows.Forms.Label();
            this.lblPreviewText = new System.Windows.Forms.Label();
            this.pnlPreviewMessage = new System.Windows.Forms.Panel();
            this.previewTextAndHtml = new ClinicOffice.EmailPreviewTextAndHtml();
            this.previewFooterControl1 = new ClinicOffice.EmailPreviewFooter();
            this.uvGrids = new ClinicOffice.GridViewSwitcher();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.icvEmails = new ClinicOffice.EmailIconView();
            this.ivgEmails = new ClinicOffice.EmailIconView();
            this.cmsCustomGridAndFilter = new ClinicOffice.TitledPopupMenu();
            this.cmsEmail = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsCheckAccounts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.timerLoadFolder = new System.Windows.Forms.Timer(this.components);
            this.timerSetFocus = new System.Windows.Forms.Timer(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.pnlTop.SuspendLayout();
            this.pnlPreviewPane.SuspendLayout();
            this.pnlPreviewHeader.SuspendLayout();
            this.pnlPreviewMessage.SuspendLayout();
            this.uvGrids.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.cbVisibleGrid);
            this.pnlTop.Controls.Add(this.cbPreviewPane);
            this.pnlTop.Controls.Add(this.cbShowAlertSequence);
            this.pnlTop.Controls.Add(this.cbShowInOwnWindow);
            this.pnlTop.Controls.Add(this.lbPopup);
            this.pnlTop.Controls.Add(this.lbRemoveFromMyEmail);
            this.pnlTop.Controls.Add(this.minidlg);
            this.pnlTop.Controls.Add(this.colorProgressBar1);
            this.pnlTop.Controls.Add(this.infoSearchResults);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(900, 28);
            // 
            // cbVisibleGrid
            // 
            this.cbVisibleGrid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVisibleGrid.Items.AddRange(new object[] { "Details", "Icons", "Tiles" });
            this.cbVisibleGrid.Location = new System.Drawing.Point(4, 3);
            this.cbVisibleGrid.Name = "cbVisibleGrid";
            this.cbVisibleGrid.SelectedIndex = 0;
            this.cbVisibleGrid.Size = new System.Drawing.Size(90, 21);
            this.cbVisibleGrid.SelectedIndexChanged += new System.EventHandler(this.cbVisibleGrid_SelectedIndexChanged);
            // 
            // cbPreviewPane
            // 
            this.cbPreviewPane.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPreviewPane.Items.AddRange(new object[] { "No reading pane", "Reading pane right", "Reading pane below" });
            this.cbPreviewPane.Location = new System.Drawing.Point(100, 3);
            this.cbPreviewPane.Name = "cbPreviewPane";
            this.cbPreviewPane.Size = new System.Drawing.Size(140, 21);
            // 
            // cbShowAlertSequence
            // 
            this.cbShowAlertSequence.Location = new System.Drawing.Point(250, 4);
            this.cbShowAlertSequence.Name = "cbShowAlertSequence";
            this.cbShowAlertSequence.Size = new System.Drawing.Size(90, 20);
            this.cbShowAlertSequence.Text = "Alerts";
            // 
            // cbShowInOwnWindow
            // 
            this.cbShowInOwnWindow.Location = new System.Drawing.Point(345, 4);
            this.cbShowInOwnWindow.Name = "cbShowInOwnWindow";
            this.cbShowInOwnWindow.Size = new System.Drawing.Size(130, 20);
            this.cbShowInOwnWindow.Text = "Show in own window";
            // 
            // lbPopup
            // 
            this.lbPopup.Location = new System.Drawing.Point(480, 6);
            this.lbPopup.Name = "lbPopup";
            this.lbPopup.Size = new System.Drawing.Size(60, 16);
            this.lbPopup.Text = "Pop out";
            // 
            // lbRemoveFromMyEmail
            // 
            this.lbRemoveFromMyEmail.Location = new System.Drawing.Point(545, 6);
            this.lbRemoveFromMyEmail.Name = "lbRemoveFromMyEmail";
            this.lbRemoveFromMyEmail.Size = new System.Drawing.Size(140, 16);
            // 
            // minidlg
            // 
            this.minidlg.Location = new System.Drawing.Point(250, 6);
            this.minidlg.Name = "minidlg";
            this.minidlg.Size = new System.Drawing.Size(200, 16);
            this.minidlg.Visible = false;
            // 
            // colorProgressBar1
            // 
            this.colorProgressBar1.Location = new System.Drawing.Point(690, 6);
            this.colorProgressBar1.Name = "colorProgressBar1";
            this.colorProgressBar1.Size = new System.Drawing.Size(100, 14);
            // 
            // infoSearchResults
            // 
            this.infoSearchResults.Location = new System.Drawing.Point(795, 6);
            this.infoSearchResults.Name = "infoSearchResults";
            this.infoSearchResults.Size = new System.Drawing.Size(300, 16);
            this.infoSearchResults.Visible = false;
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName, this.colId, this.colNodeType, this.colStaffId, this.colEmailAccId, this.colUnread, this.colImapFlags, this.colFixedPosition, this.colShortcutName});
            this.treeList1.AllowDrop = true;
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeList1.HideSelection = false;
            this.treeList1.Name = "treeList1";
            this.treeList1.Size = new System.Drawing.Size(220, 500);
            this.treeList1.ToolTipController = this.toolTipController1;
            this.treeList1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseDown);
            this.treeList1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeList1_DragDrop);
            this.treeList1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeList1_DragOver);
            this.treeList1.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.treeList1_BeforeFocusNode);
            this.treeList1.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.treeList1_BeforeDragNode);
            this.treeList1.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeList1_AfterExpandOrCollapse);
            this.treeList1.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList1_AfterExpandOrCollapse);
            // 
            // tree columns: the name and unread count show; the rest are the node's data
            // 
            this.colName.Caption = "Folder";
            this.colName.FieldName = "name";
            this.colName.Name = "colName";
            this.colId.FieldName = "id";
            this.colId.Name = "colId";
            this.colId.Visible = false;
            this.colNodeType.FieldName = "node_type";
            this.colNodeType.Name = "colNodeType";
            this.colNodeType.Visible = false;
            this.colStaffId.FieldName = "staff_id";
            this.colStaffId.Name = "colStaffId";
            this.colStaffId.Visible = false;
            this.colEmailAccId.FieldName = "emailacc_id";
            this.colEmailAccId.Name = "colEmailAccId";
            this.colEmailAccId.Visible = false;
            this.colUnread.Caption = "Unread";
            this.colUnread.FieldName = "unread";
            this.colUnread.Name = "colUnread";
            this.colImapFlags.FieldName = "imap_flags";
            this.colImapFlags.Name = "colImapFlags";
            this.colImapFlags.Visible = false;
            this.colFixedPosition.FieldName = "fixed_position";
            this.colFixedPosition.Name = "colFixedPosition";
            this.colFixedPosition.Visible = false;
            this.colShortcutName.FieldName = "shortcut_name";
            this.colShortcutName.Name = "colShortcutName";
            this.colShortcutName.Visible = false;
            // 
            // pnlPreviewPane
            // 
            this.pnlPreviewPane.Controls.Add(this.pnlPreviewMessage);
            this.pnlPreviewPane.Controls.Add(this.pnlPreviewHeader);
            this.pnlPreviewPane.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPreviewPane.Name = "pnlPreviewPane";
            this.pnlPreviewPane.Size = new System.Drawing.Size(380, 500);
            // 
            // pnlPreviewHeader
            // 
            this.pnlPreviewHeader.Controls.Add(this.lblPreviewText);
            this.pnlPreviewHeader.Controls.Add(this.lblPreviewTitle);
            this.pnlPreviewHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPreviewHeader.Name = "pnlPreviewHeader";
            this.pnlPreviewHeader.Size = new System.Drawing.Size(380, 40);
            this.lblPreviewTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPreviewTitle.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
            this.lblPreviewTitle.Name = "lblPreviewTitle";
            this.lblPreviewTitle.Size = new System.Drawing.Size(380, 18);
            this.lblPreviewText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPreviewText.Name = "lblPreviewText";
            // 
            // pnlPreviewMessage
            // 
            this.pnlPreviewMessage.Controls.Add(this.previewTextAndHtml);
            this.pnlPreviewMessage.Controls.Add(this.previewFooterControl1);
            this.pnlPreviewMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPreviewMessage.Name = "pnlPreviewMessage";
            this.previewTextAndHtml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewTextAndHtml.Name = "previewTextAndHtml";
            this.previewFooterControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.previewFooterControl1.Name = "previewFooterControl1";
            this.previewFooterControl1.Size = new System.Drawing.Size(380, 24);
            // 
            // uvGrids: the list as a grid, as icons, as tiles
            // 
            this.uvGrids.Controls.Add(this.gridControl1);
            this.uvGrids.Controls.Add(this.icvEmails);
            this.uvGrids.Controls.Add(this.ivgEmails);
            this.uvGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uvGrids.Name = "uvGrids";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ToolTipController = this.toolTipController1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            this.gridControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseUp);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            // 
            // icvEmails, ivgEmails
            // 
            this.icvEmails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icvEmails.Name = "icvEmails";
            this.icvEmails.View = System.Windows.Forms.View.LargeIcon;
            this.ivgEmails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ivgEmails.Name = "ivgEmails";
            this.ivgEmails.View = System.Windows.Forms.View.Tile;
            // 
            // timers
            // 
            this.timerLoadFolder.Tick += new System.EventHandler(this.timerLoadFolder_Tick);
            this.timerSetFocus.Tick += new System.EventHandler(this.timerSetFocus_Tick);
            // 
            // ucEmailFrame
            // 
            this.Controls.Add(this.uvGrids);
            this.Controls.Add(this.pnlPreviewPane);
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.pnlTop);
            this.Name = "ucEmailFrame";
            this.Size = new System.Drawing.Size(900, 528);
            this.pnlTop.ResumeLayout(false);
            this.pnlPreviewHeader.ResumeLayout(false);
            this.pnlPreviewMessage.ResumeLayout(false);
            this.pnlPreviewPane.ResumeLayout(false);
            this.uvGrids.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.ComboBox cbVisibleGrid;
        private System.Windows.Forms.ComboBox cbPreviewPane;
        private System.Windows.Forms.CheckBox cbShowAlertSequence;
        private System.Windows.Forms.CheckBox cbShowInOwnWindow;
        private System.Windows.Forms.Label lbPopup;
        private System.Windows.Forms.Label lbRemoveFromMyEmail;
        private System.Windows.Forms.Label infoSearchResults;
        private ClinicOffice.MiniProgressDialog minidlg;
        private System.Windows.Forms.ProgressBar colorProgressBar1;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colNodeType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colStaffId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colEmailAccId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colUnread;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colImapFlags;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colFixedPosition;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colShortcutName;
        private System.Windows.Forms.Panel pnlPreviewPane;
        private System.Windows.Forms.Panel pnlPreviewHeader;
        private System.Windows.Forms.Label lblPreviewTitle;
        private System.Windows.Forms.Label lblPreviewText;
        private System.Windows.Forms.Panel pnlPreviewMessage;
        private ClinicOffice.EmailPreviewTextAndHtml previewTextAndHtml;
        private ClinicOffice.EmailPreviewFooter previewFooterControl1;
        private ClinicOffice.GridViewSwitcher uvGrids;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private ClinicOffice.EmailIconView icvEmails;
        private ClinicOffice.EmailIconView ivgEmails;
        private ClinicOffice.TitledPopupMenu cmsCustomGridAndFilter;
        private System.Windows.Forms.ContextMenuStrip cmsEmail;
        private System.Windows.Forms.ContextMenuStrip cmsCheckAccounts;
        private System.Windows.Forms.Timer timerLoadFolder;
        private System.Windows.Forms.Timer timerSetFocus;
        private DevExpress.Utils.ToolTipController toolTipController1;
    }
}
