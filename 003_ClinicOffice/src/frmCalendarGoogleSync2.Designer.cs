using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using AlneMex;

using ZenleVo;
using CO_DB;

namespace ClinicOffice
{
	public partial class frmCalendarGoogleSync : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

	
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCalendarGoogleSync));
            this.label1 = new System.Windows.Forms.Label();
            this.cbCalendars = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lbResetGoogle = new System.Windows.Forms.LinkLabel();
            this.lbResetCODB = new System.Windows.Forms.LinkLabel();
            this.btSync = new DevExpress.XtraEditors.SimpleButton();
            this.edOnlyStaff = new MyGridLookupEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.edDateRange = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pnlPurchase = new System.Windows.Forms.Panel();
            this.imgInfo = new System.Windows.Forms.PictureBox();
            this.lbPurchase = new System.Windows.Forms.Label();
            this.lbPurchaseCalendarSync = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbCanDeleteGoogle = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pnlDebug = new System.Windows.Forms.Panel();
            this.lbViewLog = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.edPassword = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.edUsername = new DevExpress.XtraEditors.TextEdit();
            this.btConnect = new DevExpress.XtraEditors.SimpleButton();
            this.lbDelAllGoogle = new System.Windows.Forms.LinkLabel();
            this.lbDefaultStaff = new System.Windows.Forms.Label();
            this.edDefaultStaff = new MyGridLookupEdit();
            this.lbConnectionStatus = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.pnlSettings2 = new System.Windows.Forms.Panel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new System.Windows.Forms.Label();
            this.cbOnlyForStaff = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.edSyncDirection = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.cbIncludeCancelled = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbCalendars.Properties)).BeginInit();
            this.panel3.SuspendLayout();
            this.pnlPurchase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCanDeleteGoogle.Properties)).BeginInit();
            this.panel4.SuspendLayout();
            this.pnlDebug.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUsername.Properties)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlSettings.SuspendLayout();
            this.pnlSettings2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnlyForStaff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edSyncDirection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIncludeCancelled.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Calendars:";
            // 
            // cbCalendars
            // 
            this.cbCalendars.Location = new System.Drawing.Point(74, 38);
            this.cbCalendars.Name = "cbCalendars";
            this.cbCalendars.Properties.DropDownRows = 24;
            this.cbCalendars.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.SingleClick;
            this.cbCalendars.Size = new System.Drawing.Size(265, 20);
            this.cbCalendars.TabIndex = 2;
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Location = new System.Drawing.Point(620, 5);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(85, 28);
            this.btClose.TabIndex = 14;
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panel3.Controls.Add(this.lbResetGoogle);
            this.panel3.Controls.Add(this.lbResetCODB);
            this.panel3.Controls.Add(this.btSync);
            this.panel3.Controls.Add(this.btClose);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 99);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(711, 39);
            this.panel3.TabIndex = 30;
            // 
            // lbResetGoogle
            // 
            this.lbResetGoogle.AutoSize = true;
            this.lbResetGoogle.Location = new System.Drawing.Point(165, 18);
            this.lbResetGoogle.Name = "lbResetGoogle";
            this.lbResetGoogle.Size = new System.Drawing.Size(0, 13);
            this.lbResetGoogle.TabIndex = 83;
            this.lbResetGoogle.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbResetGoogle_LinkClicked);
            this.lbResetGoogle.DoubleClick += new System.EventHandler(this.pnlBottom_DoubleClick);
            // 
            // lbResetCODB
            // 
            this.lbResetCODB.AutoSize = true;
            this.lbResetCODB.Location = new System.Drawing.Point(165, 1);
            this.lbResetCODB.Name = "lbResetCODB";
            this.lbResetCODB.Size = new System.Drawing.Size(0, 13);
            this.lbResetCODB.TabIndex = 82;
            this.lbResetCODB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbResetCODB_LinkClicked);
            this.lbResetCODB.DoubleClick += new System.EventHandler(this.pnlBottom_DoubleClick);
            // 
            // btSync
            // 
            this.btSync.Location = new System.Drawing.Point(13, 5);
            this.btSync.Name = "btSync";
            this.btSync.Size = new System.Drawing.Size(144, 28);
            this.btSync.TabIndex = 13;
            this.btSync.Text = "Sync Calendars Now";
            this.btSync.Click += new System.EventHandler(this.btSync_Click);
            // 
            // edOnlyStaff
            // 
            this.edOnlyStaff.Location = new System.Drawing.Point(74, 32);
            this.edOnlyStaff.Name = "edOnlyStaff";
            this.edOnlyStaff.Properties.AutoSearchColumnIndex = 1;
            this.edOnlyStaff.Properties.DisplayMember = "name";
            this.edOnlyStaff.Size = new System.Drawing.Size(265, 20);
            this.edOnlyStaff.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 60;
            this.label3.Text = "Date Range:";
            // 
            // edDateRange
            // 
            this.edDateRange.Location = new System.Drawing.Point(74, 50);
            this.edDateRange.Name = "edDateRange";
            this.edDateRange.Properties.DropDownRows = 24;
            this.edDateRange.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.SingleClick;
            this.edDateRange.Size = new System.Drawing.Size(265, 20);
            this.edDateRange.TabIndex = 6;
            // 
            // pnlPurchase
            // 
            this.pnlPurchase.BackColor = System.Drawing.SystemColors.ControlText;
            this.pnlPurchase.Controls.Add(this.imgInfo);
            this.pnlPurchase.Controls.Add(this.lbPurchase);
            this.pnlPurchase.Controls.Add(this.lbPurchaseCalendarSync);
            this.pnlPurchase.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPurchase.Location = new System.Drawing.Point(0, 0);
            this.pnlPurchase.Name = "pnlPurchase";
            this.pnlPurchase.Size = new System.Drawing.Size(711, 60);
            this.pnlPurchase.TabIndex = 62;
            // 
            // imgInfo
            // 
            this.imgInfo.Image = ((System.Drawing.Image)(resources.GetObject("imgInfo.Image")));
            this.imgInfo.Location = new System.Drawing.Point(2, 5);
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Size = new System.Drawing.Size(48, 48);
            this.imgInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgInfo.TabIndex = 80;
            this.imgInfo.TabStop = false;
            // 
            // lbPurchase
            // 
            this.lbPurchase.AutoSize = true;
            this.lbPurchase.ForeColor = System.Drawing.Color.White;
            this.lbPurchase.Location = new System.Drawing.Point(56, 3);
            this.lbPurchase.Name = "lbPurchase";
            this.lbPurchase.Size = new System.Drawing.Size(246, 15);
            this.lbPurchase.TabIndex = 48;
            this.lbPurchase.Text = "Synchronise with Google Calendar";
            // 
            // lbPurchaseCalendarSync
            // 
            this.lbPurchaseCalendarSync.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(255)))));
            this.lbPurchaseCalendarSync.AutoSize = true;
            this.lbPurchaseCalendarSync.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(1)));
            this.lbPurchaseCalendarSync.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(140)))), ((int)(((byte)(0)))));
            this.lbPurchaseCalendarSync.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.lbPurchaseCalendarSync.Location = new System.Drawing.Point(57, 20);
            this.lbPurchaseCalendarSync.Name = "lbPurchaseCalendarSync";
            this.lbPurchaseCalendarSync.Size = new System.Drawing.Size(104, 15);
            this.lbPurchaseCalendarSync.TabIndex = 6;
            this.lbPurchaseCalendarSync.TabStop = true;
            this.lbPurchaseCalendarSync.Text = "Find out more...";
            this.lbPurchaseCalendarSync.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbPurchaseCalendarSync_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.cbCanDeleteGoogle);
            this.panel1.Controls.Add(this.labelControl4);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.pnlDebug);
            this.panel1.Controls.Add(this.lbDelAllGoogle);
            this.panel1.Controls.Add(this.lbDefaultStaff);
            this.panel1.Controls.Add(this.edDefaultStaff);
            this.panel1.Controls.Add(this.lbConnectionStatus);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cbCalendars);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 155);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(711, 105);
            this.panel1.TabIndex = 72;
            // 
            // cbCanDeleteGoogle
            // 
            this.cbCanDeleteGoogle.EditValue = true;
            this.cbCanDeleteGoogle.Location = new System.Drawing.Point(69, 86);
            this.cbCanDeleteGoogle.Name = "cbCanDeleteGoogle";
            this.cbCanDeleteGoogle.Properties.Caption = "Allow Clinic Office to delete google calendar appointment if deleted from Clinic O" +
    "ffice";
            this.cbCanDeleteGoogle.Size = new System.Drawing.Size(629, 19);
            this.cbCanDeleteGoogle.TabIndex = 85;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(72, 72);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(392, 13);
            this.labelControl4.TabIndex = 84;
            this.labelControl4.Text = "If a Clinic Office appointment is deleted then it can also delete the correspondin" +
    "g";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.edPassword);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Controls.Add(this.edUsername);
            this.panel4.Controls.Add(this.btConnect);
            this.panel4.Location = new System.Drawing.Point(393, 2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(308, 63);
            this.panel4.TabIndex = 82;
            // 
            // pnlDebug
            // 
            this.pnlDebug.Controls.Add(this.lbViewLog);
            this.pnlDebug.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDebug.Location = new System.Drawing.Point(0, 105);
            this.pnlDebug.Name = "pnlDebug";
            this.pnlDebug.Size = new System.Drawing.Size(711, 0);
            this.pnlDebug.TabIndex = 83;
            // 
            // lbViewLog
            // 
            this.lbViewLog.AutoSize = true;
            this.lbViewLog.Location = new System.Drawing.Point(602, 3);
            this.lbViewLog.Name = "lbViewLog";
            this.lbViewLog.Size = new System.Drawing.Size(105, 13);
            this.lbViewLog.TabIndex = 7;
            this.lbViewLog.TabStop = true;
            this.lbViewLog.Text = "DEBUG - View Log";
            this.lbViewLog.Visible = false;
            this.lbViewLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbViewLog_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(46, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 71;
            this.label2.Text = "Username";
            // 
            // edPassword
            // 
            this.edPassword.EditValue = "";
            this.edPassword.Location = new System.Drawing.Point(46, 35);
            this.edPassword.Name = "edPassword";
            this.edPassword.Properties.PasswordChar = '*';
            this.edPassword.Size = new System.Drawing.Size(141, 20);
            this.edPassword.TabIndex = 73;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(46, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 72;
            this.label4.Text = "Password";
            // 
            // edUsername
            // 
            this.edUsername.EditValue = "";
            this.edUsername.Location = new System.Drawing.Point(46, 9);
            this.edUsername.Name = "edUsername";
            this.edUsername.Size = new System.Drawing.Size(141, 20);
            this.edUsername.TabIndex = 72;
            this.edUsername.EditValueChanged += new System.EventHandler(this.edUsername_EditValueChanged);
            // 
            // btConnect
            // 
            this.btConnect.ImageIndex = 42;
            this.btConnect.ImageList = DevExpress.Utils.ResourceImageHelper.CreateImageCollectionFromResources("CS_ClinicOffice.imgsmall.png", typeof(frmCalendarGoogleSync).Assembly, new System.Drawing.Size(16, 16), System.Drawing.Color.Magenta, true);
            this.btConnect.Location = new System.Drawing.Point(196, 14);
            this.btConnect.Name = "btConnect";
            this.btConnect.Size = new System.Drawing.Size(90, 37);
            this.btConnect.TabIndex = 74;
            this.btConnect.Text = "Connect";
            this.btConnect.Click += new System.EventHandler(this.btConnect_Click);
            // 
            // lbDelAllGoogle
            // 
            this.lbDelAllGoogle.AutoSize = true;
            this.lbDelAllGoogle.Location = new System.Drawing.Point(499, 0);
            this.lbDelAllGoogle.Name = "lbDelAllGoogle";
            this.lbDelAllGoogle.Size = new System.Drawing.Size(73, 13);
            this.lbDelAllGoogle.TabIndex = 77;
            this.lbDelAllGoogle.TabStop = true;
            this.lbDelAllGoogle.Text = "Delete Google";
            this.lbDelAllGoogle.Visible = false;
            this.lbDelAllGoogle.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbDelAllGoogle_LinkClicked);
            // 
            // lbDefaultStaff
            // 
            this.lbDefaultStaff.AutoSize = true;
            this.lbDefaultStaff.Location = new System.Drawing.Point(12, 61);
            this.lbDefaultStaff.Name = "lbDefaultStaff";
            this.lbDefaultStaff.Size = new System.Drawing.Size(57, 13);
            this.lbDefaultStaff.TabIndex = 75;
            this.lbDefaultStaff.Text = "Default staff:";
            // 
            // edDefaultStaff
            // 
            this.edDefaultStaff.Location = new System.Drawing.Point(74, 59);
            this.edDefaultStaff.Name = "edDefaultStaff";
            this.edDefaultStaff.Properties.AutoSearchColumnIndex = 1;
            this.edDefaultStaff.Properties.DisplayMember = "name";
            this.edDefaultStaff.Size = new System.Drawing.Size(284, 20);
            this.edDefaultStaff.TabIndex = 78;
            // 
            // lbConnectionStatus
            // 
            this.lbConnectionStatus.AutoSize = true;
            this.lbConnectionStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbConnectionStatus.Location = new System.Drawing.Point(173, 13);
            this.lbConnectionStatus.Name = "lbConnectionStatus";
            this.lbConnectionStatus.Size = new System.Drawing.Size(133, 14);
            this.lbConnectionStatus.TabIndex = 80;
            this.lbConnectionStatus.Text = "lbConnectionStatus";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 14);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(154, 13);
            this.label5.TabIndex = 71;
            this.label5.Text = "SETUP: Connect to Google:";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 60);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(711, 95);
            this.pnlBottom.TabIndex = 2;
            this.pnlBottom.DoubleClick += new System.EventHandler(this.pnlBottom_DoubleClick);
            // 
            // pnlSettings
            // 
            this.pnlSettings.Controls.Add(this.pnlSettings2);
            this.pnlSettings.Controls.Add(this.panel3);
            this.pnlSettings.Controls.Add(this.panel1);
            this.pnlSettings.Controls.Add(this.pnlPurchase);
            this.pnlSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSettings.Location = new System.Drawing.Point(0, 0);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(711, 260);
            this.pnlSettings.TabIndex = 1;
            // 
            // pnlSettings2
            // 
            this.pnlSettings2.Controls.Add(this.cbIncludeCancelled);
            this.pnlSettings2.Controls.Add(this.labelControl3);
            this.pnlSettings2.Controls.Add(this.label8);
            this.pnlSettings2.Controls.Add(this.cbOnlyForStaff);
            this.pnlSettings2.Controls.Add(this.labelControl1);
            this.pnlSettings2.Controls.Add(this.label7);
            this.pnlSettings2.Controls.Add(this.label6);
            this.pnlSettings2.Controls.Add(this.panel2);
            this.pnlSettings2.Controls.Add(this.edSyncDirection);
            this.pnlSettings2.Controls.Add(this.edDateRange);
            this.pnlSettings2.Controls.Add(this.label9);
            this.pnlSettings2.Controls.Add(this.label3);
            this.pnlSettings2.Controls.Add(this.edOnlyStaff);
            this.pnlSettings2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSettings2.Location = new System.Drawing.Point(0, 60);
            this.pnlSettings2.Name = "pnlSettings2";
            this.pnlSettings2.Size = new System.Drawing.Size(711, 95);
            this.pnlSettings2.TabIndex = 73;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(1, 6);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(140, 13);
            this.labelControl3.TabIndex = 81;
            this.labelControl3.Text = "CONFIGURE: Synchronise:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(345, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 13);
            this.label8.TabIndex = 74;
            this.label8.Text = "past days.";
            // 
            // cbOnlyForStaff
            // 
            this.cbOnlyForStaff.Location = new System.Drawing.Point(74, 32);
            this.cbOnlyForStaff.Name = "cbOnlyForStaff";
            this.cbOnlyForStaff.Properties.Caption = "Staff:";
            this.cbOnlyForStaff.Size = new System.Drawing.Size(515, 19);
            this.cbOnlyForStaff.TabIndex = 3;
            this.cbOnlyForStaff.CheckedChanged += new System.EventHandler(this.cbOnlyForStaff_CheckedChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(3, 52);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(64, 13);
            this.labelControl1.TabIndex = 76;
            this.labelControl1.Text = "Date Range:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(344, 52);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 13);
            this.label7.TabIndex = 75;
            this.label7.Text = "days from";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(40, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(163, 13);
            this.label6.TabIndex = 79;
            this.label6.Text = "(Leave blank to sync all staff)";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(440, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(271, 95);
            this.panel2.TabIndex = 85;
            // 
            // edSyncDirection
            // 
            this.edSyncDirection.EditValue = "Both ways";
            this.edSyncDirection.Location = new System.Drawing.Point(74, 11);
            this.edSyncDirection.Name = "edSyncDirection";
            this.edSyncDirection.Properties.DropDownRows = 8;
            this.edSyncDirection.Properties.Items.AddRange(new object[] {
            "Export from Clinic Office (Clinic Office DB is primary)\" ",
            "Import from Google (Clinic Office DB is secondary)",
            "Both ways"});
            this.edSyncDirection.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.SingleClick;
            this.edSyncDirection.Size = new System.Drawing.Size(265, 20);
            this.edSyncDirection.TabIndex = 78;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(22, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 13);
            this.label9.TabIndex = 77;
            this.label9.Text = "Direction";
            // 
            // cbIncludeCancelled
            // 
            this.cbIncludeCancelled.Location = new System.Drawing.Point(74, 70);
            this.cbIncludeCancelled.Name = "cbIncludeCancelled";
            this.cbIncludeCancelled.Properties.Caption = "Include cancelled appointments";
            this.cbIncludeCancelled.Size = new System.Drawing.Size(262, 19);
            this.cbIncludeCancelled.TabIndex = 86;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(9, 13);
            this.labelControl2.Appearance.BackColor = System.Drawing.Color.Wheat;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl2.Appearance.Options.UseBackColor = true;
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(140, 13);
            this.labelControl2.TabIndex = 81;
            this.labelControl2.Text = "CONFIGURE: Synchronise:";
            // 
            // frmCalendarGoogleSync
            // 
            this.ClientSize = new System.Drawing.Size(711, 365);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlSettings);
            this.Text = "Google Calendar Sync";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCalendarGoogleSync_FormClosed);
            this.Shown += new System.EventHandler(this.frmCalendarGoogleSync_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.cbCalendars.Properties)).EndInit();
            this.panel3.ResumeLayout(false);
            this.pnlPurchase.ResumeLayout(false);
            this.pnlPurchase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCanDeleteGoogle.Properties)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnlDebug.ResumeLayout(false);
            this.pnlDebug.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUsername.Properties)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings2.ResumeLayout(false);
            this.pnlSettings2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnlyForStaff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edSyncDirection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIncludeCancelled.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlSettings;
        private DevExpress.XtraEditors.ComboBoxEdit cbCalendars;
        private System.Windows.Forms.Panel pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit cbOnlyForStaff;
        private DevExpress.XtraEditors.SimpleButton btSync;
        private MyGridLookupEdit edOnlyStaff;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.ComboBoxEdit edDateRange;
        private System.Windows.Forms.Panel pnlPurchase;
        private System.Windows.Forms.PictureBox imgInfo;
        private System.Windows.Forms.Label lbPurchase;
        private System.Windows.Forms.LinkLabel lbPurchaseCalendarSync;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.CheckEdit cbIncludeCancelled;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel pnlDebug;
        private System.Windows.Forms.LinkLabel lbViewLog;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit edPassword;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.TextEdit edUsername;
        private DevExpress.XtraEditors.SimpleButton btConnect;
        private System.Windows.Forms.LinkLabel lbDelAllGoogle;
        private System.Windows.Forms.Label lbDefaultStaff;
        private MyGridLookupEdit edDefaultStaff;
        private System.Windows.Forms.Label lbConnectionStatus;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel pnlSettings2;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.ComboBoxEdit edSyncDirection;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.CheckEdit cbCanDeleteGoogle;
        private System.Windows.Forms.LinkLabel lbResetCODB;
        private System.Windows.Forms.LinkLabel lbResetGoogle;

        private cGoogleCalendar m_googleCalendar;
        private long m_lastDblClick;

        private enum eSyncType
        {
            Sync = 0,
            ExportToGoogle = 1,
            ImportFromGoogle = 2
        }
	}
}
