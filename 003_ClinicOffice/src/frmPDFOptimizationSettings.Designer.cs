namespace ClinicOffice
{
    partial class frmPDFOptimizationSettings
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.LabelControl label2;
        private DraraTix.HyperlinkLabel lbResetToDefault;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TrackBarControl tbPDFSize;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl lbSize;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SpinEdit edMinSaving;
        private DevExpress.XtraEditors.LabelControl labelControl3;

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
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.lbResetToDefault = new DraraTix.HyperlinkLabel();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tbPDFSize = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.lbSize = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.edMinSaving = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 12);
            this.label2.Name = "label2";
            this.label2.Text = "PDF Optimization";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 40);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Text = "Optimize PDF files larger than:";
            // 
            // lbSize
            // 
            this.lbSize.Location = new System.Drawing.Point(200, 40);
            this.lbSize.Name = "lbSize";
            this.lbSize.Text = "";
            // 
            // tbPDFSize
            // 
            this.tbPDFSize.Location = new System.Drawing.Point(12, 62);
            this.tbPDFSize.Name = "tbPDFSize";
            this.tbPDFSize.Properties.Minimum = 0;
            this.tbPDFSize.Properties.Maximum = 30;
            this.tbPDFSize.Size = new System.Drawing.Size(330, 45);
            this.tbPDFSize.EditValueChanged += new System.EventHandler(this.rangeTrackBarControl1_EditValueChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(12, 110);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Text = "Always";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(310, 110);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Text = "Never";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 140);
            this.label3.Name = "label3";
            this.label3.Text = "Only keep the optimized file if it saves at least:";
            // 
            // edMinSaving
            // 
            this.edMinSaving.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.edMinSaving.Location = new System.Drawing.Point(12, 162);
            this.edMinSaving.Name = "edMinSaving";
            this.edMinSaving.Properties.IsFloatValue = false;
            this.edMinSaving.Properties.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.edMinSaving.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.edMinSaving.Size = new System.Drawing.Size(60, 20);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(78, 165);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Text = "%";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 195);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "Optimization reduces the size of exported PDF files.";
            // 
            // lbResetToDefault
            // 
            this.lbResetToDefault.Location = new System.Drawing.Point(12, 14);
            this.lbResetToDefault.Name = "lbResetToDefault";
            this.lbResetToDefault.Size = new System.Drawing.Size(100, 16);
            this.lbResetToDefault.Text = "Reset to default";
            this.lbResetToDefault.Click += new System.EventHandler(this.lbResetToDefault_Click);
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(186, 10);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(267, 10);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.Text = "Cancel";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lbResetToDefault);
            this.panel3.Controls.Add(this.btOK);
            this.panel3.Controls.Add(this.btCancel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(354, 44);
            // 
            // frmPDFOptimizationSettings
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(354, 264);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.lbSize);
            this.Controls.Add(this.tbPDFSize);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.edMinSaving);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPDFOptimizationSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PDF Optimization Settings";
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
