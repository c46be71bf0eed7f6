namespace ClinicOffice
{
    partial class frmHealthcodeSetup
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private System.Windows.Forms.Panel pnlModule;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.PictureBox imgHC;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.LabelControl label10;
        private DevExpress.XtraEditors.TextEdit edPassword;
        private DevExpress.XtraEditors.TextEdit edSiteID;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.TextEdit edUsername;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.SimpleButton btTest;
        private DraraTix.HelpPanel helpPanel1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DraraTix.HyperlinkLabel linkLabel1;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DraraTix.HelpPanel helpPanel2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ContextMenuStrip cmsItems;
        private System.Windows.Forms.ToolStripMenuItem miGroupByCategory;
        private DevExpress.XtraEditors.SimpleButton btImportCodes;
        private DevExpress.XtraEditors.SimpleButton btExportCodes;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl lbInsurers;
        private DevExpress.XtraEditors.LabelControl label11;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;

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
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.pnlModule = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.imgHC = new System.Windows.Forms.PictureBox();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.label10 = new DevExpress.XtraEditors.LabelControl();
            this.edPassword = new DevExpress.XtraEditors.TextEdit();
            this.edSiteID = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.edUsername = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.btTest = new DevExpress.XtraEditors.SimpleButton();
            this.helpPanel1 = new DraraTix.HelpPanel();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.linkLabel1 = new DraraTix.HyperlinkLabel();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.helpPanel2 = new DraraTix.HelpPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmsItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miGroupByCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.btImportCodes = new DevExpress.XtraEditors.SimpleButton();
            this.btExportCodes = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.lbInsurers = new DevExpress.XtraEditors.LabelControl();
            this.label11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgHC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            this.pnlModule.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.cmsItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.xtraTabPage1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.pnlModule);
            this.xtraTabPage1.Controls.Add(this.helpPanel1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Text = "Connection";
            // 
            // helpPanel1
            // 
            this.helpPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.helpPanel1.Name = "helpPanel1";
            this.helpPanel1.Size = new System.Drawing.Size(600, 60);
            // 
            // pnlModule
            // 
            this.pnlModule.Controls.Add(this.panel5);
            this.pnlModule.Controls.Add(this.label3);
            this.pnlModule.Controls.Add(this.label5);
            this.pnlModule.Controls.Add(this.edUsername);
            this.pnlModule.Controls.Add(this.label6);
            this.pnlModule.Controls.Add(this.edPassword);
            this.pnlModule.Controls.Add(this.label7);
            this.pnlModule.Controls.Add(this.edSiteID);
            this.pnlModule.Controls.Add(this.btTest);
            this.pnlModule.Controls.Add(this.label10);
            this.pnlModule.Controls.Add(this.labelControl1);
            this.pnlModule.Controls.Add(this.label1);
            this.pnlModule.Controls.Add(this.label2);
            this.pnlModule.Controls.Add(this.label8);
            this.pnlModule.Controls.Add(this.lbInsurers);
            this.pnlModule.Controls.Add(this.label11);
            this.pnlModule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlModule.Name = "pnlModule";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.imgHC);
            this.panel5.Location = new System.Drawing.Point(440, 12);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(140, 60);
            // 
            // imgHC
            // 
            this.imgHC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgHC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgHC.Name = "imgHC";
            this.imgHC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgHC.Click += new System.EventHandler(this.imgHC_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 12);
            this.label3.Name = "label3";
            this.label3.Text = "Healthcode Connection";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 43);
            this.label5.Name = "label5";
            this.label5.Text = "Username:";
            // 
            // edUsername
            // 
            this.edUsername.Location = new System.Drawing.Point(110, 40);
            this.edUsername.Name = "edUsername";
            this.edUsername.Size = new System.Drawing.Size(200, 20);
            this.edUsername.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 69);
            this.label6.Name = "label6";
            this.label6.Text = "Password:";
            // 
            // edPassword
            // 
            this.edPassword.Location = new System.Drawing.Point(110, 66);
            this.edPassword.Name = "edPassword";
            this.edPassword.Properties.UseSystemPasswordChar = true;
            this.edPassword.Size = new System.Drawing.Size(200, 20);
            this.edPassword.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 95);
            this.label7.Name = "label7";
            this.label7.Text = "Site ID:";
            // 
            // edSiteID
            // 
            this.edSiteID.Location = new System.Drawing.Point(110, 92);
            this.edSiteID.Name = "edSiteID";
            this.edSiteID.Size = new System.Drawing.Size(200, 20);
            this.edSiteID.EditValueChanged += new System.EventHandler(this.ed_EditValueChanged);
            // 
            // btTest
            // 
            this.btTest.Location = new System.Drawing.Point(110, 120);
            this.btTest.Name = "btTest";
            this.btTest.Size = new System.Drawing.Size(120, 23);
            this.btTest.Text = "Test Connection";
            this.btTest.Click += new System.EventHandler(this.btTest_Click);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(16, 160);
            this.label10.Name = "label10";
            this.label10.Text = "Need an account?";
            // 
            // labelControl1
            // 
            this.labelControl1.AllowHtmlString = true;
            this.labelControl1.Location = new System.Drawing.Point(110, 160);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "<href=http://www.healthcode.co.uk>www.healthcode.co.uk</href>";
            this.labelControl1.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.labelControl1_HyperlinkClick);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 190);
            this.label1.Name = "label1";
            this.label1.Text = "Your SiteID is issued by the healthcode helpdesk.";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 210);
            this.label2.Name = "label2";
            this.label2.Text = "Providers are listed on the Provider tab.";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 230);
            this.label8.Name = "label8";
            this.label8.Text = "Service codes are mapped on the Service Codes tab.";
            // 
            // lbInsurers
            // 
            this.lbInsurers.AllowHtmlString = true;
            this.lbInsurers.Location = new System.Drawing.Point(16, 250);
            this.lbInsurers.Name = "lbInsurers";
            this.lbInsurers.Text = "<href=insurers>Insurers</href>";
            this.lbInsurers.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.lbInsurers_HyperlinkClick);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(16, 270);
            this.label11.Name = "label11";
            this.label11.Text = "";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.gridControl1);
            this.xtraTabPage2.Controls.Add(this.panel2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Text = "Provider";
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(600, 8);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.gridControl2);
            this.xtraTabPage3.Controls.Add(this.panel3);
            this.xtraTabPage3.Controls.Add(this.helpPanel2);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Text = "Service Code Mappings";
            // 
            // helpPanel2
            // 
            this.helpPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.helpPanel2.Name = "helpPanel2";
            this.helpPanel2.Size = new System.Drawing.Size(600, 60);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.labelControl2);
            this.panel3.Controls.Add(this.linkLabel1);
            this.panel3.Controls.Add(this.labelControl3);
            this.panel3.Controls.Add(this.btImportCodes);
            this.panel3.Controls.Add(this.btExportCodes);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(600, 36);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(8, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "See the";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(50, 10);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(130, 16);
            this.linkLabel1.Text = "healthcode service codes";
            this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(184, 10);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "for the available codes.";
            // 
            // btImportCodes
            // 
            this.btImportCodes.Location = new System.Drawing.Point(400, 6);
            this.btImportCodes.Name = "btImportCodes";
            this.btImportCodes.Size = new System.Drawing.Size(90, 23);
            this.btImportCodes.Text = "Import...";
            this.btImportCodes.Click += new System.EventHandler(this.btImportCodes_Click);
            // 
            // btExportCodes
            // 
            this.btExportCodes.Location = new System.Drawing.Point(496, 6);
            this.btExportCodes.Name = "btExportCodes";
            this.btExportCodes.Size = new System.Drawing.Size(90, 23);
            this.btExportCodes.Text = "Export...";
            this.btExportCodes.Click += new System.EventHandler(this.btExportCodes_Click);
            // 
            // gridControl2
            // 
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.ToolTipController = this.toolTipController1;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridView_CustomDrawGroupRow);
            this.gridView2.GroupRowCollapsing += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridView_GroupRowCollapsing);
            this.gridView2.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanged);
            this.gridView2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView2_MouseUp);
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // cmsItems
            // 
            this.cmsItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miGroupByCategory});
            this.cmsItems.Name = "cmsItems";
            this.cmsItems.Opening += new System.ComponentModel.CancelEventHandler(this.cmsItems_Opening);
            // 
            // miGroupByCategory
            // 
            this.miGroupByCategory.Name = "miGroupByCategory";
            this.miGroupByCategory.Text = "Group by Category";
            this.miGroupByCategory.Click += new System.EventHandler(this.miGroupByCategory_Click);
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(436, 10);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(517, 10);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.Text = "Cancel";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btOK);
            this.panel1.Controls.Add(this.btCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(604, 44);
            // 
            // frmHealthcodeSetup
            // 
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(604, 480);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Name = "frmHealthcodeSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Healthcode Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmHealthcodeSetup_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmHealthcodeSetup_FormClosed);
            this.Shown += new System.EventHandler(this.frmHealthcodeSetup_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgHC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            this.pnlModule.ResumeLayout(false);
            this.pnlModule.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.cmsItems.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
