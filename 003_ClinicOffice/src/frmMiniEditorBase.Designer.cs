namespace ClinicOffice
{
    partial class frmMiniEditorBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMiniEditorBase));
            this.captionBar1 = new DraraTix.CaptionBar();
            this.lbLockDescription = new DevExpress.XtraEditors.LabelControl();
            this.lbLockRetest = new DraraTix.HyperlinkLabel();
            this.lbLockOverride = new DraraTix.HyperlinkLabel();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.imgLocked = new System.Windows.Forms.PictureBox();
            this.pnlLocked = new System.Windows.Forms.Panel();
            this.label16 = new DevExpress.XtraEditors.LabelControl();
            this.lbLockStillLocked = new DevExpress.XtraEditors.LabelControl();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlDivider = new System.Windows.Forms.Panel();
            this.spellChecker1 = new DevExpress.XtraSpellChecker.SpellChecker(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barStatus = new DevExpress.XtraBars.Bar();
            this.lbStatusBar = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgLocked)).BeginInit();
            this.pnlLocked.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            this.SuspendLayout();
            // 
            // captionBar1
            // 
            this.captionBar1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.captionBar1.BorderColorTop = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(225)))), ((int)(((byte)(230)))));
            this.captionBar1.CaptionIcon = ((System.Drawing.Bitmap)(resources.GetObject("captionBar1.CaptionIcon")));
            this.captionBar1.Description = null;
            this.captionBar1.GradienEndColor = System.Drawing.Color.White;
            this.captionBar1.GradienStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(213)))), ((int)(((byte)(229)))));
            this.captionBar1.Location = new System.Drawing.Point(0, 0);
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Size = new System.Drawing.Size(517, 58);
            this.captionBar1.TabIndex = 25;
            this.captionBar1.Text = "hello";
            // 
            // lbLockDescription
            // 
            this.lbLockDescription.Location = new System.Drawing.Point(7, 56);
            this.lbLockDescription.Name = "lbLockDescription";
            this.lbLockDescription.Size = new System.Drawing.Size(489, 26);
            this.lbLockDescription.TabIndex = 24;
            this.lbLockDescription.Text = "Lock description";
            // 
            // lbLockRetest
            // 
            this.lbLockRetest.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLockRetest.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lbLockRetest.Appearance.Options.UseFont = true;
            this.lbLockRetest.Appearance.Options.UseForeColor = true;
            this.lbLockRetest.Location = new System.Drawing.Point(7, 134);
            this.lbLockRetest.Name = "lbLockRetest";
            this.lbLockRetest.ShowToolTips = true;
            this.lbLockRetest.Size = new System.Drawing.Size(489, 14);
            this.lbLockRetest.TabIndex = 23;
            this.lbLockRetest.Text = "(Click here to retest the lock)";
            this.lbLockRetest.ToolTip = "Sometimes, Microsoft ACCESS doesn\'t pick up the fact that a someone has saved a" +
    " record and returned it to the edit pool. Retesting it will cause Microsoft ACC" +
    "ESS to reload it - thus correcting the possible error.";
            this.lbLockRetest.Click += new System.EventHandler(this.lbLockRetest_Click);
            // 
            // lbLockOverride
            // 
            this.lbLockOverride.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLockOverride.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lbLockOverride.Appearance.Options.UseFont = true;
            this.lbLockOverride.Appearance.Options.UseForeColor = true;
            this.lbLockOverride.Location = new System.Drawing.Point(7, 111);
            this.lbLockOverride.Name = "lbLockOverride";
            this.lbLockOverride.ShowToolTips = true;
            this.lbLockOverride.Size = new System.Drawing.Size(489, 14);
            this.lbLockOverride.TabIndex = 19;
            this.lbLockOverride.Text = "(Click here to over ride the lock - Caution!)";
            this.lbLockOverride.ToolTip = "You may choose to over-ride the lock and modify the record yourself. Be carefull," +
    " as changes made by the current user can be lost!";
            this.lbLockOverride.Click += new System.EventHandler(this.lbLockOverride_Click);
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label1.Location = new System.Drawing.Point(16, 94);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(478, 14);
            this.label1.TabIndex = 16;
            this.label1.Text = "If you still wish to modify it, then:";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel3.Controls.Add(this.imgLocked);
            this.panel3.Controls.Add(this.pnlLocked);
            this.panel3.Controls.Add(this.label16);
            this.panel3.Controls.Add(this.lbLockStillLocked);
            this.panel3.Location = new System.Drawing.Point(29, 221);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(500, 138);
            this.panel3.TabIndex = 26;
            this.panel3.VisibleChanged += new System.EventHandler(this.panel3_VisibleChanged);
            // 
            // imgLocked
            // 
            this.imgLocked.Image = ((System.Drawing.Image)(resources.GetObject("imgLocked.Image")));
            this.imgLocked.Location = new System.Drawing.Point(4, 8);
            this.imgLocked.Name = "imgLocked";
            this.imgLocked.Size = new System.Drawing.Size(32, 32);
            this.imgLocked.TabIndex = 17;
            this.imgLocked.TabStop = false;
            // 
            // pnlLocked
            // 
            this.pnlLocked.Controls.Add(this.lbLockDescription);
            this.pnlLocked.Controls.Add(this.lbLockRetest);
            this.pnlLocked.Controls.Add(this.lbLockOverride);
            this.pnlLocked.Controls.Add(this.label1);
            this.pnlLocked.Location = new System.Drawing.Point(47, 28);
            this.pnlLocked.Name = "pnlLocked";
            this.pnlLocked.Size = new System.Drawing.Size(509, 167);
            this.pnlLocked.TabIndex = 21;
            // 
            // label16
            // 
            this.label16.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label16.Location = new System.Drawing.Point(44, 8);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(221, 17);
            this.label16.TabIndex = 16;
            this.label16.Text = "Record is currently locked by a user.";
            // 
            // lbLockStillLocked
            // 
            this.lbLockStillLocked.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbLockStillLocked.Location = new System.Drawing.Point(50, 31);
            this.lbLockStillLocked.Name = "lbLockStillLocked";
            this.lbLockStillLocked.Size = new System.Drawing.Size(470, 14);
            this.lbLockStillLocked.TabIndex = 18;
            this.lbLockStillLocked.Text = "The lock is still in place";
            // 
            // btOK
            // 
            this.btOK.ImageIndex = 10;
            this.btOK.Location = new System.Drawing.Point(272, 14);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(96, 24);
            this.btOK.TabIndex = 36;
            this.btOK.Text = "O&K";
            this.btOK.Visible = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btDelete
            // 
            this.btDelete.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btDelete.Enabled = false;
            this.btDelete.ImageIndex = 3;
            this.btDelete.Location = new System.Drawing.Point(10, 14);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(96, 24);
            this.btDelete.TabIndex = 5;
            this.btDelete.Text = "&Delete";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.ImageIndex = 26;
            this.btCancel.Location = new System.Drawing.Point(383, 14);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(96, 24);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancel";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btOK);
            this.pnlBottom.Controls.Add(this.btDelete);
            this.pnlBottom.Controls.Add(this.btCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 137);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(509, 48);
            this.pnlBottom.TabIndex = 37;
            // 
            // pnlDivider
            // 
            this.pnlDivider.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDivider.Location = new System.Drawing.Point(0, 58);
            this.pnlDivider.Name = "pnlDivider";
            this.pnlDivider.Size = new System.Drawing.Size(517, 16);
            this.pnlDivider.TabIndex = 38;
            // 
            // spellChecker1
            // 
            this.spellChecker1.ParentContainer = null;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barStatus});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.ForceInitialize();
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.lbStatusBar});
            // 
            // barStatus
            // 
            this.barStatus.BarName = "Status bar";
            this.barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barStatus.CanFloat = false;
            this.barStatus.DockCol = 0;
            this.barStatus.DockRow = 0;
            this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lbStatusBar)});
            this.barStatus.OptionsBar.AllowQuickCustomization = false;
            this.barStatus.OptionsBar.ShowSizeGrip = DevExpress.Utils.DefaultBoolean.True;
            this.barStatus.Text = "Status bar";
            // 
            // lbStatusBar
            // 
            this.lbStatusBar.Id = 0;
            this.lbStatusBar.Name = "lbStatusBar";
            this.lbStatusBar.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(509, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 185);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(509, 21);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 185);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(509, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 185);
            // 
            // frmMiniEditorBase
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(509, 206);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlDivider);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.captionBar1);
            this.Name = "frmMiniEditorBase";
            this.Load += new System.EventHandler(this.frmMiniEditorBase_Load);
            this.Activated += new System.EventHandler(this.frmMiniEditorBase_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMiniEditorBase_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMiniEditorBase_FormClosed);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgLocked)).EndInit();
            this.pnlLocked.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DraraTix.CaptionBar captionBar1;
        private DevExpress.XtraEditors.LabelControl lbLockDescription;
        private DraraTix.HyperlinkLabel lbLockRetest;
        private DraraTix.HyperlinkLabel lbLockOverride;
        private DevExpress.XtraEditors.LabelControl label1;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraEditors.LabelControl label16;
        protected System.Windows.Forms.PictureBox imgLocked;
        protected System.Windows.Forms.Panel pnlLocked;
        private DevExpress.XtraEditors.LabelControl lbLockStillLocked;
        protected DevExpress.XtraEditors.SimpleButton btOK;
        protected DevExpress.XtraEditors.SimpleButton btDelete;
        protected DevExpress.XtraEditors.SimpleButton btCancel;
        protected System.Windows.Forms.Panel pnlBottom;
        protected System.Windows.Forms.Panel pnlDivider;
        private DevExpress.XtraSpellChecker.SpellChecker spellChecker1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barStatus;
        private DevExpress.XtraBars.BarStaticItem lbStatusBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
    }
}
