namespace ClinicOffice
{
    partial class frmCopyWorkingHours
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.DateEdit edBetween1;
        private DevExpress.XtraEditors.DateEdit edBetween2;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlBottom;
        private DevExpress.XtraEditors.LabelControl lbTime;
        private DevExpress.XtraEditors.RadioGroup rgCopyType;
        private DevExpress.XtraEditors.RadioGroup rgDefinedCopy;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl lbFrom;
        private DevExpress.XtraEditors.LabelControl lbTo;
        private DevExpress.XtraEditors.CheckEdit cbMonday;
        private DevExpress.XtraEditors.CheckEdit cbSunday;
        private DevExpress.XtraEditors.CheckEdit cbSaturday;
        private DevExpress.XtraEditors.CheckEdit cbFriday;
        private DevExpress.XtraEditors.CheckEdit cbThursday;
        private DevExpress.XtraEditors.CheckEdit cbWednesday;
        private DevExpress.XtraEditors.CheckEdit cbTuesday;
        private DevExpress.XtraEditors.LabelControl label4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlAdvanced;
        private DevExpress.XtraEditors.CheckEdit rbSimpleCopy;
        private DevExpress.XtraEditors.CheckEdit rbAdvanced;
        private DevExpress.XtraEditors.LabelControl label5;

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
            this.edBetween1 = new DevExpress.XtraEditors.DateEdit();
            this.edBetween2 = new DevExpress.XtraEditors.DateEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lbTime = new DevExpress.XtraEditors.LabelControl();
            this.rgCopyType = new DevExpress.XtraEditors.RadioGroup();
            this.rgDefinedCopy = new DevExpress.XtraEditors.RadioGroup();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.lbFrom = new DevExpress.XtraEditors.LabelControl();
            this.lbTo = new DevExpress.XtraEditors.LabelControl();
            this.cbMonday = new DevExpress.XtraEditors.CheckEdit();
            this.cbSunday = new DevExpress.XtraEditors.CheckEdit();
            this.cbSaturday = new DevExpress.XtraEditors.CheckEdit();
            this.cbFriday = new DevExpress.XtraEditors.CheckEdit();
            this.cbThursday = new DevExpress.XtraEditors.CheckEdit();
            this.cbWednesday = new DevExpress.XtraEditors.CheckEdit();
            this.cbTuesday = new DevExpress.XtraEditors.CheckEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.rbSimpleCopy = new DevExpress.XtraEditors.CheckEdit();
            this.rbAdvanced = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.panel1.SuspendLayout();
            this.pnlAdvanced.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 10);
            this.label2.Name = "label2";
            this.label2.Text = "From:";
            // 
            // lbFrom
            // 
            this.lbFrom.Location = new System.Drawing.Point(60, 10);
            this.lbFrom.Name = "lbFrom";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 30);
            this.label3.Name = "label3";
            this.label3.Text = "To:";
            // 
            // lbTo
            // 
            this.lbTo.Location = new System.Drawing.Point(60, 30);
            this.lbTo.Name = "lbTo";
            // 
            // rbSimpleCopy
            // 
            this.rbSimpleCopy.Location = new System.Drawing.Point(10, 55);
            this.rbSimpleCopy.Name = "rbSimpleCopy";
            this.rbSimpleCopy.Properties.Caption = "Simple copy";
            this.rbSimpleCopy.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbSimpleCopy.Properties.RadioGroupIndex = 1;
            this.rbSimpleCopy.Size = new System.Drawing.Size(150, 19);
            this.rbSimpleCopy.CheckedChanged += new System.EventHandler(this.rbSimpleCopy_CheckedChanged);
            // 
            // rbAdvanced
            // 
            this.rbAdvanced.Location = new System.Drawing.Point(170, 55);
            this.rbAdvanced.Name = "rbAdvanced";
            this.rbAdvanced.Properties.Caption = "Advanced";
            this.rbAdvanced.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbAdvanced.Properties.RadioGroupIndex = 1;
            this.rbAdvanced.Size = new System.Drawing.Size(150, 19);
            this.rbAdvanced.TabStop = false;
            this.rbAdvanced.CheckedChanged += new System.EventHandler(this.rbAdvanced_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lbFrom);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lbTo);
            this.panel1.Controls.Add(this.rbSimpleCopy);
            this.panel1.Controls.Add(this.rbAdvanced);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 80);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(10, 8);
            this.label5.Name = "label5";
            this.label5.Text = "Copy:";
            // 
            // rgCopyType
            // 
            this.rgCopyType.Location = new System.Drawing.Point(60, 5);
            this.rgCopyType.Name = "rgCopyType";
            this.rgCopyType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Both"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Defaults only"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Defined only")});
            this.rgCopyType.Size = new System.Drawing.Size(340, 30);
            this.rgCopyType.SelectedIndexChanged += new System.EventHandler(this.rgCopyType_SelectedIndexChanged);
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.Controls.Add(this.label5);
            this.pnlAdvanced.Controls.Add(this.rgCopyType);
            this.pnlAdvanced.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(420, 40);
            // 
            // lbTime
            // 
            this.lbTime.Location = new System.Drawing.Point(10, 8);
            this.lbTime.Name = "lbTime";
            this.lbTime.Text = "Defined hours:";
            // 
            // rgDefinedCopy
            // 
            this.rgDefinedCopy.Location = new System.Drawing.Point(10, 25);
            this.rgDefinedCopy.Name = "rgDefinedCopy";
            this.rgDefinedCopy.Properties.Columns = 3;
            this.rgDefinedCopy.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Current and future"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "All"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Range")});
            this.rgDefinedCopy.Size = new System.Drawing.Size(390, 60);
            this.rgDefinedCopy.SelectedIndexChanged += new System.EventHandler(this.rgDefinedCopy_SelectedIndexChanged);
            // 
            // edBetween1
            // 
            this.edBetween1.Location = new System.Drawing.Point(120, 90);
            this.edBetween1.Name = "edBetween1";
            this.edBetween1.Size = new System.Drawing.Size(110, 20);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(240, 93);
            this.label1.Name = "label1";
            this.label1.Text = "and";
            // 
            // edBetween2
            // 
            this.edBetween2.Location = new System.Drawing.Point(270, 90);
            this.edBetween2.Name = "edBetween2";
            this.edBetween2.Size = new System.Drawing.Size(110, 20);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 120);
            this.label4.Name = "label4";
            this.label4.Text = "Days:";
            // 
            // cbMonday
            // 
            this.cbMonday.Location = new System.Drawing.Point(10, 140);
            this.cbMonday.Name = "cbMonday";
            this.cbMonday.Properties.Caption = "Mon";
            this.cbMonday.Size = new System.Drawing.Size(55, 19);
            // 
            // cbTuesday
            // 
            this.cbTuesday.Location = new System.Drawing.Point(65, 140);
            this.cbTuesday.Name = "cbTuesday";
            this.cbTuesday.Properties.Caption = "Tue";
            this.cbTuesday.Size = new System.Drawing.Size(55, 19);
            // 
            // cbWednesday
            // 
            this.cbWednesday.Location = new System.Drawing.Point(120, 140);
            this.cbWednesday.Name = "cbWednesday";
            this.cbWednesday.Properties.Caption = "Wed";
            this.cbWednesday.Size = new System.Drawing.Size(55, 19);
            // 
            // cbThursday
            // 
            this.cbThursday.Location = new System.Drawing.Point(175, 140);
            this.cbThursday.Name = "cbThursday";
            this.cbThursday.Properties.Caption = "Thu";
            this.cbThursday.Size = new System.Drawing.Size(55, 19);
            // 
            // cbFriday
            // 
            this.cbFriday.Location = new System.Drawing.Point(230, 140);
            this.cbFriday.Name = "cbFriday";
            this.cbFriday.Properties.Caption = "Fri";
            this.cbFriday.Size = new System.Drawing.Size(55, 19);
            // 
            // cbSaturday
            // 
            this.cbSaturday.Location = new System.Drawing.Point(285, 140);
            this.cbSaturday.Name = "cbSaturday";
            this.cbSaturday.Properties.Caption = "Sat";
            this.cbSaturday.Size = new System.Drawing.Size(55, 19);
            // 
            // cbSunday
            // 
            this.cbSunday.Location = new System.Drawing.Point(340, 140);
            this.cbSunday.Name = "cbSunday";
            this.cbSunday.Properties.Caption = "Sun";
            this.cbSunday.Size = new System.Drawing.Size(55, 19);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lbTime);
            this.panel2.Controls.Add(this.rgDefinedCopy);
            this.panel2.Controls.Add(this.edBetween1);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.edBetween2);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.cbMonday);
            this.panel2.Controls.Add(this.cbTuesday);
            this.panel2.Controls.Add(this.cbWednesday);
            this.panel2.Controls.Add(this.cbThursday);
            this.panel2.Controls.Add(this.cbFriday);
            this.panel2.Controls.Add(this.cbSaturday);
            this.panel2.Controls.Add(this.cbSunday);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(250, 8);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(335, 8);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.Text = "Cancel";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btOK);
            this.pnlBottom.Controls.Add(this.btCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(420, 40);
            // 
            // frmCopyWorkingHours
            // 
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(420, 340);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlAdvanced);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCopyWorkingHours";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copy Working Hours";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvanced.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
