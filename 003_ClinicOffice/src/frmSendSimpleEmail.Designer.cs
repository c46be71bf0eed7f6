namespace ClinicOffice
{
    partial class frmSendSimpleEmail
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.pnlSetup = new System.Windows.Forms.Panel();
            this.imgInfo = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lbSetupAccount2 = new System.Windows.Forms.LinkLabel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.grid1 = new DevExpress.XtraGrid.GridControl();
            this.view1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colErrorMsg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btAddRecipient = new DevExpress.XtraEditors.SimpleButton();
            this.btRemoveRecipient = new DevExpress.XtraEditors.SimpleButton();
            this.lbClearSuccessful = new System.Windows.Forms.LinkLabel();
            this.lbViewLog = new System.Windows.Forms.LinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new System.Windows.Forms.Label();
            this.ucEmailEditor1 = new ucEmailEditor();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lbSetupAccount = new System.Windows.Forms.LinkLabel();
            this.lbSwitchToSMS = new DraraTix.TransLinkLabel();
            this.btPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btSend = new DevExpress.XtraEditors.SimpleButton();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.pnlSetup.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionBar1
            // 
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Size = new System.Drawing.Size(640, 30);
            this.captionBar1.Text = "Send E-mail";
            // 
            // pnlSetup: shown while the clinic has no e-mail address to send from
            // 
            this.pnlSetup.Controls.Add(this.lbSetupAccount2);
            this.pnlSetup.Controls.Add(this.label9);
            this.pnlSetup.Controls.Add(this.imgInfo);
            this.pnlSetup.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSetup.Name = "pnlSetup";
            this.pnlSetup.Size = new System.Drawing.Size(640, 32);
            this.imgInfo.Location = new System.Drawing.Point(8, 8);
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Size = new System.Drawing.Size(16, 16);
            this.imgInfo.TabStop = false;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(30, 9);
            this.label9.Name = "label9";
            this.label9.Text = "No e-mail address has been set up to send from.";
            this.lbSetupAccount2.AutoSize = true;
            this.lbSetupAccount2.Location = new System.Drawing.Point(320, 9);
            this.lbSetupAccount2.Name = "lbSetupAccount2";
            this.lbSetupAccount2.TabStop = true;
            this.lbSetupAccount2.Text = "Set up e-mail";
            this.lbSetupAccount2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbSetupAccount_LinkClicked);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grid1);
            this.pnlMain.Controls.Add(this.panel1);
            this.pnlMain.Controls.Add(this.panel2);
            this.pnlMain.Controls.Add(this.ucEmailEditor1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Name = "pnlMain";
            // 
            // grid1
            // 
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.MainView = this.view1;
            this.grid1.Name = "grid1";
            this.grid1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.view1 });
            // 
            // view1
            // 
            this.view1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colStatus, this.colName, this.colEmail, this.colErrorMsg });
            this.view1.GridControl = this.grid1;
            this.view1.Name = "view1";
            this.view1.OptionsBehavior.Editable = false;
            this.view1.OptionsSelection.MultiSelect = true;
            this.view1.OptionsView.ShowGroupPanel = false;
            this.view1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.view1_RowCellStyle);
            this.view1.CustomDrawRowPreview += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.view1_CustomDrawRowPreview);
            this.view1.DoubleClick += new System.EventHandler(this.view1_DoubleClick);
            this.colStatus.Caption = "Status";
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 0;
            this.colStatus.Width = 60;
            this.colName.Caption = "Name";
            this.colName.FieldName = "name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colEmail.Caption = "E-mail";
            this.colEmail.FieldName = "email";
            this.colEmail.Name = "colEmail";
            this.colEmail.Visible = true;
            this.colEmail.VisibleIndex = 2;
            this.colErrorMsg.Caption = "Error";
            this.colErrorMsg.FieldName = "ErrorMsg";
            this.colErrorMsg.Name = "colErrorMsg";
            this.colErrorMsg.Visible = true;
            this.colErrorMsg.VisibleIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbViewLog);
            this.panel1.Controls.Add(this.lbClearSuccessful);
            this.panel1.Controls.Add(this.btRemoveRecipient);
            this.panel1.Controls.Add(this.btAddRecipient);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(640, 34);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Name = "label1";
            this.label1.Text = "Recipients:";
            this.btAddRecipient.Location = new System.Drawing.Point(90, 5);
            this.btAddRecipient.Name = "btAddRecipient";
            this.btAddRecipient.Size = new System.Drawing.Size(80, 23);
            this.btAddRecipient.Text = "Add...";
            this.btAddRecipient.Click += new System.EventHandler(this.btAddRecipient_Click);
            this.btRemoveRecipient.Location = new System.Drawing.Point(176, 5);
            this.btRemoveRecipient.Name = "btRemoveRecipient";
            this.btRemoveRecipient.Size = new System.Drawing.Size(80, 23);
            this.btRemoveRecipient.Text = "Remove";
            this.btRemoveRecipient.Click += new System.EventHandler(this.btRemoveRecipient_Click);
            this.lbClearSuccessful.AutoSize = true;
            this.lbClearSuccessful.Location = new System.Drawing.Point(280, 10);
            this.lbClearSuccessful.Name = "lbClearSuccessful";
            this.lbClearSuccessful.TabStop = true;
            this.lbClearSuccessful.Text = "Clear successful";
            this.lbClearSuccessful.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbClearSuccessful_LinkClicked);
            this.lbViewLog.AutoSize = true;
            this.lbViewLog.Location = new System.Drawing.Point(400, 10);
            this.lbViewLog.Name = "lbViewLog";
            this.lbViewLog.TabStop = true;
            this.lbViewLog.Text = "View log";
            this.lbViewLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbViewLog_LinkClicked);
            // 
            // panel2: the sender
            // 
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.labelControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(640, 28);
            this.labelControl1.Location = new System.Drawing.Point(8, 7);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "From:";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(70, 7);
            this.label2.Name = "label2";
            // 
            // ucEmailEditor1
            // 
            this.ucEmailEditor1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucEmailEditor1.Name = "ucEmailEditor1";
            this.ucEmailEditor1.Size = new System.Drawing.Size(640, 220);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btClose);
            this.pnlBottom.Controls.Add(this.btSend);
            this.pnlBottom.Controls.Add(this.btPrint);
            this.pnlBottom.Controls.Add(this.lbSwitchToSMS);
            this.pnlBottom.Controls.Add(this.lbSetupAccount);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(640, 40);
            this.lbSetupAccount.AutoSize = true;
            this.lbSetupAccount.Location = new System.Drawing.Point(8, 13);
            this.lbSetupAccount.Name = "lbSetupAccount";
            this.lbSetupAccount.TabStop = true;
            this.lbSetupAccount.Text = "Set up e-mail";
            this.lbSetupAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbSetupAccount_LinkClicked);
            this.lbSwitchToSMS.Location = new System.Drawing.Point(200, 13);
            this.lbSwitchToSMS.Name = "lbSwitchToSMS";
            this.lbSwitchToSMS.Size = new System.Drawing.Size(150, 16);
            this.lbSwitchToSMS.Text = "Switch to text message";
            this.lbSwitchToSMS.Click += new System.EventHandler(this.lbSwitchToSMS_Click);
            this.btPrint.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btPrint.Location = new System.Drawing.Point(391, 8);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(75, 23);
            this.btPrint.Text = "Print";
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            this.btSend.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btSend.Location = new System.Drawing.Point(472, 8);
            this.btSend.Name = "btSend";
            this.btSend.Size = new System.Drawing.Size(75, 23);
            this.btSend.Text = "Send";
            this.btSend.Click += new System.EventHandler(this.btSend_Click);
            this.btClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(553, 8);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.Text = "Close";
            // 
            // frmSendSimpleEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(640, 560);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlSetup);
            this.Controls.Add(this.captionBar1);
            this.Name = "frmSendSimpleEmail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send E-mail";
            this.pnlSetup.ResumeLayout(false);
            this.pnlSetup.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btSend;
        private DevExpress.XtraEditors.SimpleButton btClose;

        private DevExpress.XtraGrid.GridControl grid1;
        private DevExpress.XtraGrid.Views.Grid.GridView view1;
        private DevExpress.XtraGrid.Columns.GridColumn colEmail;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.LinkLabel lbSetupAccount;
        private System.Windows.Forms.Panel pnlSetup;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.LinkLabel lbSetupAccount2;
        protected System.Windows.Forms.PictureBox imgInfo;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraGrid.Columns.GridColumn colErrorMsg;
        private DevExpress.XtraEditors.SimpleButton btAddRecipient;
        private DevExpress.XtraEditors.SimpleButton btRemoveRecipient;
        private System.Windows.Forms.LinkLabel lbClearSuccessful;
        private System.Windows.Forms.LinkLabel lbViewLog;
        private ucEmailEditor ucEmailEditor1;
        private System.Windows.Forms.Label label2;
        private DraraTix.CaptionBar captionBar1;
        private DraraTix.TransLinkLabel lbSwitchToSMS;
        private DevExpress.XtraEditors.SimpleButton btPrint;






    }
}
