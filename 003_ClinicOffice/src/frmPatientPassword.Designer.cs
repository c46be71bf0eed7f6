namespace ClinicOffice
{
    public partial class frmPatientPassword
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.edPassword2 = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.edPassword1 = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lbPatient = new System.Windows.Forms.Label();
            this.cbProtectionType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.btRemovePasswd = new DevExpress.XtraEditors.SimpleButton();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.captionBar1 = new DraraTix.CaptionBar();
            ((System.ComponentModel.ISupportInitialize)(this.edPassword2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPassword1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProtectionType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 155);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(334, 48);
            this.panel1.TabIndex = 0;
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(66, 163);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(116, 33);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(194, 163);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(94, 33);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            // 
            // edPassword2
            // 
            this.edPassword2.Location = new System.Drawing.Point(147, 98);
            this.edPassword2.Name = "edPassword2";
            this.edPassword2.Properties.PasswordChar = '*';
            this.edPassword2.Size = new System.Drawing.Size(166, 20);
            this.edPassword2.TabIndex = 22;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 101);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(136, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "Confirm Patient Password:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edPassword1
            // 
            this.edPassword1.Location = new System.Drawing.Point(147, 72);
            this.edPassword1.Name = "edPassword1";
            this.edPassword1.Properties.PasswordChar = '*';
            this.edPassword1.Size = new System.Drawing.Size(166, 20);
            this.edPassword1.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(129, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "New Patient Password:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(73, 45);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "Patient Name:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbPatient
            // 
            this.lbPatient.AutoSize = true;
            this.lbPatient.Location = new System.Drawing.Point(147, 45);
            this.lbPatient.Name = "lbPatient";
            this.lbPatient.Size = new System.Drawing.Size(70, 13);
            this.lbPatient.TabIndex = 18;
            this.lbPatient.Text = "Your Patient";
            this.lbPatient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbProtectionType
            // 
            this.cbProtectionType.Location = new System.Drawing.Point(147, 124);
            this.cbProtectionType.Name = "cbProtectionType";
            this.cbProtectionType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), DevExpress.Utils.SerializableAppearanceObject.Default, null, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.cbProtectionType.Size = new System.Drawing.Size(166, 20);
            this.cbProtectionType.TabIndex = 24;
            this.cbProtectionType.SelectedIndexChanged += new System.EventHandler(this.cbRestrictionType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(31, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Level of Protection:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btRemovePasswd
            // 
            this.btRemovePasswd.Location = new System.Drawing.Point(194, 163);
            this.btRemovePasswd.Name = "btRemovePasswd";
            this.btRemovePasswd.Size = new System.Drawing.Size(94, 33);
            this.btRemovePasswd.TabIndex = 2;
            this.btRemovePasswd.Text = "Password";
            this.btRemovePasswd.Click += new System.EventHandler(this.btRemovePasswd_Click);
            // 
            // captionBar1
            // 
            this.captionBar1.CaptionText = "Manage Patient Password";
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Location = new System.Drawing.Point(0, 0);
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Size = new System.Drawing.Size(334, 40);
            this.captionBar1.SubCaptionText = "a subcaption will go here";
            this.captionBar1.TabIndex = 26;
            this.captionBar1.Text = "captionBar1";
            // 
            // frmPatientPassword
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(334, 203);
            this.Controls.Add(this.btRemovePasswd);
            this.Controls.Add(this.captionBar1);
            this.Controls.Add(this.cbProtectionType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.edPassword2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.edPassword1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lbPatient);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPatientPassword";
            this.Text = "Patient Password";
            ((System.ComponentModel.ISupportInitialize)(this.edPassword2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPassword1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProtectionType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.TextEdit edPassword2;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.TextEdit edPassword1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lbPatient;
        private DevExpress.XtraEditors.ComboBoxEdit cbProtectionType;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btRemovePasswd;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private DraraTix.CaptionBar captionBar1;
    }
}
