namespace ClinicOffice
{
    partial class ucSMSEditor2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSMSEditor2));
            this.btInsert = new DevExpress.XtraEditors.DropDownButton();
            this.bbiTemplateSave = new DevExpress.XtraBars.BarButtonItem();
            this.bbiTemplateDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btTemplates = new DevExpress.XtraEditors.DropDownButton();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider();
            this.imgInfo = new System.Windows.Forms.PictureBox();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.lbChars = new DevExpress.XtraEditors.LabelControl();
            this.myHelpTip1 = new ClinicOffice.MyHelpTip();
            this.pnlSetupSMS = new System.Windows.Forms.Panel();
            this.lbSetupSMS = new DraraTix.HyperlinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).BeginInit();
            this.pnlSetupSMS.SuspendLayout();
            this.SuspendLayout();
            // 
            // btInsert
            // 
            this.btInsert.Cursor = System.Windows.Forms.Cursors.Default;
            this.btInsert.Location = new System.Drawing.Point(195, 261);
            this.btInsert.Name = "btInsert";
            this.btInsert.Size = new System.Drawing.Size(195, 36);
            this.btInsert.TabIndex = 3;
            this.btInsert.Text = "&Insert Field";
            this.btInsert.ToolTip = "Insert Mail Merge Fields such as {PatientFirstName}";
            // 
            // bbiTemplateSave
            // 
            this.bbiTemplateSave.CategoryGuid = new System.Guid("9a091223-969c-4288-88f4-25a1c7420dc4");
            this.bbiTemplateSave.Glyph = global::ClinicOffice.Properties.Resources.save16;
            this.bbiTemplateSave.Id = 2;
            this.bbiTemplateSave.Name = "bbiTemplateSave";
            this.bbiTemplateSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiTemplateSave_ItemClick);
            // 
            // bbiTemplateDelete
            // 
            this.bbiTemplateDelete.CategoryGuid = new System.Guid("9a091223-969c-4288-88f4-25a1c7420dc4");
            this.bbiTemplateDelete.Glyph = global::ClinicOffice.Properties.Resources.delete16;
            this.bbiTemplateDelete.Id = 3;
            this.bbiTemplateDelete.Name = "bbiTemplateDelete";
            this.bbiTemplateDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiTemplateDelete_ItemClick);
            // 
            // btTemplates
            // 
            this.btTemplates.Cursor = System.Windows.Forms.Cursors.Default;
            this.btTemplates.Location = new System.Drawing.Point(0, 261);
            this.btTemplates.Name = "btTemplates";
            this.btTemplates.Size = new System.Drawing.Size(194, 36);
            this.btTemplates.TabIndex = 1;
            this.btTemplates.Text = "Templates";
            this.btTemplates.ToolTip = "Contains pre-defined SMS messages";
            // 
            // memoEdit1
            // 
            this.memoEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.memoEdit1.Location = new System.Drawing.Point(0, 48);
            this.memoEdit1.MaximumSize = new System.Drawing.Size(390, 205);
            this.memoEdit1.MinimumSize = new System.Drawing.Size(390, 205);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.memoEdit1.Properties.Appearance.Options.UseFont = true;
            this.memoEdit1.Size = new System.Drawing.Size(390, 205);
            this.memoEdit1.TabIndex = 0;
            this.memoEdit1.EditValueChanged += new System.EventHandler(this.memoEdit1_EditValueChanged);
            // 
            // imgInfo
            // 
            this.imgInfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.imgInfo.Image = ((System.Drawing.Image)(resources.GetObject("imgInfo.Image")));
            this.imgInfo.Location = new System.Drawing.Point(0, 13);
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Size = new System.Drawing.Size(22, 22);
            this.imgInfo.TabIndex = 18;
            this.imgInfo.TabStop = false;
            // 
            // label9
            // 
            this.label9.Appearance.FontSizeDelta = 1;
            this.label9.Location = new System.Drawing.Point(27, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(338, 24);
            this.label9.TabIndex = 19;
            this.label9.Text = "To use this feature, you must configure your SMS Service";
            // 
            // lbChars
            // 
            this.lbChars.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbChars.Location = new System.Drawing.Point(308, 28);
            this.lbChars.Name = "lbChars";
            this.lbChars.Size = new System.Drawing.Size(82, 13);
            this.lbChars.TabIndex = 23;
            this.lbChars.Text = "Characters 163";
            // 
            // myHelpTip1
            // 
            this.myHelpTip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.myHelpTip1.Appearance.BackColor = System.Drawing.Color.White;
            this.myHelpTip1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.myHelpTip1.Appearance.Options.UseBackColor = true;
            this.myHelpTip1.Appearance.Options.UseFont = true;
            this.myHelpTip1.AppearanceButton.Normal.BorderColor = System.Drawing.Color.Gray;
            this.myHelpTip1.AppearanceButton.Normal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.myHelpTip1.AppearanceButton.Normal.Options.UseBorderColor = true;
            this.myHelpTip1.AppearanceButton.Normal.Options.UseFont = true;
            this.myHelpTip1.Data = resources.GetString("myHelpTip1.Data");
            this.myHelpTip1.Location = new System.Drawing.Point(232, 24);
            this.myHelpTip1.Mode = ClinicOffice.MyHelpTip.eMode.Collapsed;
            this.myHelpTip1.Name = "myHelpTip1";
            this.myHelpTip1.ShowMode = ClinicOffice.MyHelpTip.eShowMode.Simple;
            this.myHelpTip1.Size = new System.Drawing.Size(23, 232);
            this.myHelpTip1.TabIndex = 24;
            // 
            // pnlSetupSMS
            // 
            this.pnlSetupSMS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSetupSMS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(231)))), ((int)(((byte)(226)))));
            this.pnlSetupSMS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSetupSMS.Controls.Add(this.imgInfo);
            this.pnlSetupSMS.Controls.Add(this.label9);
            this.pnlSetupSMS.Controls.Add(this.lbSetupSMS);
            this.pnlSetupSMS.Location = new System.Drawing.Point(4, 52);
            this.pnlSetupSMS.Name = "pnlSetupSMS";
            this.pnlSetupSMS.Size = new System.Drawing.Size(384, 103);
            this.pnlSetupSMS.TabIndex = 25;
            // 
            // lbSetupSMS
            // 
            this.lbSetupSMS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSetupSMS.ButtonMode = false;
            this.lbSetupSMS.ForceToolTipText = null;
            this.lbSetupSMS.Image = null;
            this.lbSetupSMS.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbSetupSMS.LinkArgument = null;
            this.lbSetupSMS.LinkBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbSetupSMS.Location = new System.Drawing.Point(27, 42);
            this.lbSetupSMS.Name = "lbSetupSMS";
            this.lbSetupSMS.Size = new System.Drawing.Size(339, 18);
            this.lbSetupSMS.TabIndex = 0;
            this.lbSetupSMS.Text = "Configure SMS Service";
            this.lbSetupSMS.TextDecoration = System.Drawing.FontStyle.Regular;
            this.lbSetupSMS.Click += new System.EventHandler(this.lbSetupSMS_Click);
            // 
            // ucSMSEditor2
            // 
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSetupSMS);
            this.Controls.Add(this.myHelpTip1);
            this.Controls.Add(this.lbChars);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.btTemplates);
            this.Controls.Add(this.btInsert);
            this.Name = "ucSMSEditor2";
            this.Size = new System.Drawing.Size(390, 298);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).EndInit();
            this.pnlSetupSMS.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.DropDownButton btInsert;
        private DevExpress.XtraBars.BarButtonItem bbiTemplateSave;
        private DevExpress.XtraBars.BarButtonItem bbiTemplateDelete;
        private DevExpress.XtraEditors.DropDownButton btTemplates;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private DevExpress.XtraEditors.LabelControl lbChars;
        private MyHelpTip myHelpTip1;
        private System.Windows.Forms.Panel pnlSetupSMS;
        protected System.Windows.Forms.PictureBox imgInfo;
        private DevExpress.XtraEditors.LabelControl label9;
        private DraraTix.HyperlinkLabel lbSetupSMS;
    }
}
