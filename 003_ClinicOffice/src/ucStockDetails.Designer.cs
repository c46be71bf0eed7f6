namespace ClinicOffice
{
    partial class ucStockDetails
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
            this.cbMonitorStock = new DevExpress.XtraEditors.CheckEdit();
            this.edInStock = new DevExpress.XtraEditors.SpinEdit();
            this.edReorderQuantity = new DevExpress.XtraEditors.SpinEdit();
            this.edReorderReminder = new DevExpress.XtraEditors.SpinEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cbMonitorStock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edInStock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edReorderQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edReorderReminder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cbMonitorStock
            // 
            this.cbMonitorStock.Location = new System.Drawing.Point(8, 8);
            this.cbMonitorStock.Name = "cbMonitorStock";
            this.cbMonitorStock.Properties.Caption = "Monitor stock levels";
            this.cbMonitorStock.Size = new System.Drawing.Size(150, 19);
            this.cbMonitorStock.TabIndex = 19;
            this.cbMonitorStock.CheckedChanged += new System.EventHandler(this.EditValueChanged);
            // 
            // edInStock
            // 
            this.edInStock.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.edInStock.Location = new System.Drawing.Point(48, 32);
            this.edInStock.Name = "edInStock";
            this.edInStock.Properties.AllowMouseWheel = false;
            this.edInStock.Properties.EditFormat.FormatString = "n0";
            this.edInStock.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edInStock.Properties.IsFloatValue = false;
            this.edInStock.Properties.Mask.EditMask = "d";
            this.edInStock.Properties.MaxLength = 8;
            this.edInStock.Size = new System.Drawing.Size(88, 20);
            this.edInStock.TabIndex = 23;
            this.edInStock.EditValueChanged += new System.EventHandler(this.EditValueChanged);
            // 
            // edReorderQuantity
            // 
            this.edReorderQuantity.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.edReorderQuantity.Location = new System.Drawing.Point(48, 56);
            this.edReorderQuantity.Name = "edReorderQuantity";
            this.edReorderQuantity.Properties.AllowMouseWheel = false;
            this.edReorderQuantity.Properties.EditFormat.FormatString = "n0";
            this.edReorderQuantity.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edReorderQuantity.Properties.IsFloatValue = false;
            this.edReorderQuantity.Properties.Mask.EditMask = "d";
            this.edReorderQuantity.Properties.MaxLength = 8;
            this.edReorderQuantity.Size = new System.Drawing.Size(88, 20);
            this.edReorderQuantity.TabIndex = 23;
            this.edReorderQuantity.EditValueChanged += new System.EventHandler(this.EditValueChanged);
            // 
            // edReorderReminder
            // 
            this.edReorderReminder.Location = new System.Drawing.Point(48, 80);
            this.edReorderReminder.Name = "edReorderReminder";
            this.edReorderReminder.Properties.AllowMouseWheel = false;
            this.edReorderReminder.Properties.EditFormat.FormatString = "n0";
            this.edReorderReminder.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edReorderReminder.Properties.IsFloatValue = false;
            this.edReorderReminder.Properties.Mask.EditMask = "d";
            this.edReorderReminder.Properties.MaxLength = 8;
            this.edReorderReminder.Size = new System.Drawing.Size(88, 20);
            this.edReorderReminder.TabIndex = 23;
            this.edReorderReminder.EditValueChanged += new System.EventHandler(this.EditValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "Stock";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "Reorder";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 26;
            this.label3.Text = "Reminder";
            // 
            // ucStockDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.edReorderReminder);
            this.Controls.Add(this.edReorderQuantity);
            this.Controls.Add(this.edInStock);
            this.Controls.Add(this.cbMonitorStock);
            this.Name = "ucStockDetails";
            this.Size = new System.Drawing.Size(168, 111);
            ((System.ComponentModel.ISupportInitialize)(this.cbMonitorStock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edInStock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edReorderQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edReorderReminder.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit cbMonitorStock;
        private DevExpress.XtraEditors.SpinEdit edReorderQuantity;
        private DevExpress.XtraEditors.SpinEdit edReorderReminder;
        private DevExpress.XtraEditors.SpinEdit edInStock;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

    }
}
