namespace ClinicOffice
{
    partial class frmPasswordComplexity
    {
        private System.ComponentModel.IContainer components = null;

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
            this.panel3 = new System.Windows.Forms.Panel();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.edMinLength = new DevExpress.XtraEditors.SpinEdit();
            this.cbRequireMixedCase = new DevExpress.XtraEditors.CheckEdit();
            this.cbRequireDigit = new DevExpress.XtraEditors.CheckEdit();
            this.cbRequireSpecial = new DevExpress.XtraEditors.CheckEdit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btOK);
            this.panel3.Controls.Add(this.btCancel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(360, 44);
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(190, 10);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 24);
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(273, 10);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 24);
            this.btCancel.Text = "Cancel";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(15, 18);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Minimum length:";
            // 
            // edMinLength
            // 
            this.edMinLength.Location = new System.Drawing.Point(130, 15);
            this.edMinLength.Name = "edMinLength";
            this.edMinLength.Properties.IsFloatValue = false;
            this.edMinLength.Size = new System.Drawing.Size(70, 20);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(210, 18);
            this.labelControl2.Name = "labelControl2";
            // 
            // cbRequireMixedCase
            // 
            this.cbRequireMixedCase.Location = new System.Drawing.Point(13, 50);
            this.cbRequireMixedCase.Name = "cbRequireMixedCase";
            this.cbRequireMixedCase.Properties.Caption = "Require upper and lower case letters";
            this.cbRequireMixedCase.Size = new System.Drawing.Size(330, 20);
            // 
            // cbRequireDigit
            // 
            this.cbRequireDigit.Location = new System.Drawing.Point(13, 75);
            this.cbRequireDigit.Name = "cbRequireDigit";
            this.cbRequireDigit.Properties.Caption = "Require a digit";
            this.cbRequireDigit.Size = new System.Drawing.Size(330, 20);
            // 
            // cbRequireSpecial
            // 
            this.cbRequireSpecial.Location = new System.Drawing.Point(13, 100);
            this.cbRequireSpecial.Name = "cbRequireSpecial";
            this.cbRequireSpecial.Properties.Caption = "Require a special character";
            this.cbRequireSpecial.Size = new System.Drawing.Size(330, 20);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(15, 130);
            this.labelControl5.Name = "labelControl5";
            // 
            // frmPasswordComplexity
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(360, 200);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.edMinLength);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.cbRequireMixedCase);
            this.Controls.Add(this.cbRequireDigit);
            this.Controls.Add(this.cbRequireSpecial);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPasswordComplexity";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Password Complexity";
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit edMinLength;
        private DevExpress.XtraEditors.CheckEdit cbRequireMixedCase;
        private DevExpress.XtraEditors.CheckEdit cbRequireDigit;
        private DevExpress.XtraEditors.CheckEdit cbRequireSpecial;
        private System.Windows.Forms.Panel panel3;
    }
}
