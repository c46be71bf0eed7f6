namespace ClinicOffice
{
    partial class frmFormDesign
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.images16 = new System.Windows.Forms.ImageList(this.components);
            this.images32 = new System.Windows.Forms.ImageList(this.components);
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbiDesignSave = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDesignCustomListEditor = new DevExpress.XtraBars.BarButtonItem();
            this.bsiAddField = new DevExpress.XtraBars.BarSubItem();
            this.bbiAddTextField = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddMemoField = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddListField = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddCheckboxField = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddDateField = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddNumberField = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddDecimalField = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddPatientLookupField = new DevExpress.XtraBars.BarButtonItem();
            this.bsiStatusText = new DevExpress.XtraBars.BarStaticItem();
            this.bbiPreviewMode = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDesignMode = new DevExpress.XtraBars.BarButtonItem();
            this.bbiClose = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            this.SuspendLayout();
            // 
            // images16
            // 
            this.images16.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.images16.ImageSize = new System.Drawing.Size(16, 16);
            this.images16.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // images32
            // 
            this.images32.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.images32.ImageSize = new System.Drawing.Size(32, 32);
            this.images32.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonText = null;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Images = this.images16;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.bbiDesignSave,
            this.bbiDesignCustomListEditor,
            this.bsiAddField,
            this.bbiAddTextField,
            this.bbiAddMemoField,
            this.bbiAddListField,
            this.bbiAddCheckboxField,
            this.bbiAddDateField,
            this.bbiAddNumberField,
            this.bbiAddDecimalField,
            this.bsiStatusText,
            this.bbiPreviewMode,
            this.bbiDesignMode,
            this.bbiClose,
            this.bbiAddPatientLookupField});
            this.ribbonControl1.LargeImages = this.images32;
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 16;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.Size = new System.Drawing.Size(784, 144);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            // 
            // bbiDesignSave
            // 
            this.bbiDesignSave.Caption = "Save";
            this.bbiDesignSave.Id = 1;
            this.bbiDesignSave.Name = "bbiDesignSave";
            this.bbiDesignSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignSave_ItemClick);
            // 
            // bbiDesignCustomListEditor
            // 
            this.bbiDesignCustomListEditor.Caption = "Edit lists";
            this.bbiDesignCustomListEditor.Id = 2;
            this.bbiDesignCustomListEditor.Name = "bbiDesignCustomListEditor";
            this.bbiDesignCustomListEditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignCustomListEditor_ItemClick);
            // 
            // bsiAddField
            // 
            this.bsiAddField.Caption = "Add field";
            this.bsiAddField.Id = 3;
            this.bsiAddField.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddTextField),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddMemoField),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddListField),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddCheckboxField),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddDateField),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddNumberField),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddDecimalField),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddPatientLookupField)});
            this.bsiAddField.Name = "bsiAddField";
            // 
            // bbiAddTextField
            // 
            this.bbiAddTextField.Caption = "Text field";
            this.bbiAddTextField.Id = 4;
            this.bbiAddTextField.Name = "bbiAddTextField";
            this.bbiAddTextField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddTextField_ItemClick);
            // 
            // bbiAddMemoField
            // 
            this.bbiAddMemoField.Caption = "Memo field";
            this.bbiAddMemoField.Id = 5;
            this.bbiAddMemoField.Name = "bbiAddMemoField";
            this.bbiAddMemoField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddMemoField_ItemClick);
            // 
            // bbiAddListField
            // 
            this.bbiAddListField.Caption = "List field";
            this.bbiAddListField.Id = 6;
            this.bbiAddListField.Name = "bbiAddListField";
            this.bbiAddListField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddListField_ItemClick);
            // 
            // bbiAddCheckboxField
            // 
            this.bbiAddCheckboxField.Caption = "Checkbox field";
            this.bbiAddCheckboxField.Id = 7;
            this.bbiAddCheckboxField.Name = "bbiAddCheckboxField";
            this.bbiAddCheckboxField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddCheckboxField_ItemClick);
            // 
            // bbiAddDateField
            // 
            this.bbiAddDateField.Caption = "Date field";
            this.bbiAddDateField.Id = 8;
            this.bbiAddDateField.Name = "bbiAddDateField";
            this.bbiAddDateField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddDateField_ItemClick);
            // 
            // bbiAddNumberField
            // 
            this.bbiAddNumberField.Caption = "Number field";
            this.bbiAddNumberField.Id = 9;
            this.bbiAddNumberField.Name = "bbiAddNumberField";
            this.bbiAddNumberField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddNumberField_ItemClick);
            // 
            // bbiAddDecimalField
            // 
            this.bbiAddDecimalField.Caption = "Decimal field";
            this.bbiAddDecimalField.Id = 10;
            this.bbiAddDecimalField.Name = "bbiAddDecimalField";
            this.bbiAddDecimalField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddDecimalField_ItemClick);
            // 
            // bbiAddPatientLookupField
            // 
            this.bbiAddPatientLookupField.Caption = "Patient lookup field";
            this.bbiAddPatientLookupField.Id = 15;
            this.bbiAddPatientLookupField.Name = "bbiAddPatientLookupField";
            this.bbiAddPatientLookupField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddPatientLookupField_ItemClick);
            // 
            // bsiStatusText
            // 
            this.bsiStatusText.Id = 11;
            this.bsiStatusText.Name = "bsiStatusText";
            this.bsiStatusText.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bbiPreviewMode
            // 
            this.bbiPreviewMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiPreviewMode.Caption = "Preview";
            this.bbiPreviewMode.GroupIndex = 1;
            this.bbiPreviewMode.Id = 12;
            this.bbiPreviewMode.Name = "bbiPreviewMode";
            this.bbiPreviewMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPreviewMode_ItemClick);
            // 
            // bbiDesignMode
            // 
            this.bbiDesignMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiDesignMode.Caption = "Design";
            this.bbiDesignMode.GroupIndex = 1;
            this.bbiDesignMode.Id = 13;
            this.bbiDesignMode.Name = "bbiDesignMode";
            this.bbiDesignMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignMode_ItemClick);
            // 
            // bbiClose
            // 
            this.bbiClose.Caption = "Close";
            this.bbiClose.Id = 14;
            this.bbiClose.Name = "bbiClose";
            this.bbiClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiClose_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup3});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Form Design";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.bbiDesignMode);
            this.ribbonPageGroup3.ItemLinks.Add(this.bbiPreviewMode);
            this.ribbonPageGroup3.ItemLinks.Add(this.bbiDesignSave);
            this.ribbonPageGroup3.ItemLinks.Add(this.bsiAddField);
            this.ribbonPageGroup3.ItemLinks.Add(this.bbiDesignCustomListEditor);
            this.ribbonPageGroup3.ItemLinks.Add(this.bbiClose);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.ShowCaptionButton = true;
            this.ribbonPageGroup3.Text = "Design";
            this.ribbonPageGroup3.CaptionButtonClick += new DevExpress.XtraBars.Ribbon.RibbonPageGroupEventHandler(this.ribbonPageGroup3_CaptionButtonClick);
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.bsiStatusText);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 538);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(784, 23);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 144);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(784, 394);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(784, 394);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // frmFormDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "frmFormDesign";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form Design";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFormDesign_FormClosing);
            this.Shown += new System.EventHandler(this.frmFormDesign_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected internal System.Windows.Forms.ImageList images16;
        protected internal System.Windows.Forms.ImageList images32;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem bbiDesignSave;
        private DevExpress.XtraBars.BarButtonItem bbiDesignCustomListEditor;
        private DevExpress.XtraBars.BarSubItem bsiAddField;
        private DevExpress.XtraBars.BarButtonItem bbiAddTextField;
        private DevExpress.XtraBars.BarButtonItem bbiAddMemoField;
        private DevExpress.XtraBars.BarButtonItem bbiAddListField;
        private DevExpress.XtraBars.BarButtonItem bbiAddCheckboxField;
        private DevExpress.XtraBars.BarButtonItem bbiAddDateField;
        private DevExpress.XtraBars.BarButtonItem bbiAddNumberField;
        private DevExpress.XtraBars.BarButtonItem bbiAddDecimalField;
        private DevExpress.XtraBars.BarStaticItem bsiStatusText;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem bbiPreviewMode;
        private DevExpress.XtraBars.BarButtonItem bbiDesignMode;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarButtonItem bbiClose;
        private DevExpress.XtraBars.BarButtonItem bbiAddPatientLookupField;
    }
}
