/*
 * A WinForms control for writing an SMS: a memo editor with a Templates drop-down and an Insert
 * Field drop-down. Each drop-down is a DevExpress popup menu built from a list the host fills
 * through Templates or MergeFields. The popups exist only once BuildMergeFieldPopup or
 * BuildTemplatePopup has run, so a host must call these after filling the lists. The host owns
 * template storage: loading, saving and deleting go out through the OnLoadTemplate, OnSaveTemplate
 * and OnDeleteTemplate delegates, while the control tracks SelectedTemplate and rebuilds the menu
 * after each change. A setup panel covers the editor while the SMS account settings are
 * incomplete, and a label counts characters against the 160-character limit that SendMsg enforces.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

using CO_Plugin;
using ZenleVo;
using PSLookUp;
using PSImages;
using VDSelect;
using System.Data;
using PelroVo;
using ClinicOffice.Views.Tertiary;
using static ClinicOffice.Views.Tertiary.TemplateManager;
using CO_DB;
using Elevate.ElevateDB.Data;

namespace ClinicOffice
{
    public partial class ucSMSEditor2 : XtraUserControl
    {
        #region members
        /// <summary>
        /// Created on demand by BuildMergeFieldPopup and disposed when ShowMergeFields is turned
        /// off; null means no popup exists.
        /// </summary>
        private PopupMenu m_popupMergeFields;
        private PopupMenu m_popupTemplates;
        private bool m_showMergeFields;
        private bool m_showTemplates;
        private List<string> m_mergeFields;
        /// <summary>
        /// Each entry is a template's message text, used both as the menu caption and as the tag,
        /// so the same string names a template and fills the editor.
        /// </summary>
        private List<string> m_templates;
        /// <summary>
        /// Template text last loaded or saved. A load compares it with the editor text to detect
        /// unsaved edits.
        /// </summary>
        private string m_selectedTemplate;
        /// <summary>
        /// Set by the host; each delegate is checked for null before use, so any of them may be
        /// left unset.
        /// </summary>
        public del_OnLoadTemplate OnLoadTemplate;
        public del_OnSaveTemplate OnSaveTemplate;
        public del_OnDeleteTemplate OnDeleteTemplate;
        #endregion
        #region constructor / destructor
        public ucSMSEditor2()
        {
            InitializeComponent();

            m_popupMergeFields = null;
            m_popupTemplates = null;
            m_showMergeFields = true;
            m_showTemplates = true;
            m_mergeFields = new List<string>();
            m_templates = new List<string>();
            m_selectedTemplate = null;

            // Runs after InitializeComponent because it moves btInsert relative to the designer
            // position of btTemplates.
            CheckSetup();
        }
        #endregion
        #region properties
        public string MsgContent
        {
            get
            {
                return memoEdit1.Text;
            }
            set
            {
                memoEdit1.Text = value;
            }
        }
        /// <summary>
        /// The popup is rebuilt only when the value changes. The field starts true, so assigning
        /// true again does not build the menu.
        /// </summary>
        public bool ShowMergeFields
        {
            get
            {
                return m_showMergeFields;
            }
            set
            {
                if (m_showMergeFields != value)
                {
                    m_showMergeFields = value;
                    BuildMergeFieldPopup();
                }
            }
        }
        public bool ShowTemplates
        {
            get
            {
                return m_showTemplates;
            }
            set
            {
                if (m_showTemplates != value)
                {
                    m_showTemplates = value;
                    BuildTemplatePopup();
                }
            }
        }
        /// <summary>
        /// Returns the live list; callers add fields to it and then call BuildMergeFieldPopup.
        /// </summary>
        public List<string> MergeFields
        {
            get
            {
                return m_mergeFields;
            }
        }
        public List<string> Templates
        {
            get
            {
                return m_templates;
            }
        }
        /// <summary>
        /// A new value resets the button caption and rebuilds the popup so the check mark follows
        /// the selection.
        /// </summary>
        public string SelectedTemplate
        {
            get
            {
                return m_selectedTemplate;
            }
            set
            {
                if (m_selectedTemplate != value)
                {
                    m_selectedTemplate = value;
                    btTemplates.Text = "Templates";
                    BuildTemplatePopup();
                }
            }
        }
        #endregion
        #region public helpers
        /// <summary>
        /// Valid only when the validation provider reports no invalid controls.
        /// </summary>
        public bool DoValidate()
        {
            bool Rtn = dxValidationProvider1.GetInvalidControls().Count == 0;
         
            return Rtn;
        }
        public void BuildMergeFieldPopup()
        {
            if (ShowMergeFields)
            {
                // empty the merge fields and add new ones (unless there are none)
                if (m_popupMergeFields == null)
                {
                    m_popupMergeFields = new PopupMenu();
                    this.btInsert.DropDownControl = m_popupMergeFields;
                    this.m_popupMergeFields.ItemLinks.Clear();
                }
                // Existing links are cleared on every call, so the method can be repeated after
                // MergeFields changes without leaving duplicates.
                this.m_popupMergeFields.ClearLinks();

                foreach (string field in MergeFields)
                {
                    BarButtonItem bbi = new BarButtonItem();
                    bbi.Caption = field;
                    bbi.ButtonStyle = BarButtonStyle.Default;
                    bbi.Tag = field;
                    // Each rebuild creates new items with their own handler; the tag holds the
                    // token to insert.
                    bbi.ItemClick += new ItemClickEventHandler(this.bbi_InsertFieldClicked);
                    this.m_popupMergeFields.ItemLinks.Add(bbi);
                }


            }
            else if (m_popupMergeFields != null)
            {
                // delete the popup
                m_popupMergeFields.Dispose();
                m_popupMergeFields = null;
            }
        }
        public void BuildTemplatePopup()
        {
            if (ShowTemplates)
            {
                // empty the merge fields and add new ones (unless there are none)
                if (m_popupTemplates == null)
                {
                    m_popupTemplates = new PopupMenu();
                    this.btTemplates.DropDownControl = m_popupTemplates;
                    this.m_popupTemplates.ItemLinks.Clear();
                }
                this.m_popupTemplates.ClearLinks();

                foreach (string template in Templates)
                {
                    BarButtonItem bbi = new BarButtonItem();
                    bbi.Caption = template;
                    // Check style lets the selected template show as pressed.
                    // bbiTemplateLoad_ItemClick also tests for this style before it asks about
                    // unsaved edits.
                    bbi.ButtonStyle = BarButtonStyle.Check;
                    bbi.Tag = template;
                    bbi.ItemClick += new ItemClickEventHandler(this.bbiTemplateLoad_ItemClick);
                    // Matched by text, so two identical templates would both show as checked.
                    if (SelectedTemplate == template)
                        bbi.Down = true;
                    this.m_popupTemplates.ItemLinks.Add(bbi);
                }

                // Save and Delete are the designer-made items, added again after the separator on
                // each rebuild.
                m_popupTemplates.ItemLinks.Add(new BarSeparatorLinkListItem());

                {
                    this.m_popupTemplates.ItemLinks.Add(bbiTemplateSave);
                    this.m_popupTemplates.ItemLinks.Add(bbiTemplateDelete);
                }
            }
            else if (m_popupTemplates != null)
            {
                // delete the popup
                m_popupTemplates.Dispose();
                m_popupTemplates = null;
            }

        }
        /// <summary>
        /// Rejects text over 160 characters or an empty Mobile with a warning dialog; otherwise it
        /// passes the text to AppSession.PostSMS. Every path returns null.
        /// </summary>
        public string SendMsg(string Msg, string Mobile, string Landline)
        {
            string src_type = "install";

            // Exactly 160 characters is accepted; 161 is refused.
            if (Msg.Length > 160)
            {
                DialogBoxHandler.Show(
                    "Sorry, but the editor is too long to send as an SMS, we've temporarily disabled the SMS feature until you shorten the message", "Message Too Long", eDialogButtons.OK, eDialogIcon.Warning);
                    return null;
            }
            if (Mobile.IsNullOrEmpty())
            {
                DialogBoxHandler.Show(
                    "You cannot send an SMS for this as no mobile phone number on record for this patient", "No Mobile Phone", eDialogButtons.OK, eDialogIcon.Warning);
                return null;
            }

            CO_Plugin.AppSession.PostSMS
            (
                Mobile,
                Msg,
                src_type,
                null
            );

            return null;
        }
        /// <summary>
        /// Places the two buttons side by side under the memo, each half its width less 3 pixels.
        /// With the designer memo (top 48, height 205, width 390), both buttons sit at top 259,
        /// Templates at left 0 and Insert at left 195, each 192 wide. ttb is the gap between the
        /// buttons' tops before the move (0 in the designer layout), and lbChars ends up that far
        /// above the new button row.
        /// </summary>
        public void UpdateControlPositions()
        {
            int Top = 3; //DevEx Toolbar ammends add space around buttons leaving the memoedit without breathing space

            int BtnWidth = (memoEdit1.Width / 2) - Top;

            int ttb = btInsert.Top - btTemplates.Top;

            btTemplates.Location = new Point(memoEdit1.Left, memoEdit1.Bottom + (Top + Top));
            btTemplates.Width = BtnWidth;

            btInsert.Location = new Point(btTemplates.Right + Top, memoEdit1.Bottom + (Top + Top));
            btInsert.Width = BtnWidth;

            btTemplates.Top = btInsert.Top = memoEdit1.Bottom + (Top + Top);
            lbChars.Top = btInsert.Top - ttb;
        }
        #endregion
        #region event procs
        /// <summary>
        /// A confirm dialog appears only when a template is already selected and the editor text
        /// differs from it, ignoring case and spaces. For example "Hi there" and "HI THERE " count
        /// as equal. Cancelling keeps the current text.
        /// </summary>
        private void bbiTemplateLoad_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_popupTemplates.HidePopup();
            if ((e.CloseMenuOnClick) && (sender is BarButtonItem))
            {
                string TemplateText = (sender as BarButtonItem).Tag as String;
                if (!string.IsNullOrEmpty(SelectedTemplate))
                    if ((sender as BarButtonItem).ButtonStyle == BarButtonStyle.Check)
                        if (memoEdit1.Text.Trim().ToUpper().Replace(" ", "") != SelectedTemplate.Trim().ToUpper().Replace(" ", ""))
                            if (DialogBoxHandler.Show($"Your current edit will be lost as it has been modified\r\nAre you sure you wish to over-ride it with the selected template?",
                                    "Template Edit", eDialogButtons.OKCancel, eDialogIcon.QuestionWarning) == DialogResult.Cancel)
                                return;

                // A link whose tag is not a string is ignored once the popup has closed.
                if (TemplateText == null) return;

                // Setting SelectedTemplate first rebuilds the popup so the new item shows as
                // checked; the text is loaded after that.
                SelectedTemplate = TemplateText;
                memoEdit1.Text = TemplateText;

                // The host receives the template text, since that is what the tag holds.
                if (OnLoadTemplate != null)
                    OnLoadTemplate((sender as BarButtonItem).Tag as String);
            }
        }
        /// <summary>
        /// The host's save returns a success flag and the new template's name, which becomes
        /// SelectedTemplate on success. The popup is rebuilt either way, so any change the host
        /// made to Templates appears.
        /// </summary>
        private void bbiTemplateSave_ItemClick(object sender, EventArgs e)
        {
            m_popupTemplates.HidePopup();

            if (OnSaveTemplate != null)
            {
                (bool success, string newtemplatename) saveResult = OnSaveTemplate();
                if (saveResult.success)
                    SelectedTemplate = saveResult.newtemplatename;
            }
            BuildTemplatePopup();
        }
        /// <summary>
        /// The host is told which template to delete, which may be null when none is selected. The
        /// selection is then cleared whatever the host did.
        /// </summary>
        private void bbiTemplateDelete_ItemClick(object sender, EventArgs e)
        {
            m_popupTemplates.HidePopup();

            if (OnDeleteTemplate != null)
                OnDeleteTemplate(SelectedTemplate);
            SelectedTemplate = null;
            BuildTemplatePopup();
        }

        /// <summary>
        /// Replaces any selected text in the editor with the field token, or inserts it at the
        /// caret.
        /// </summary>
        private void bbi_InsertFieldClicked(object sender, ItemClickEventArgs e)
        {
            if ((e.CloseMenuOnClick) && (sender is BarButtonItem))
            {
                this.m_popupMergeFields.HidePopup();

                memoEdit1.SelectedText = (sender as BarButtonItem).Tag as String;
            }
        }
        private void UpdateCharCount()
        {
            // For example, 161 characters shows "Characters 161 wont send as SMS". The designer's
            // placeholder text is replaced on the first edit.
            lbChars.Text = "Characters " + memoEdit1.Text.Length + (memoEdit1.Text.Length > 160 ? " wont send as SMS" : "");
        }
        private void memoEdit1_EditValueChanged(object sender, EventArgs e)
        {
            UpdateCharCount();
        }
        /// <summary>
        /// Shows the setup panel when any of username, password, SMS mobile or SMS country is
        /// empty. Whether a landline is set only shifts btInsert by 1 or 5 pixels.
        /// </summary>
        private void CheckSetup()
        {
            string username = GlobalData.Config.GetString(ConfigSettings.SMSAccountUsername);
            string password = GlobalData.Config.GetString(ConfigSettings.SMSAccountPassword);
            string mobile = GlobalData.SMSMobile;
            string country = GlobalData.SMSCountry;
            string landline = GlobalData.Config.GetString(ConfigSettings.SMSLandline);

            pnlSetupSMS.Visible = username.IsNullOrEmpty() || password.IsNullOrEmpty() || mobile.IsNullOrEmpty() || country.IsNullOrEmpty();

            if (landline.IsNullOrEmpty())
                btInsert.Left = btTemplates.Right + 1;
            else
                btInsert.Left = btTemplates.Right + 5;
        }
        /// <summary>
        /// Opens the settings dialog only while one of the same four settings is still missing; the
        /// mobile and country are also checked for null here.
        /// </summary>
        private void lbSetupSMS_Click(object sender, EventArgs e)
        {
            bool HasUsername = GlobalData.Config.GetString(ConfigSettings.SMSAccountUsername).ContainsString();
            bool HasPassword = GlobalData.Config.GetString(ConfigSettings.SMSAccountPassword).ContainsString();
            bool HasCountry = GlobalData.SMSCountry != null && GlobalData.SMSCountry.ContainsString();
            bool HasMobile = GlobalData.SMSMobile != null && GlobalData.SMSMobile.ContainsString();

            if (!HasUsername || !HasPassword || !HasMobile || !HasCountry)
            {
                var ShowSMSSetting = new ShowSMSSetting();
                ShowSMSSetting.ShowDialog();
            }
        }
        #endregion
    }

    internal class cValidationRuleForSMSMsg : ValidationRule
    {
        public override bool Validate(Control control, object value)
        {
            return true;
        }

    }
}
