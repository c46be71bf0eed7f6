/*
 * Provides a ribbon form that designs the layout of one custom form identified by FormTableName,
 * and previews it on screen or as an online form. When the form is shown it creates a
 * cLayoutHelper and loads the saved layout. The Add Field buttons place new editor controls in the
 * root layout group. Save writes the layout through the helper, and online options
 * (requires-signature flag and signature paragraph) go to a custom record that is loaded by form
 * name the first time it is needed. FormTableName must be set before the form is shown, and
 * handlers that use m_layoutHelper depend on the Shown handler having run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraLayout;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace ClinicOffice
{
    public partial class frmFormDesign : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// This name keys the layout load and save, the custom record lookup, the window title and
        /// the choice of online preview handler.
        /// </summary>
        public string FormTableName
        {
            get;
            set;
        }

        /// <summary>
        /// This field is created in frmFormDesign_Shown and is null before that event.
        /// </summary>
        private cLayoutHelper m_layoutHelper;
        /// <summary>
        /// The record stays null until SaveOnlineOptions or the online preview loads it. While it
        /// is null, the closing and design-mode checks do not ask about unsaved changes.
        /// </summary>
        private cDBBaseRec m_customRec;

        /// <summary>
        /// This is set in the Load handler to "dark" or "default" from myGlobals._DESIGN_MODE.
        /// </summary>
        private string ark;


        /// <summary>
        /// This is true only while InitializeComponent runs in the constructor.
        /// </summary>
        private bool in_routine = false;
        /// <summary>
        /// The backup popup and its Backup item are built on the first caption-button click and
        /// reused afterwards.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu m_popupLayoutBackups;
        private DevExpress.XtraBars.BarButtonItem m_bbiBackupLayoutNow;
        
        /// <summary>
        /// This stops the collapse-mode handler from running again while it sets the three check
        /// items itself.
        /// </summary>
        private bool m_ignore_bciGroupCollapse_CheckedChanged = false;
        
        /// <summary>
        /// The default text matches the designer's initial caption for bbiOnlineSignatureParagraph.
        /// It is used when no custom record exists for the form.
        /// </summary>
        public const string STR_DEFAULT_ONLINE_SIG_PARAGRAPH = "Please sign below to confirm the above information is correct...";
        
        public frmFormDesign()
        {
            this.in_routine = true;

            InitializeComponent();


            in_routine = false;
        }

        private void frmFormDesign_Load(object sender, EventArgs e)
        {
            this.ark = myGlobals._DESIGN_MODE ? "dark" : "default";
            // TestCount empties the layout here, before frmFormDesign_Shown loads the saved one.
            this.TestCount();
        }

        private void frmFormDesign_Shown(object sender, EventArgs e)
        {
            // The helper needs FormTableName and the layout control, so it is built here. The mode
            // comes from the helper's design flag, the handler is subscribed, and then the layout
            // is loaded with the paragraph from a separate record read.
            m_layoutHelper = new cLayoutHelper(this.FormTableName, this, layoutControl1, bbiDesignCustomListEditor, myGlobals.m_userInfo.UserID);
            this.SetFormMode(m_layoutHelper._DesignLayoutMode);

            m_layoutHelper.OnCustomizationFormClosed += new EventHandler(m_layoutHelper_OnCustomizationFormClosed);
            m_layoutHelper.LoadLayout(frmFormDesign.GetFormSignatureParagraph(this.FormTableName));
        }
        /////////////////////////
        private void frmFormDesign_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When no custom record has been loaded, the form closes with no save prompt.
            if (m_customRec == null)
                return;

            if (m_customRec.IsDirty)
            {
                // Cancel keeps the form open through e.Cancel. Yes saves and then lets the close
                // continue. No closes without saving.
                var result = cMessageBox.Show("Do you want to save your form changes?", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (result == DialogResult.Yes)
                    bbiDesignSave_ItemClick(null, null);
            }
        }

        /////////////////////////
        private void m_layoutHelper_OnCustomizationFormClosed(object sender, EventArgs e)
        {
            var frm = m_layoutHelper.MyCustomizationForm;
            if (frm == null)
                return;

            // A null answer leaves design mode through the design-mode toggle. true saves. false
            // does nothing.
            var flag = frm.Get_UserPressedYES();
            if (flag == null)
                bbiDesignMode_ItemClick(null, null);

            if (flag == true)
                this.bbiDesignSave_ItemClick(null, null);
        }

        ////////////////////////////////////////////////////////////////////////
        private void SetFormMode(bool Designing)
        {
            // Save and Add Field work only in design mode, and Close is hidden while designing.
            this.Text = string.Format("Form {0}", this.FormTableName);

            bbiDesignSave.Enabled = Designing;

            bsiAddField.Enabled = Designing;

            bbiClose.Visibility = Designing ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always;
        }

        private void bbiDesignMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The save prompt appears only when entering design mode with a dirty custom record.
            // Cancel aborts the toggle completely.
            if (m_layoutHelper._DesignLayoutMode == false)
            {
                if (m_customRec != null && m_customRec.IsDirty)
                {
                    var result = cMessageBox.Show("Do you want to save your form changes first before entering form design mode?", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Cancel)
                        return;
                    if (result == DialogResult.Yes)
                    {
                        this.bbiDesignSave_ItemClick(null, null);
                        this.SetFormMode(true);
                    }
                }
            }

            // The new mode is the negation of the helper's flag, read before
            // OnEnter_ToggleDesignMode is called.
            this.SetFormMode(m_layoutHelper._DesignLayoutMode == false);
            m_layoutHelper.OnEnter_ToggleDesignMode();
        }
        //////////////////////////////////////////////////////////////////////////////////////
        private void ribbonPageGroup_Main_CaptionButtonClick(object sender, RibbonPageGroupEventArgs e)
        {
            if (m_popupLayoutBackups == null)
            {
                // The menu items are created against the ribbon's bar manager so they can be shown
                // as a popup.
                m_popupLayoutBackups = new PopupMenu(ribbonControl1.Manager);

                m_bbiBackupLayoutNow = new BarButtonItem(ribbonControl1.Manager, "Backup Layout Now");
                m_bbiBackupLayoutNow.ItemClick += new ItemClickEventHandler(bbiBackupLayoutNow_ItemClick);

                var bbi = new BarButtonItem(ribbonControl1.Manager, "Restore Latest Layout");
                bbi.ItemClick += new ItemClickEventHandler(bbiRestoreLayout_ItemClick);

                m_popupLayoutBackups.ItemLinks.Add(m_bbiBackupLayoutNow);
                m_popupLayoutBackups.ItemLinks.Add(bbi);
            }

            m_popupLayoutBackups.ShowPopup(Control.MousePosition);
        }

        private void bbiBackupLayoutNow_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This backs up the current layout for this form name and then confirms.
            m_layoutHelper.BackupLayout(this.FormTableName, this);
            cMessageBox.Show("Layout backup completed");
        }
        private void bbiRestoreLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Answering No leaves the layout unchanged.
            var result = cMessageBox.Show("This does not clear any customisations you may have made. Do you want to continue?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
                return;

            m_layoutHelper.RestoreLayout(this.FormTableName, this);
            cMessageBox.Show("Layout restored");
        }
        //////////////////////////////////////////////////////////////////////////////////////
        private void bbiPreviewMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The global preview name is this window's Name, not FormTableName. It is set before
            // the preview handler runs.
            myGlobals.PreviewFormName = this.Name;
            cCOTransLogHelper.XRSubreport_Online_FormPreview_OnBeforeVisibileHandler(sender, e);
        }

        private void bbiDesignSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // sender and e are never read, so other handlers call this with nulls. The layout is
            // saved first, then the online options, then the alert is shown.
            m_layoutHelper.Quick_Save(this.FormTableName);

            this.SaveOnlineOptions();
            new DevExpress.XtraBars.Alerter.AlertControl().Show(this, "Saved", "The form designs and online options have been saved");
        }

        private void SaveOnlineOptions()
        {
            // The record is loaded by form name on first use. A new record gets its name and
            // updating user before it is saved.
            if (m_customRec == null)
            {
                m_customRec = new cDBBaseRec();
                m_customRec.LoadBy_CustomForm_Name(this.FormTableName);

                if (m_customRec.IsNewRecord == true)
                {
                    m_customRec.custom_name = this.FormTableName;
                    m_customRec.custom_update_userid = myGlobals.m_userInfo.UserID;
                }

            }

            var btmp = bciOnlineRequiresSignature.Checked;

            // The parameters are rebuilt from PARAM_HASH_KEY only when they are empty or the
            // checkbox differs from the stored flag. For example, stored true with the box
            // unchecked rewrites the parameters with false.
            if (cDBUtil.IsEmpty(m_customRec.custom_parameters) || btmp != m_customRec.GetCustomFormDesignParameter()._OnlineRequiresSignature)
            {
                m_customRec.custom_parameters = cDBBaseRec.PARAM_HASH_KEY;
                m_customRec.SetCustomFormDesignParameter()._OnlineRequiresSignature = btmp;
            }

            // The signature paragraph is the bar item's caption. Save(false) runs whether or not
            // anything changed.
            if (m_customRec.custom_text2 != bbiOnlineSignatureParagraph.Caption)
                m_customRec.custom_text2 = bbiOnlineSignatureParagraph.Caption;

            m_customRec.Save(false);
        }

        //////////////////////////////////////////////////////////////////////////////////////
        private void bbiDesignCustomListEditor_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The editor gets the helper's current layout file names, so it can be used only after
            // frmFormDesign_Shown has created the helper.
            var frm = new frmCustomListDesign(myGlobals.m_userInfo.UserID, m_layoutHelper.CurrentFileInformation.SimpleFilename, m_layoutHelper.CurrentFileInformation.FullPathFilename);
            frm.ShowDialog();
        }

        private void TestCount()
        {
            // The root group is cleared, and any LayoutControlItem still in it is destroyed.
            // Layout is suspended during this and then forced to update.
            layoutControl1.SuspendLayout();
            layoutControlGroup1.Clear();

            foreach (LayoutControlItem item in layoutControl1.Root.Items.FindAll(y => (y is LayoutControlItem)))
            {
                layoutControl1.DestroyControlItem(item);
            }


            layoutControl1.ResumeLayout();
            layoutControl1.LayoutChanged();
        }

        private void bbiAddTextField_ItemClick(object sender, ItemClickEventArgs e)
        {
            // BeginUpdate and EndUpdate batch the change. CreateNewControl returns the editor and
            // its layout name, and the item goes into the root group with empty text. A GUID
            // suffix gives each item a unique name, even for repeated adds.
            layoutControl1.BeginUpdate();
            var obj = cFormDesignUtil.CreateNewControl(typeof(cFormDesignUtil.TextEdit30), layoutControl1, this, this.FormTableName, out string layoutName);

            var itm = layoutControl1.AddItem(layoutName, obj, layoutControlGroup1, "");
            itm.CustomizationFormText = "Text field";
            itm.Name = "layoutControlItem" + Guid.NewGuid().ToString();
            layoutControl1.EndUpdate();
        }
        private void bbiAddCheckboxField_ItemClick(object sender, ItemClickEventArgs e)
        {
            layoutControl1.BeginUpdate();
            var obj = cFormDesignUtil.CreateNewControl(typeof(cFormDesignUtil.CheckEdit30), layoutControl1, this, this.FormTableName, out string layoutName);

            var itm = layoutControl1.AddItem(layoutName, obj, layoutControlGroup1, "");
            itm.CustomizationFormText = "Checkbox field";
            itm.Name = "layoutControlItem" + Guid.NewGuid().ToString();
            layoutControl1.EndUpdate();
        }
        private void bbiAddNumberField_ItemClick(object sender, ItemClickEventArgs e)
        {
            layoutControl1.BeginUpdate();
            var obj = cFormDesignUtil.CreateNewControl(typeof(cFormDesignUtil.SpinEdit30Num), layoutControl1, this, this.FormTableName, out string layoutName);

            var itm = layoutControl1.AddItem(layoutName, obj, layoutControlGroup1, "");
            itm.CustomizationFormText = "Number field";
            itm.Name = "layoutControlItem" + Guid.NewGuid().ToString();
            layoutControl1.EndUpdate();
        }
        private void bbiAddListField_ItemClick(object sender, ItemClickEventArgs e)
        {
            layoutControl1.BeginUpdate();
            var obj = cFormDesignUtil.CreateNewControl(typeof(cFormDesignUtil.ComboBoxEdit30List), layoutControl1, this, this.FormTableName, out string layoutName);

            var itm = layoutControl1.AddItem(layoutName, obj, layoutControlGroup1, "");
            itm.CustomizationFormText = "List field";
            itm.Name = "layoutControlItem" + Guid.NewGuid().ToString();
            layoutControl1.EndUpdate();
        }
        private void bbiAddDecimalField_ItemClick(object sender, ItemClickEventArgs e)
        {
            layoutControl1.BeginUpdate();
            var obj = cFormDesignUtil.CreateNewControl(typeof(cFormDesignUtil.SpinEdit30Decimal), layoutControl1, this, this.FormTableName, out string layoutName);

            var itm = layoutControl1.AddItem(layoutName, obj, layoutControlGroup1, "");
            itm.CustomizationFormText = "Decimal field";
            itm.Name = "layoutControlItem" + Guid.NewGuid().ToString();
            layoutControl1.EndUpdate();
        }
        private void bbiAddMemoField_ItemClick(object sender, ItemClickEventArgs e)
        {
            layoutControl1.BeginUpdate();
            var obj = cFormDesignUtil.CreateNewControl(typeof(cFormDesignUtil.MemoEdit30_AutoHeight), layoutControl1, this, this.FormTableName, out string layoutName);
            
            var itm = layoutControl1.AddItem(layoutName, obj, layoutControlGroup1, "");
            itm.CustomizationFormText = "Memo field";
            itm.Name = "layoutControlItem" + Guid.NewGuid().ToString();
            layoutControl1.EndUpdate();
        }
        private void bbiAddDateField_ItemClick(object sender, ItemClickEventArgs e)
        {
            layoutControl1.BeginUpdate();
            var obj = cFormDesignUtil.CreateNewControl(typeof(cFormDesignUtil.DateEdit30), layoutControl1, this, this.FormTableName, out string layoutName);

            var itm = layoutControl1.AddItem(layoutName, obj, layoutControlGroup1, "");
            itm.CustomizationFormText = "Date field";
            itm.Name = "layoutControlItem" + Guid.NewGuid().ToString();
            layoutControl1.EndUpdate();
        }

        /// <summary>
        /// The patient lookup field uses the same add pattern with its own control type.
        /// </summary>
        private void bbiAddPatientLookupField_ItemClick(object sender, ItemClickEventArgs e)
        {
            layoutControl1.BeginUpdate();
            var obj = cFormDesignUtil.CreateNewControl(typeof(cFormDesignUtil.TextEdit30PatientLookup), layoutControl1, this, this.FormTableName, out string layoutName);

            var itm = layoutControl1.AddItem(layoutName, obj, layoutControlGroup1, "");
            itm.CustomizationFormText = "Patient lookup field";
            itm.Name = "layoutControlItem" + Guid.NewGuid().ToString();
            layoutControl1.EndUpdate();
        }
        private void bbiClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Close always asks, even when nothing has changed. Cancel keeps the form open, and
            // Yes saves before closing.
            var result = cMessageBox.Show("Do you want to save your form changes?", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Cancel)
                return;

            if (result == DialogResult.Yes)
                this.bbiDesignSave_ItemClick(null, null);

            this.Close();
        }
        private void bciGroupCollapse_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Setting Checked below raises this event again. The flag makes those nested calls
            // return at once, so the three items act like option buttons and one stays checked.
            // For example, clicking One Group Open clears the others, checks it again and applies
            // SingleMode.
            if (m_ignore_bciGroupCollapse_CheckedChanged == true)
                return;

            m_ignore_bciGroupCollapse_CheckedChanged = true;

            bciGroupCollapseIndividual.Checked = false;
            bciGroupCollapseSingleMode.Checked = false;
            bciGroupCollapseDisabled.Checked = false;

            ((BarCheckItem)e.Item).Checked = true;

            // Disabled is the result when the sender matches none of the three items.
            var val = LayoutAllowCustomizationControlGroup.CollapseMode.Disabled;

            if ((BarCheckItem)e.Item == bciGroupCollapseIndividual)
                val = LayoutAllowCustomizationControlGroup.CollapseMode.CollapseIndividual;
            else if ((BarCheckItem)e.Item == bciGroupCollapseSingleMode)
                val = LayoutAllowCustomizationControlGroup.CollapseMode.SingleMode;
            else if ((BarCheckItem)e.Item == bciGroupCollapseDisabled)
                val = LayoutAllowCustomizationControlGroup.CollapseMode.Disabled;

            m_layoutHelper.ChangeGroupCollapseMode(layoutControlGroup1, val);

            m_ignore_bciGroupCollapse_CheckedChanged = false;
        }
        private void bbiPreviewOnline_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (m_customRec == null)
            {
                m_customRec = new cDBBaseRec();
                m_customRec.LoadBy_CustomForm_Name(this.FormTableName);
                // As in SaveOnlineOptions, a new record gets its name and user here; the bar
                // items are then synced.
                if (m_customRec.IsNewRecord == true)
                {
                    m_customRec.custom_name = this.FormTableName;
                    m_customRec.custom_update_userid = myGlobals.m_userInfo.UserID;
                }
                m_layoutHelper.SetBarItems_Checked_FromCustomRec(m_customRec);
            }

            //---------------------------------------------------
            var requiresSignature = false;
            var signatureParagraph = frmFormDesign.STR_DEFAULT_ONLINE_SIG_PARAGRAPH;

            //---------------------------------------------------
            if (m_customRec.IsNewRecord == false)
            {
                var param = m_customRec.GetCustomFormDesignParameter();
                requiresSignature = param._OnlineRequiresSignature;

                // A stored paragraph wins. Otherwise the form-builder form takes both the
                // signature flag and the paragraph from the first office record. Any other form
                // keeps the defaults.
                if (cDBUtil.IsEmpty(m_customRec.custom_text2) == false)
                {
                    signatureParagraph = m_customRec.custom_text2;
                }
                else if (this.FormTableName == "frmFormBuilderF")
                {
                    var cShOffice = new cSHOffice();
                    cShOffice.LoadFirstOffice();

                    requiresSignature = cShOffice.highlight_sig == true;
                    signatureParagraph = cShOffice.sig_paragraph;
                }

            }

            // ---------------------------------------------------
            cOnlineFormViewerForm frm = null;

            // Only these three form names have a preview handler, each with its own image folder.
            // For any other name frm stays null and nothing is shown.
            if (this.FormTableName == "frmFormBuilderF")
                frm = new cOnlineFormViewer_FormBuilderHandler(this.FormTableName, @"\images\formbuilder\", layoutControl1, requiresSignature, signatureParagraph);
            else if (this.FormTableName == "frmDocPolicyF")
                frm = new cOnlineFormViewer_DocPolicyHandler(this.FormTableName, @"\images\documents\", layoutControl1, requiresSignature, signatureParagraph);
            else if (this.FormTableName == "frmDocTextTemplates")
                frm = new cOnlineFormViewer_ClinicalTemplatesHandler(this.FormTableName, @"\images\documents\", layoutControl1, requiresSignature, signatureParagraph);

            if (frm != null)
                frm.ShowPreview();
        }

        private void bbiOnlineSignatureParagraph_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The editor gets the bar item itself. Its caption is what SaveOnlineOptions writes to
            // custom_text2.
            var frm = new frmFormDesignOption();
            frm.LoadEditor(this, bbiOnlineSignatureParagraph);
            frm.ShowDialog();
        }
        /// <summary>
        /// This does its own record load. A new record gives the default paragraph, and an existing
        /// one returns custom_text2 even when it is empty.
        /// </summary>
        public static string GetFormSignatureParagraph(string FormTableName)
        {
            var customRec = new cDBBaseRec();
            customRec.LoadBy_CustomForm_Name(FormTableName);

            if (customRec.IsNewRecord)
                return frmFormDesign.STR_DEFAULT_ONLINE_SIG_PARAGRAPH;

            return customRec.custom_text2;
        }        
    }
}
