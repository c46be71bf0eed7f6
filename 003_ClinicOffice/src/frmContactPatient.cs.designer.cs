namespace ClinicOffice
{
    partial class frmContactPatient
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbSMS = new DevExpress.XtraEditors.CheckEdit();
            this.ucSMSEditor1 = new ClinicOffice.ucSMSEditor();
            this.cbEmail = new DevExpress.XtraEditors.CheckEdit();
            this.ucEmailEditor1 = new ClinicOffice.ucEmailEditor();
            this.cbLetter = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.edLetterReports = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.pnlSetupTextAnywhere = new System.Windows.Forms.Panel();
            this.imgInfo = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lbSetupTextAnywhere2 = new System.Windows.Forms.LinkLabel();
            this.pnlSetupEmail = new System.Windows.Forms.Panel();
            this.imgInfo2 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbSetupEmail2 = new System.Windows.Forms.LinkLabel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.cbPref = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pnlAppReminderOps = new System.Windows.Forms.Panel();
            this.rbMobileOnly = new DevExpress.XtraEditors.CheckEdit();
            this.rbLandlineFirst = new DevExpress.XtraEditors.CheckEdit();
            this.rbMobileFirst = new DevExpress.XtraEditors.CheckEdit();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lbSetupTextAnywhere = new System.Windows.Forms.LinkLabel();
            this.lbSetupEmail = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cbSMS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLetter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edLetterReports.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            this.pnlSetupTextAnywhere.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).BeginInit();
            this.pnlSetupEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo2)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPref.Properties)).BeginInit();
            this.pnlAppReminderOps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbMobileOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbLandlineFirst.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMobileFirst.Properties)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbSMS
            // 
            this.cbSMS.AutoSizeInLayoutControl = true;
            this.cbSMS.Location = new System.Drawing.Point(13, 15);
            this.cbSMS.Name = "cbSMS";
            this.cbSMS.Properties.Caption = "Text message";
            this.cbSMS.Size = new System.Drawing.Size(84, 19);
            this.cbSMS.TabIndex = 0;
            this.cbSMS.CheckedChanged += new System.EventHandler(this.UpdateControls);
            // 
            // ucSMSEditor1
            // 
            this.ucSMSEditor1.BackColor = System.Drawing.Color.Transparent;
            this.ucSMSEditor1.Location = new System.Drawing.Point(34, 42);
            this.ucSMSEditor1.Name = "ucSMSEditor1";
            this.ucSMSEditor1.Size = new System.Drawing.Size(483, 358);
            this.ucSMSEditor1.TabIndex = 1;
            this.ucSMSEditor1.TextMsg = "";
            this.ucSMSEditor1.TextTemplate = "";
            // 
            // cbEmail
            // 
            this.cbEmail.AutoSizeInLayoutControl = true;
            this.cbEmail.Location = new System.Drawing.Point(13, 95);
            this.cbEmail.Name = "cbEmail";
            this.cbEmail.Properties.Caption = "Email";
            this.cbEmail.Size = new System.Drawing.Size(45, 19);
            this.cbEmail.TabIndex = 2;
            this.cbEmail.CheckedChanged += new System.EventHandler(this.UpdateControls);
            // 
            // ucEmailEditor1
            // 
            this.ucEmailEditor1.BackColor = System.Drawing.Color.Transparent;
            this.ucEmailEditor1.Location = new System.Drawing.Point(34, 122);
            this.ucEmailEditor1.Name = "ucEmailEditor1";
            this.ucEmailEditor1.Size = new System.Drawing.Size(467, 349);
            this.ucEmailEditor1.Subject = "";
            this.ucEmailEditor1.SubjTemplate = "";
            this.ucEmailEditor1.TabIndex = 3;
            this.ucEmailEditor1.TextMsg = "";
            this.ucEmailEditor1.TextTemplate = "";
            // 
            // cbLetter
            // 
            this.cbLetter.AutoSizeInLayoutControl = true;
            this.cbLetter.Location = new System.Drawing.Point(13, 175);
            this.cbLetter.Name = "cbLetter";
            this.cbLetter.Properties.Caption = "Letter";
            this.cbLetter.Size = new System.Drawing.Size(48, 19);
            this.cbLetter.TabIndex = 4;
            this.cbLetter.CheckedChanged += new System.EventHandler(this.UpdateControls);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 200);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Report Type";
            // 
            // edLetterReports
            // 
            this.edLetterReports.Location = new System.Drawing.Point(114, 197);
            this.edLetterReports.Name = "edLetterReports";
            this.edLetterReports.Properties.DropDownRows = 10;
            this.edLetterReports.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.edLetterReports.Size = new System.Drawing.Size(383, 20);
            this.edLetterReports.TabIndex = 6;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(354, 4);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 10;
            this.btOK.Text = "&OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.CausesValidation = false;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(435, 4);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 11;
            this.btCancel.Text = "Cancel";
            // 
            // dxValidationProvider1
            // 
            this.dxValidationProvider1.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
            // 
            // pnlSetupTextAnywhere
            // 
            this.pnlSetupTextAnywhere.BackColor = System.Drawing.Color.LightYellow;
            this.pnlSetupTextAnywhere.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSetupTextAnywhere.Controls.Add(this.imgInfo);
            this.pnlSetupTextAnywhere.Controls.Add(this.label9);
            this.pnlSetupTextAnywhere.Controls.Add(this.lbSetupTextAnywhere2);
            this.pnlSetupTextAnywhere.Location = new System.Drawing.Point(178, 202);
            this.pnlSetupTextAnywhere.Name = "pnlSetupTextAnywhere";
            this.pnlSetupTextAnywhere.Size = new System.Drawing.Size(341, 33);
            this.pnlSetupTextAnywhere.TabIndex = 12;
            this.pnlSetupTextAnywhere.Visible = false;
            // 
            // imgInfo
            // 
            this.imgInfo.Image = global::ClinicOffice.Properties.Resources.information_icon;
            this.imgInfo.Location = new System.Drawing.Point(6, 8);
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Size = new System.Drawing.Size(16, 16);
            this.imgInfo.TabIndex = 1;
            this.imgInfo.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(27, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(91, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "To enable this,  go to:";
            // 
            // lbSetupTextAnywhere2
            // 
            this.lbSetupTextAnywhere2.AutoSize = true;
            this.lbSetupTextAnywhere2.Location = new System.Drawing.Point(125, 9);
            this.lbSetupTextAnywhere2.Name = "lbSetupTextAnywhere2";
            this.lbSetupTextAnywhere2.Size = new System.Drawing.Size(184, 13);
            this.lbSetupTextAnywhere2.TabIndex = 0;
            this.lbSetupTextAnywhere2.TabStop = true;
            this.lbSetupTextAnywhere2.Text = "Utilites -> Setup -> Setup email system,";
            this.lbSetupTextAnywhere2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbSetupTextAnywhere_LinkClicked);
            // 
            // pnlSetupEmail
            // 
            this.pnlSetupEmail.BackColor = System.Drawing.Color.LightYellow;
            this.pnlSetupEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSetupEmail.Controls.Add(this.imgInfo2);
            this.pnlSetupEmail.Controls.Add(this.label2);
            this.pnlSetupEmail.Controls.Add(this.lbSetupEmail2);
            this.pnlSetupEmail.Location = new System.Drawing.Point(178, 304);
            this.pnlSetupEmail.Name = "pnlSetupEmail";
            this.pnlSetupEmail.Size = new System.Drawing.Size(341, 35);
            this.pnlSetupEmail.TabIndex = 12;
            this.pnlSetupEmail.Visible = false;
            // 
            // imgInfo2
            // 
            this.imgInfo2.Image = global::ClinicOffice.Properties.Resources.information_icon;
            this.imgInfo2.Location = new System.Drawing.Point(6, 8);
            this.imgInfo2.Name = "imgInfo2";
            this.imgInfo2.Size = new System.Drawing.Size(16, 16);
            this.imgInfo2.TabIndex = 1;
            this.imgInfo2.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "To enable this,  go to:";
            // 
            // lbSetupEmail2
            // 
            this.lbSetupEmail2.AutoSize = true;
            this.lbSetupEmail2.Location = new System.Drawing.Point(125, 9);
            this.lbSetupEmail2.Name = "lbSetupEmail2";
            this.lbSetupEmail2.Size = new System.Drawing.Size(184, 13);
            this.lbSetupEmail2.TabIndex = 0;
            this.lbSetupEmail2.TabStop = true;
            this.lbSetupEmail2.Text = "Utilites -> Setup -> Setup email system,";
            this.lbSetupEmail2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbSetupEmail_LinkClicked);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.DarkGray;
            this.pnlBottom.Controls.Add(this.panel3);
            this.pnlBottom.Controls.Add(this.btCancel);
            this.pnlBottom.Controls.Add(this.btOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 431);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(524, 38);
            this.pnlBottom.TabIndex = 13;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 31);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(524, 7);
            this.panel3.TabIndex = 14;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.DarkGray;
            this.pnlMain.Controls.Add(this.edLetterReports);
            this.pnlMain.Controls.Add(this.panel2);
            this.pnlMain.Controls.Add(this.panel1);
            this.pnlMain.Controls.Add(this.pnlAppReminderOps);
            this.pnlMain.Controls.Add(this.panel4);
            this.pnlMain.Controls.Add(this.ucSMSEditor1);
            this.pnlMain.Controls.Add(this.cbSMS);
            this.pnlMain.Controls.Add(this.cbEmail);
            this.pnlMain.Controls.Add(this.cbLetter);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.ucEmailEditor1);
            this.pnlMain.Controls.Add(this.pnlSetupEmail);
            this.pnlMain.Controls.Add(this.pnlSetupTextAnywhere);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 29);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(524, 402);
            this.pnlMain.TabIndex = 0;
            // 
            // captionBar1
            // 
            this.captionBar1.Caption = "Message patient";
            this.captionBar1.Description = "Send a Text Message, Email and / or Letter to a patient";
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Image = global::ClinicOffice.Properties.Resources.imgCalendarEvents_32x32;
            this.captionBar1.ImageLocation = new System.Drawing.Point(12, 8);
            this.captionBar1.Location = new System.Drawing.Point(0, 0);
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.RightIndent = 8;
            this.captionBar1.Size = new System.Drawing.Size(524, 54);
            this.captionBar1.TabIndex = 14;
            this.captionBar1.Text = "captionBar1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Lavender;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label4);
            this.panel2.Location = new System.Drawing.Point(34, 111);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(459, 24);
            this.panel2.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Email message";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Lavender;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(34, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(473, 24);
            this.panel1.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Text Message text";
            // 
            // cbPref
            // 
            this.cbPref.Location = new System.Drawing.Point(69, 32);
            this.cbPref.Name = "cbPref";
            this.cbPref.Properties.DropDownRows = 3;
            this.cbPref.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbPref.Size = new System.Drawing.Size(141, 20);
            this.cbPref.TabIndex = 0;
            this.cbPref.SelectedIndexChanged += new System.EventHandler(this.UpdateControls);
            // 
            // pnlAppReminderOps
            // 
            this.pnlAppReminderOps.BackColor = System.Drawing.Color.Transparent;
            this.pnlAppReminderOps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAppReminderOps.Controls.Add(this.cbPref);
            this.pnlAppReminderOps.Controls.Add(this.rbMobileOnly);
            this.pnlAppReminderOps.Controls.Add(this.rbLandlineFirst);
            this.pnlAppReminderOps.Controls.Add(this.rbMobileFirst);
            this.pnlAppReminderOps.Location = new System.Drawing.Point(178, 232);
            this.pnlAppReminderOps.Name = "pnlAppReminderOps";
            this.pnlAppReminderOps.Size = new System.Drawing.Size(341, 70);
            this.pnlAppReminderOps.TabIndex = 12;
            this.pnlAppReminderOps.Visible = false;
            // 
            // rbMobileOnly
            // 
            this.rbMobileOnly.Location = new System.Drawing.Point(253, 1);
            this.rbMobileOnly.Name = "rbMobileOnly";
            this.rbMobileOnly.Properties.Caption = "Mobile only";
            this.rbMobileOnly.Properties.RadioGroupIndex = 0;
            this.rbMobileOnly.Size = new System.Drawing.Size(84, 19);
            this.rbMobileOnly.TabIndex = 0;
            this.rbMobileOnly.CheckedChanged += new System.EventHandler(this.UpdateControls);
            // 
            // rbLandlineFirst
            // 
            this.rbLandlineFirst.Location = new System.Drawing.Point(128, 1);
            this.rbLandlineFirst.Name = "rbLandlineFirst";
            this.rbLandlineFirst.Properties.Caption = "Landline first";
            this.rbLandlineFirst.Properties.RadioGroupIndex = 0;
            this.rbLandlineFirst.Size = new System.Drawing.Size(110, 19);
            this.rbLandlineFirst.TabIndex = 0;
            this.rbLandlineFirst.CheckedChanged += new System.EventHandler(this.UpdateControls);
            // 
            // rbMobileFirst
            // 
            this.rbMobileFirst.Location = new System.Drawing.Point(3, 1);
            this.rbMobileFirst.Name = "rbMobileFirst";
            this.rbMobileFirst.Properties.Caption = "Mobile first";
            this.rbMobileFirst.Properties.RadioGroupIndex = 0;
            this.rbMobileFirst.Size = new System.Drawing.Size(81, 19);
            this.rbMobileFirst.TabIndex = 0;
            this.rbMobileFirst.CheckedChanged += new System.EventHandler(this.UpdateControls);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Lavender;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(524, 8);
            this.panel4.TabIndex = 14;
            // 
            // lbSetupTextAnywhere
            // 
            this.lbSetupTextAnywhere.AutoSize = true;
            this.lbSetupTextAnywhere.Location = new System.Drawing.Point(-460, -460);
            this.lbSetupTextAnywhere.Name = "lbSetupTextAnywhere";
            this.lbSetupTextAnywhere.Size = new System.Drawing.Size(184, 13);
            this.lbSetupTextAnywhere.TabIndex = 0;
            this.lbSetupTextAnywhere.TabStop = true;
            this.lbSetupTextAnywhere.Text = "Utilites -> Setup -> Setup email system,";
            this.lbSetupTextAnywhere.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbSetupTextAnywhere_LinkClicked);
            // 
            // lbSetupEmail
            // 
            this.lbSetupEmail.AutoSize = true;
            this.lbSetupEmail.Location = new System.Drawing.Point(-460, -460);
            this.lbSetupEmail.Name = "lbSetupEmail";
            this.lbSetupEmail.Size = new System.Drawing.Size(184, 13);
            this.lbSetupEmail.TabIndex = 0;
            this.lbSetupEmail.TabStop = true;
            this.lbSetupEmail.Text = "Utilites -> Setup -> Setup email system,";
            this.lbSetupEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbSetupEmail_LinkClicked);
            // 
            // frmContactPatient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 469);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.captionBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmContactPatient";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.cbSMS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLetter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edLetterReports.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            this.pnlSetupTextAnywhere.ResumeLayout(false);
            this.pnlSetupTextAnywhere.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).EndInit();
            this.pnlSetupEmail.ResumeLayout(false);
            this.pnlSetupEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo2)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPref.Properties)).EndInit();
            this.pnlAppReminderOps.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbMobileOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbLandlineFirst.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbMobileFirst.Properties)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit cbSMS;
        private ucSMSEditor ucSMSEditor1;
        private DevExpress.XtraEditors.CheckEdit cbEmail;
        private ucEmailEditor ucEmailEditor1;
        private DevExpress.XtraEditors.CheckEdit cbLetter;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.ComboBoxEdit edLetterReports;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private System.Windows.Forms.Panel pnlSetupTextAnywhere;
        protected System.Windows.Forms.PictureBox imgInfo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.LinkLabel lbSetupTextAnywhere;
        private System.Windows.Forms.Panel pnlSetupEmail;
        protected System.Windows.Forms.PictureBox imgInfo2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lbSetupEmail;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.ComboBoxEdit cbPref;
        private System.Windows.Forms.Panel pnlAppReminderOps;
        private DevExpress.XtraEditors.CheckEdit rbMobileOnly;
        private DevExpress.XtraEditors.CheckEdit rbLandlineFirst;
        private DevExpress.XtraEditors.CheckEdit rbMobileFirst;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.LinkLabel lbSetupEmail2;
        private System.Windows.Forms.LinkLabel lbSetupTextAnywhere2;
        private System.Windows.Forms.Label label4;
        private DraraTix.CaptionBar captionBar1;
    }
}
