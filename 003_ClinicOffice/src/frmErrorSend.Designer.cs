namespace ClinicOffice
{
    partial class frmErrorSend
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
            this.lbLabel = new System.Windows.Forms.Label();
            this.memoDesc = new DevExpress.XtraEditors.MemoEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.edUsername = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.edClinic = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.edEmail = new DevExpress.XtraEditors.TextEdit();
            this.cbAnonymous = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.memoDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edClinic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAnonymous.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbLabel
            // 
            this.lbLabel.Location = new System.Drawing.Point(8, 8);
            this.lbLabel.Name = "lbLabel";
            this.lbLabel.Size = new System.Drawing.Size(380, 20);
            this.lbLabel.Text = "Please describe what you were doing when the error occurred:";
            // 
            // memoDesc
            // 
            this.memoDesc.Location = new System.Drawing.Point(8, 32);
            this.memoDesc.Name = "memoDesc";
            this.memoDesc.Size = new System.Drawing.Size(380, 100);
            this.memoDesc.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 143);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Text = "Name:";
            // 
            // edUsername
            // 
            this.edUsername.Location = new System.Drawing.Point(92, 140);
            this.edUsername.Name = "edUsername";
            this.edUsername.Size = new System.Drawing.Size(180, 20);
            this.edUsername.TabIndex = 1;
            // 
            // cbAnonymous
            // 
            this.cbAnonymous.Location = new System.Drawing.Point(280, 140);
            this.cbAnonymous.Name = "cbAnonymous";
            this.cbAnonymous.Properties.Caption = "Anonymous";
            this.cbAnonymous.Size = new System.Drawing.Size(108, 19);
            this.cbAnonymous.TabIndex = 2;
            this.cbAnonymous.CheckedChanged += new System.EventHandler(this.cbAnonymous_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 169);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.Text = "Clinic:";
            // 
            // edClinic
            // 
            this.edClinic.Location = new System.Drawing.Point(92, 166);
            this.edClinic.Name = "edClinic";
            this.edClinic.Size = new System.Drawing.Size(296, 20);
            this.edClinic.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 195);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 20);
            this.label3.Text = "E-mail:";
            // 
            // edEmail
            // 
            this.edEmail.Location = new System.Drawing.Point(92, 192);
            this.edEmail.Name = "edEmail";
            this.edEmail.Size = new System.Drawing.Size(296, 20);
            this.edEmail.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btOK);
            this.panel1.Controls.Add(this.btCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(396, 40);
            this.panel1.TabIndex = 5;
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(222, 8);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(80, 24);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(308, 8);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(80, 24);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            // 
            // frmErrorSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(396, 262);
            this.Controls.Add(this.lbLabel);
            this.Controls.Add(this.memoDesc);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.edUsername);
            this.Controls.Add(this.cbAnonymous);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.edClinic);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.edEmail);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmErrorSend";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send Error Report";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmErrorSend_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.memoDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edClinic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAnonymous.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private System.Windows.Forms.Label lbLabel;
        private DevExpress.XtraEditors.MemoEdit memoDesc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit edClinic;
        private DevExpress.XtraEditors.TextEdit edUsername;
        private DevExpress.XtraEditors.TextEdit edEmail;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.CheckEdit cbAnonymous;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
    }
}
