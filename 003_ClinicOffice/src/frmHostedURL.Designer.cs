namespace ClinicOffice
{
    partial class frmHostedURL
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lbTitle;
        private DevExpress.XtraEditors.LabelControl lbSubTitle;
        private DevExpress.XtraEditors.TextEdit edURL;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.SimpleButton btCopy;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label10;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private System.Windows.Forms.PictureBox imgTitle;
        private System.Windows.Forms.Panel panel1;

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
            this.lbTitle = new DevExpress.XtraEditors.LabelControl();
            this.lbSubTitle = new DevExpress.XtraEditors.LabelControl();
            this.edURL = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.btCopy = new DevExpress.XtraEditors.SimpleButton();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label10 = new DevExpress.XtraEditors.LabelControl();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.imgTitle = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.imgTitle)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgTitle
            // 
            this.imgTitle.Location = new System.Drawing.Point(12, 12);
            this.imgTitle.Name = "imgTitle";
            this.imgTitle.Size = new System.Drawing.Size(48, 48);
            this.imgTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lbTitle
            // 
            this.lbTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbTitle.Location = new System.Drawing.Point(72, 14);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Text = "Report Support";
            // 
            // lbSubTitle
            // 
            this.lbSubTitle.Location = new System.Drawing.Point(72, 42);
            this.lbSubTitle.Name = "lbSubTitle";
            this.lbSubTitle.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 80);
            this.label3.Name = "label3";
            this.label3.Text = "1.";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(32, 80);
            this.label4.Name = "label4";
            this.label4.Text = "Copy the address below.";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 136);
            this.label5.Name = "label5";
            this.label5.Text = "2.";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(32, 136);
            this.label6.Name = "label6";
            this.label6.Text = "Paste it into the web browser on your local computer.";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 160);
            this.label7.Name = "label7";
            this.label7.Text = "3.";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(32, 160);
            this.label10.Name = "label10";
            this.label10.Text = "Follow the instructions given by the support team.";
            // 
            // edURL
            // 
            this.edURL.Location = new System.Drawing.Point(32, 102);
            this.edURL.Name = "edURL";
            this.edURL.Properties.ReadOnly = true;
            this.edURL.Size = new System.Drawing.Size(300, 20);
            this.edURL.Click += new System.EventHandler(this.edURL_Click);
            this.edURL.Enter += new System.EventHandler(this.edURL_Enter);
            // 
            // btCopy
            // 
            this.btCopy.Location = new System.Drawing.Point(338, 100);
            this.btCopy.Name = "btCopy";
            this.btCopy.Size = new System.Drawing.Size(75, 23);
            this.btCopy.Text = "Copy";
            this.btCopy.Click += new System.EventHandler(this.btCopy_Click);
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(338, 10);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(425, 44);
            // 
            // frmHostedURL
            // 
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(425, 236);
            this.Controls.Add(this.imgTitle);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbSubTitle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.edURL);
            this.Controls.Add(this.btCopy);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHostedURL";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Support";
            this.Shown += new System.EventHandler(this.frmHostedURL_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.imgTitle)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
