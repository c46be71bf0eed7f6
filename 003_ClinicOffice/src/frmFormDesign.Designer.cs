namespace ClinicOffice
{
    partial class frmFormDesign
    {
        private System.ComponentModel.IContainer components = null;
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
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Main;
        private DevExpress.XtraBars.BarButtonItem bbiPreviewMode;
        private DevExpress.XtraBars.BarButtonItem bbiDesignMode;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarButtonItem bbiClose;
        private DevExpress.XtraBars.BarButtonItem bbiAddPatientLookupField;
        private DevExpress.XtraBars.BarCheckItem bciGroupCollapseIndividual;
        private DevExpress.XtraBars.BarCheckItem bciGroupCollapseDisabled;
        private DevExpress.XtraBars.BarCheckItem bciGroupCollapseSingleMode;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_GrpBehaviour;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Close;
        private DevExpress.XtraBars.BarButtonItem bbiPreviewOnline;
        private DevExpress.XtraBars.BarCheckItem bciOnlineRequiresSignature;
        private DevExpress.XtraBars.BarButtonItem bbiOnlineSignatureParagraph;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;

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
            this.bciGroupCollapseIndividual = new DevExpress.XtraBars.BarCheckItem();
            this.bciGroupCollapseDisabled = new DevExpress.XtraBars.BarCheckItem();
            this.bciGroupCollapseSingleMode = new DevExpress.XtraBars.BarCheckItem();
            this.bbiPreviewOnline = new DevExpress.XtraBars.BarButtonItem();
            this.bciOnlineRequiresSignature = new DevExpress.XtraBars.BarCheckItem();
            this.bbiOnlineSignatureParagraph = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Main = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_GrpBehaviour = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Close = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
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
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Images = this.images16;
            this.ribbonControl1.LargeImages = this.images32;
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
            this.bbiAddPatientLookupField,
            this.bsiStatusText,
            this.bbiPreviewMode,
            this.bbiDesignMode,
            this.bbiClose,
            this.bciGroupCollapseIndividual,
            this.bciGroupCollapseDisabled,
            this.bciGroupCollapseSingleMode,
            this.bbiPreviewOnline,
            this.bciOnlineRequiresSignature,
            this.bbiOnlineSignatureParagraph});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 22;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1,
            this.ribbonPage2});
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
            this.bbiDesignCustomListEditor.Caption = "Custom Lists";
            this.bbiDesignCustomListEditor.Id = 2;
            this.bbiDesignCustomListEditor.Name = "bbiDesignCustomListEditor";
            this.bbiDesignCustomListEditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignCustomListEditor_ItemClick);
            // 
            // bsiAddField
            // 
            this.bsiAddField.Caption = "Add Field";
            this.bsiAddField.Id = 3;
            this.bsiAddField.Name = "bsiAddField";
            this.bsiAddField.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddTextField),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddMemoField),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddListField),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddCheckboxField),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddDateField),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddNumberField),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddDecimalField),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddPatientLookupField)});
            // 
            // bbiAddTextField
            // 
            this.bbiAddTextField.Caption = "Text Field";
            this.bbiAddTextField.Id = 4;
            this.bbiAddTextField.Name = "bbiAddTextField";
            this.bbiAddTextField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddTextField_ItemClick);
            // 
            // bbiAddMemoField
            // 
            this.bbiAddMemoField.Caption = "Memo Field";
            this.bbiAddMemoField.Id = 5;
            this.bbiAddMemoField.Name = "bbiAddMemoField";
            this.bbiAddMemoField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddMemoField_ItemClick);
            // 
            // bbiAddListField
            // 
            this.bbiAddListField.Caption = "List Field";
            this.bbiAddListField.Id = 6;
            this.bbiAddListField.Name = "bbiAddListField";
            this.bbiAddListField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddListField_ItemClick);
            // 
            // bbiAddCheckboxField
            // 
            this.bbiAddCheckboxField.Caption = "Checkbox Field";
            this.bbiAddCheckboxField.Id = 7;
            this.bbiAddCheckboxField.Name = "bbiAddCheckboxField";
            this.bbiAddCheckboxField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddCheckboxField_ItemClick);
            // 
            // bbiAddDateField
            // 
            this.bbiAddDateField.Caption = "Date Field";
            this.bbiAddDateField.Id = 8;
            this.bbiAddDateField.Name = "bbiAddDateField";
            this.bbiAddDateField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddDateField_ItemClick);
            // 
            // bbiAddNumberField
            // 
            this.bbiAddNumberField.Caption = "Number Field";
            this.bbiAddNumberField.Id = 9;
            this.bbiAddNumberField.Name = "bbiAddNumberField";
            this.bbiAddNumberField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddNumberField_ItemClick);
            // 
            // bbiAddDecimalField
            // 
            this.bbiAddDecimalField.Caption = "Decimal Field";
            this.bbiAddDecimalField.Id = 10;
            this.bbiAddDecimalField.Name = "bbiAddDecimalField";
            this.bbiAddDecimalField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddDecimalField_ItemClick);
            // 
            // bbiAddPatientLookupField
            // 
            this.bbiAddPatientLookupField.Caption = "Patient Lookup Field";
            this.bbiAddPatientLookupField.Id = 11;
            this.bbiAddPatientLookupField.Name = "bbiAddPatientLookupField";
            this.bbiAddPatientLookupField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddPatientLookupField_ItemClick);
            // 
            // bsiStatusText
            // 
            this.bsiStatusText.Id = 12;
            this.bsiStatusText.Name = "bsiStatusText";
            // 
            // bbiPreviewMode
            // 
            this.bbiPreviewMode.Caption = "Preview";
            this.bbiPreviewMode.Id = 13;
            this.bbiPreviewMode.Name = "bbiPreviewMode";
            this.bbiPreviewMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPreviewMode_ItemClick);
            // 
            // bbiDesignMode
            // 
            this.bbiDesignMode.Caption = "Design Mode";
            this.bbiDesignMode.Id = 14;
            this.bbiDesignMode.Name = "bbiDesignMode";
            this.bbiDesignMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignMode_ItemClick);
            // 
            // bbiClose
            // 
            this.bbiClose.Caption = "Close";
            this.bbiClose.Id = 15;
            this.bbiClose.Name = "bbiClose";
            this.bbiClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiClose_ItemClick);
            // 
            // bciGroupCollapseIndividual
            // 
            this.bciGroupCollapseIndividual.Caption = "Collapse Individually";
            this.bciGroupCollapseIndividual.Id = 16;
            this.bciGroupCollapseIndividual.Name = "bciGroupCollapseIndividual";
            this.bciGroupCollapseIndividual.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciGroupCollapse_CheckedChanged);
            // 
            // bciGroupCollapseDisabled
            // 
            this.bciGroupCollapseDisabled.Caption = "No Collapsing";
            this.bciGroupCollapseDisabled.Id = 17;
            this.bciGroupCollapseDisabled.Name = "bciGroupCollapseDisabled";
            this.bciGroupCollapseDisabled.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciGroupCollapse_CheckedChanged);
            // 
            // bciGroupCollapseSingleMode
            // 
            this.bciGroupCollapseSingleMode.Caption = "One Group Open";
            this.bciGroupCollapseSingleMode.Id = 18;
            this.bciGroupCollapseSingleMode.Name = "bciGroupCollapseSingleMode";
            this.bciGroupCollapseSingleMode.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciGroupCollapse_CheckedChanged);
            // 
            // bbiPreviewOnline
            // 
            this.bbiPreviewOnline.Caption = "Preview Online";
            this.bbiPreviewOnline.Id = 19;
            this.bbiPreviewOnline.Name = "bbiPreviewOnline";
            this.bbiPreviewOnline.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPreviewOnline_ItemClick);
            // 
            // bciOnlineRequiresSignature
            // 
            this.bciOnlineRequiresSignature.Caption = "Requires Signature";
            this.bciOnlineRequiresSignature.Id = 20;
            this.bciOnlineRequiresSignature.Name = "bciOnlineRequiresSignature";
            // 
            // bbiOnlineSignatureParagraph
            // 
            this.bbiOnlineSignatureParagraph.Caption = "Please sign below to confirm the above information is correct...";
            this.bbiOnlineSignatureParagraph.Id = 21;
            this.bbiOnlineSignatureParagraph.Name = "bbiOnlineSignatureParagraph";
            this.bbiOnlineSignatureParagraph.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOnlineSignatureParagraph_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_Main,
            this.ribbonPageGroup_GrpBehaviour,
            this.ribbonPageGroup_Close});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Form";
            // 
            // ribbonPageGroup_Main
            // 
            this.ribbonPageGroup_Main.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonPageGroup_Main.ItemLinks.Add(this.bbiDesignMode);
            this.ribbonPageGroup_Main.ItemLinks.Add(this.bbiDesignSave);
            this.ribbonPageGroup_Main.ItemLinks.Add(this.bsiAddField);
            this.ribbonPageGroup_Main.ItemLinks.Add(this.bbiDesignCustomListEditor);
            this.ribbonPageGroup_Main.ItemLinks.Add(this.bbiPreviewMode);
            this.ribbonPageGroup_Main.Name = "ribbonPageGroup_Main";
            this.ribbonPageGroup_Main.Text = "Design";
            this.ribbonPageGroup_Main.CaptionButtonClick += new DevExpress.XtraBars.Ribbon.RibbonPageGroupEventHandler(this.ribbonPageGroup_Main_CaptionButtonClick);
            // 
            // ribbonPageGroup_GrpBehaviour
            // 
            this.ribbonPageGroup_GrpBehaviour.ItemLinks.Add(this.bciGroupCollapseIndividual);
            this.ribbonPageGroup_GrpBehaviour.ItemLinks.Add(this.bciGroupCollapseSingleMode);
            this.ribbonPageGroup_GrpBehaviour.ItemLinks.Add(this.bciGroupCollapseDisabled);
            this.ribbonPageGroup_GrpBehaviour.Name = "ribbonPageGroup_GrpBehaviour";
            this.ribbonPageGroup_GrpBehaviour.Text = "Group Behaviour";
            // 
            // ribbonPageGroup_Close
            // 
            this.ribbonPageGroup_Close.ItemLinks.Add(this.bbiClose);
            this.ribbonPageGroup_Close.Name = "ribbonPageGroup_Close";
            this.ribbonPageGroup_Close.Text = "Close";
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Online";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiPreviewOnline);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Preview";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.bciOnlineRequiresSignature);
            this.ribbonPageGroup2.ItemLinks.Add(this.bbiOnlineSignatureParagraph);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Signature";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.bsiStatusText);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 576);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(900, 24);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 158);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(900, 418);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(900, 418);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // frmFormDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "frmFormDesign";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFormDesign_FormClosing);
            this.Load += new System.EventHandler(this.frmFormDesign_Load);
            this.Shown += new System.EventHandler(this.frmFormDesign_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
