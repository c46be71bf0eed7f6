/*
 * An email composing control with recipient, subject and body editors, an attachment count label
 * whose tooltip lists the files, a template dropdown and a merge-field insert button. Each
 * top-level child records itself as the active control when it gains focus, and inserting a merge
 * field puts "[name]" at the cursor of the text editor entered last. Templates map a name to
 * subject text. Saving or deleting a template rewrites the whole dictionary into the user's
 * settings record when a settings class name is set. Whether email is configured is asked of
 * OnCheckConfiguredStatus subscribers through a HandledEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ZenleVo;
using PSPen;
using PSTaskDialog;
using PracticeManager;
using System.ComponentModel;


namespace ClinicOffice {
    public class ucEmailEditor2 : XtraUserControl
    {
        private PopupMenu m_popupMergeFields = null;
        /// <summary>
        /// Template menu whose items carry the template name in their image's Tag. Delete finds the
        /// entries to remove by that tag.
        /// </summary>
        private PopupMenu m_popupTemplates = null;
        private BarButtonItem bbiTemplateSave;
        private BarButtonItem bbiTemplateDelete;
        /// <summary>
        /// Mirrors btInsert's visibility, which OnParentChanged applies again.
        /// </summary>
        private bool m_showMergeFields = true;
        /// <summary>
        /// Readonly, so callers of MergeFields fill this list in place rather than swapping it.
        /// </summary>
        private readonly List<string> m_mergeFields = new List<string>();
        /// <summary>
        /// Replaced as a whole through the Attachments setter, which also refreshes the label.
        /// </summary>
        private List<string> m_attachments = new List<string>();
        private bool m_showTemplates = true;
        /// <summary>
        /// Maps template name to subject text. The name "Clear Fields" is treated specially when
        /// setting the button caption.
        /// </summary>
        private readonly Dictionary<string, string> m_templates = new Dictionary<string, string>();
        /// <summary>
        /// Currently selected template. It starts as "" and becomes null after a delete, and while
        /// null, save does nothing.
        /// </summary>
        private string m_selectedTemplate = "";
        private bool m_isEmailConfigured = false;
        /// <summary>
        /// Backing delegate for the custom event accessors. CheckEmailSetup invokes it directly.
        /// </summary>
        private EventHandler m_OnCheckConfiguredStatus = null;
        private string m_settingsTableClassName;
        /// <summary>
        /// The last top-level child that raised Enter. Merge fields are inserted into this control.
        /// </summary>
        private Control m_activeCtrl;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.DropDownButton btInsert;
        private DevExpress.XtraEditors.DropDownButton btTemplates;
        public DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.LabelControl lbEmailTo;
        public DevExpress.XtraEditors.TextEdit edSubject;
        private System.Windows.Forms.Panel pnlSetupEmail;
        protected System.Windows.Forms.PictureBox imgInfo;
        private DevExpress.XtraEditors.LabelControl label9;
        private DraraTix.HyperlinkLabel lbSetupSMTP;
        private System.Windows.Forms.Panel pnlTop;
        private DevExpress.XtraEditors.LabelControl lbAttachments;
        private DevExpress.XtraEditors.LabelControl lbSubject;
        private DevExpress.XtraEditors.TextEdit edEmailTo;

        public string EmailTo
        {
          get
          {
            return this.edEmailTo.Text;
          }
          set
          {
            this.edEmailTo.Text = value;
          }
        }

        public string Subject
        {
          get
          {
            return this.edSubject.Text;
          }
          set
          {
            this.edSubject.Text = value;
          }
        }

        public string MsgBody
        {
          get
          {
            return this.memoEdit1.Text;
          }
          set
          {
            this.memoEdit1.Text = value;
          }
        }

        public bool ShowMergeFields
        {
          get
          {
            return this.m_showMergeFields;
          }
          set
          {
            // Keeps the button in step with the flag whenever it changes.
            this.m_showMergeFields = value;
            this.btInsert.Visible = value;
          }
        }

        public List<string> MergeFields
        {
          get
          {
            return this.m_mergeFields;
          }
        }

        public List<string> Attachments
        {
          get
          {
            return this.m_attachments;
          }
          set
          {
            // Example: 1 file gives "1 attachment", while 0 or 3 give "0 attachments" or "3
            // attachments". The tooltip body lists the paths one per line, blank when the list is
            // empty. Changing the returned list in place does not refresh the label, so reassign
            // it to update. A null list throws on Count.
            this.m_attachments = value;
            int num = this.m_attachments.Count;
            string caption = string.Format("{0} attachment{1}", num, num != 1 ? "s" : "");
            this.lbAttachments.Text = caption;
            this.lbAttachments.SuperTip = CO_Settings.Geo_GetSuperTip(caption, "", this.m_attachments.Count == 0 ? "" : string.Join(Environment.NewLine, this.m_attachments.ToArray()), null);
          }
        }

        public bool ShowTemplates
        {
          get
          {
            return this.m_showTemplates;
          }
          private set
          {
            this.m_showTemplates = value;
          }
        }

        public Dictionary<string, string> Templates
        {
            get
            {
                return this.m_templates;
            }
        }

        public string SelectedTemplate
        {
          get
          {
            return this.m_selectedTemplate;
          }
          set
          {
            this.m_selectedTemplate = value;
          }
        }

        /// <summary>
        /// Determines whether the SMTP email server details have been configured.
        /// </summary>
        /// <returns><c>true</c> if SMTP is configured; otherwise, <c>false</c>.</returns>
        public bool IsEmailConfigured
        {
            get { return this.m_isEmailConfigured; }
            // Only CheckEmailSetup writes this.
            private set
            {
                this.m_isEmailConfigured = value;
            }
        }

        /// <summary>
        /// Event fires whenever the control requests the status whether SMTP details have been configured.
        /// </summary>
        [Browsable(true)]
        public event EventHandler OnCheckConfiguredStatus
        {
            add
            {
                this.m_OnCheckConfiguredStatus += value;
            }
            remove
            {
                this.m_OnCheckConfiguredStatus -= value;
            }
        }

        public ucEmailEditor2()
        {
            // Must run first because it fills Controls. Only direct children get the hooks, so the
            // controls nested in pnlSetupEmail are not tracked.
            this.InitializeComponent();
            foreach (Control control in this.Controls)
            {
                control.Enter += new EventHandler(this.ctrl_Enter);
                control.MouseDown += new MouseEventHandler(this.ctrl_MouseDown);
            }
            this.ShowMergeFields = true;
            this.ShowTemplates = true;
        }

        /// <summary>
        /// A right-click moves focus to the clicked control's parent (this control, for direct
        /// children), or to the control itself when it has no parent.
        /// </summary>
        private void ctrl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            Control control = sender as Control;
            if (control.Parent != null)
                control.Parent.Focus();
            else
                control.Focus();
        }

        /// <summary>
        /// Acts only when the popup's Tag is a ucEmailEditor2. It focuses the subject if it has
        /// text, otherwise the body if it has text, otherwise the recipient. The resulting Enter
        /// sets m_activeCtrl, which decides where a merge field will go.
        /// </summary>
        private void m_popupMergeFields_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PopupMenu popupMenu = sender as PopupMenu;
            if (popupMenu == null || popupMenu.Tag == null)
                return;
            ucEmailEditor2 tag = popupMenu.Tag as ucEmailEditor2;
            if (tag == null)
                return;
            if (tag.Subject != "")
                tag.edSubject.Focus();
            else if (tag.MsgBody != "")
                tag.memoEdit1.Focus();
            else
                tag.edEmailTo.Focus();
        }

        /// <summary>
        /// Moves the SUBJECT line controls up to fill the gap left by hiding the EmailTo controls.
        /// </summary>
        public void HideEmailTo()
        {
            int offset = (this.lbEmailTo.Top - this.lbSubject.Bottom);
            // Hiding lbEmailTo before recomputing lets the subject row take its place. With the
            // designer values, lbSubject moves from 36 up to 12 and the rows below follow.
            this.lbEmailTo.Visible = false;
            this.UpdateControlPositions();
            this.edEmailTo.Visible = false;
            this.edEmailTo.Top -= offset;
        }

        public void UpdateControlPositions()
        {
            // Rows stack down from lbEmailTo.Top. The subject label sits 5px below the recipient
            // label when that is visible. Buttons and the subject editor are centred on it by half
            // their height difference with integer division, so a 22px button on a 13px label sits
            // (22-13)/2 = 4px higher. The body gains a 5px gap only when the attachments label is
            // visible, and pnlTop ends 10px above the body.
            this.lbSubject.Top = this.lbEmailTo.Top + (this.lbEmailTo.Visible ? this.lbEmailTo.Height + 5 : 0);
            this.btTemplates.Top = this.lbSubject.Top - (this.btTemplates.Height - this.lbSubject.Height) / 2;
            this.edSubject.Top = this.lbSubject.Top - (this.edSubject.Height - this.lbSubject.Height) / 2;
            this.lbAttachments.Top = this.lbSubject.Bottom + 5;
            this.memoEdit1.Top = this.lbAttachments.Bottom + (this.lbAttachments.Visible ? 5 : 0);
            this.pnlTop.Height = this.memoEdit1.Top - 10;
            this.btInsert.Top = this.lbSubject.Top - (this.btInsert.Height - this.lbSubject.Height) / 2;
        }

        /// <summary>
        /// Fires when we're added to a form; shows or hides the merge field button.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Applies the stored flag again whenever the control is re-parented.
            this.btInsert.Visible = this.m_showMergeFields;
        }

        /// <summary>
        /// Called when the form containing this control is loaded. The base control has
        /// no merge fields of its own.
        /// </summary>
        public void BuildMergeFieldPopup()
        {
        }

        public void SetupTemplatesFromSettingsTable(string ClassName, string DefaultSubject = "", string DefaultMsgBody = "")
        {
                return;
        }

        private void bbiTemplateLoad_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each template item must carry a Bitmap image whose Tag is the template name, or this
            // line throws.
            this.m_selectedTemplate = (e.Item.ImageOptions.Image as Bitmap).Tag as string;
            this.edSubject.Text = this.m_templates[this.m_selectedTemplate];
            // Loading sets only the subject from the dictionary. The body just has
            // "%template_name%" replaced by the name. "Clear Fields" resets the caption to
            // "Templates"; any other name shows as "Name...".
            this.btTemplates.Text = this.m_selectedTemplate == "Clear Fields" ? "Templates" : this.m_selectedTemplate + "...";
            this.memoEdit1.Text = this.memoEdit1.Text.Replace("%template_name%", this.m_selectedTemplate);
        }

        private void bbiTemplateSave_ItemClick(object sender, EventArgs e)
        {
            if (this.m_selectedTemplate == null)
                return;
            // A blank subject and body, once confirmed, deletes the template instead of saving it.
            if (this.edSubject.Text.Trim() == "" && this.memoEdit1.Text.Trim() == "" && PSTaskDialog.cTaskDialog.MessageBox(this.ParentForm, Geo.GetParentFormTitle(this), "Delete Template", "\r\nThis will remove '" + this.m_selectedTemplate + "' from the template dropdown?", "", eTaskDialogButtons.OKCancel, eSysIcons.Question, eSysIcons.Information) == DialogResult.OK)
            {
                this.m_templates.Remove(this.m_selectedTemplate);
                this.bbiTemplateDelete_ItemClick(sender, null);
            }
            else
            {
                // The overwrite prompt appears only when User_MayEditConfigDictionary returns
                // true; otherwise the save goes ahead without asking.
                if (CO_Settings.User_MayEditConfigDictionary(false) && PSTaskDialog.cTaskDialog.MessageBox(this.ParentForm, Geo.GetParentFormTitle(this), "Save Template", "\r\nOverwrite '" + this.m_selectedTemplate + "' with current content?\r\n\r\nThe new content will then be available in all future sessions.", "", eTaskDialogButtons.OKCancel, eSysIcons.Question, eSysIcons.Information) != DialogResult.OK)
                    return;
                // Only the subject text is stored as the template's content.
                this.m_templates[this.m_selectedTemplate] = this.edSubject.Text;
                if (this.m_settingsTableClassName != null)
                {
                    dbSettings dbSettings = new dbSettings();
                    dbSettings.Load(2, (long)Login.CurrentUserID, this.m_settingsTableClassName);
                    // Stored as "Templates" followed by "=name==subject" for each entry, with
                    // "~~\r\n" between entries. For example, {A:"x", B:"y"} becomes
                    // "Templates=A==x~~\r\n=B==y", in the dictionary's enumeration order.
                    string data = "Templates";
                    for (int index = 0; index < this.m_templates.Count; ++index)
                    {
                        KeyValuePair<string, string> keyValuePair = this.m_templates.ElementAt(index);
                        data = data + "=" + keyValuePair.Key + "==" + keyValuePair.Value;
                        if (index < this.m_templates.Count - 1)
                            data += "~~\r\n";
                    }
                    dbSettings.StoreData(data);
                }
            }
        }

        private void bbiTemplateDelete_ItemClick(object sender, EventArgs e)
        {
            string deletedTemplate = this.m_selectedTemplate;
            if (this.m_popupTemplates != null && deletedTemplate != null)
            {
                // Remove the menu entry of the deleted template
                for (int index = this.m_popupTemplates.ItemLinks.Count - 1; index >= 0; --index)
                {
                    BarItemLink link = this.m_popupTemplates.ItemLinks[index];
                    Bitmap image = link.Item.ImageOptions.Image as Bitmap;
                    if (image != null && deletedTemplate.Equals(image.Tag))
                        this.m_popupTemplates.ItemLinks.Remove(link);
                }
            }
            // Selection, subject and caption are cleared even when nothing was selected.
            this.m_selectedTemplate = null;
            this.edSubject.Text = "";
            this.btTemplates.Text = "Templates";
            if (deletedTemplate == null)
                return;
            // When called from save, the entry is already gone, and Remove simply returns false.
            this.m_templates.Remove(deletedTemplate);
            if (string.IsNullOrWhiteSpace(this.m_settingsTableClassName))
                return;
            dbSettings dbSettings = new dbSettings();
            dbSettings.Load(2, (long)Login.CurrentUserID, this.m_settingsTableClassName);
            // Same serialized format as save, written over the whole record.
            string data = "Templates";
            for (int index = 0; index < this.m_templates.Count; ++index)
            {
                KeyValuePair<string, string> keyValuePair = this.m_templates.ElementAt(index);
                data = data + "=" + keyValuePair.Key + "==" + keyValuePair.Value;
                if (index < this.m_templates.Count - 1)
                    data += "~~\r\n";
            }
            dbSettings.StoreData(data);
        }

        private void lbSetupSMTP_Click(object sender, EventArgs e)
        {
            // Asks for the configured status again before choosing which message to show.
            this.CheckEmailSetup();
            if (this.IsEmailConfigured)
                Geo.ShowInformationMessage("Now as you construct your email, click on the helpful icons to insert your report data or a signature for the clinician.");
            else
                Geo.ShowWarningMessage(" To use the calling features, we need you to configure Rensaren as an Email Client.\r\nTry the Tools/EMail SMTP... menu item or buttons, instead, to configure your email to\r\nuse in Office.");
        }

        /// <summary>
        /// Checks the SMTP email configuration details and updates the form accordingly.
        /// </summary>
        private void CheckEmailSetup()
        {
            // Counts as configured when nobody subscribes. Subscribers receive Handled preset to
            // true and report by leaving or changing it. With several subscribers, each sees the
            // value the previous one left, so the last one decides.
            bool e1 = true;
            if (this.m_OnCheckConfiguredStatus != null)
            {
                HandledEventArgs args = new HandledEventArgs(e1);
                this.m_OnCheckConfiguredStatus(this, args);
                e1 = args.Handled;
            }
            this.IsEmailConfigured = e1;
            // The recipient label is shown only when email is configured.
            this.lbEmailTo.Visible = e1;
        }

        public bool DoValidate(out List<string> RecipientEmails)
        {
            RecipientEmails = null;
            return false;
        }

        private void lbAttachments_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
        }

        private void ctrl_Enter(object sender, EventArgs e)
        {
            // Records the control that gained focus so bbi_InsertFieldClicked knows where to
            // insert.
            this.m_activeCtrl = sender as Control;
        }

        private void bbi_InsertFieldClicked(object sender, ItemClickEventArgs e)
        {
            if (this.m_activeCtrl == null || !(e.Item.Tag is string))
                return;
            // The item's Tag is wrapped in brackets, so a Tag of "Date" inserts "[Date]".
            string str = "[" + (e.Item.Tag as string) + "]";
            // MemoEdit is tested first because it derives from TextEdit. Other control types are
            // ignored.
            if (this.m_activeCtrl is MemoEdit)
            {
                // Text goes in at SelectionStart without replacing any selection, and the caret
                // moves past it. Inserting "[Date]" (6 characters) at position 5 leaves the caret
                // at 11.
                int selStart = (this.m_activeCtrl as MemoEdit).SelectionStart;
                (this.m_activeCtrl as MemoEdit).Text = (this.m_activeCtrl as MemoEdit).Text.Insert(selStart, str);
                (this.m_activeCtrl as MemoEdit).SelectionStart = selStart + str.Length;
                return;
            }
            else
                if (!(this.m_activeCtrl is TextEdit))
                    return;
            // Same insertion and caret step as the memo branch, for single-line editors.
            int topLeft = (this.m_activeCtrl as TextEdit).SelectionStart;
            (this.m_activeCtrl as TextEdit).Text = (this.m_activeCtrl as TextEdit).Text.Insert(topLeft, str);
            (this.m_activeCtrl as TextEdit).SelectionStart = topLeft + str.Length;
        }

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
        /// Only lbSetupSMTP's Click and lbAttachments' HyperlinkClick are wired here. pnlTop is
        /// added last, which puts it at the back of the z-order, behind the editors it spans.
        /// </summary>
        private void InitializeComponent()
        {
            this.btInsert = new DevExpress.XtraEditors.DropDownButton();
            this.btTemplates = new DevExpress.XtraEditors.DropDownButton();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.lbEmailTo = new DevExpress.XtraEditors.LabelControl();
            this.edSubject = new DevExpress.XtraEditors.TextEdit();
            this.pnlSetupEmail = new System.Windows.Forms.Panel();
            this.imgInfo = new System.Windows.Forms.PictureBox();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.lbSetupSMTP = new DraraTix.HyperlinkLabel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lbAttachments = new DevExpress.XtraEditors.LabelControl();
            this.lbSubject = new DevExpress.XtraEditors.LabelControl();
            this.edEmailTo = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edEmailTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).BeginInit();
            this.pnlSetupEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbEmailTo
            // 
            this.lbEmailTo.Location = new System.Drawing.Point(10, 12);
            this.lbEmailTo.Name = "lbEmailTo";
            this.lbEmailTo.Size = new System.Drawing.Size(45, 13);
            this.lbEmailTo.TabIndex = 0;
            this.lbEmailTo.Text = "Email To:";
            // 
            // edEmailTo
            // 
            this.edEmailTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edEmailTo.Location = new System.Drawing.Point(70, 9);
            this.edEmailTo.Name = "edEmailTo";
            this.edEmailTo.Size = new System.Drawing.Size(520, 20);
            this.edEmailTo.TabIndex = 1;
            // 
            // lbSubject
            // 
            this.lbSubject.Location = new System.Drawing.Point(10, 36);
            this.lbSubject.Name = "lbSubject";
            this.lbSubject.Size = new System.Drawing.Size(40, 13);
            this.lbSubject.TabIndex = 2;
            this.lbSubject.Text = "Subject:";
            // 
            // edSubject
            // 
            this.edSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edSubject.Location = new System.Drawing.Point(70, 33);
            this.edSubject.Name = "edSubject";
            this.edSubject.Size = new System.Drawing.Size(326, 20);
            this.edSubject.TabIndex = 3;
            // 
            // btTemplates
            // 
            this.btTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btTemplates.Location = new System.Drawing.Point(402, 32);
            this.btTemplates.Name = "btTemplates";
            this.btTemplates.Size = new System.Drawing.Size(90, 22);
            this.btTemplates.TabIndex = 4;
            this.btTemplates.Text = "Templates";
            // 
            // btInsert
            // 
            this.btInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btInsert.Location = new System.Drawing.Point(498, 32);
            this.btInsert.Name = "btInsert";
            this.btInsert.Size = new System.Drawing.Size(92, 22);
            this.btInsert.TabIndex = 5;
            this.btInsert.Text = "Insert Field";
            // 
            // lbAttachments
            // 
            this.lbAttachments.AllowHtmlString = true;
            this.lbAttachments.Location = new System.Drawing.Point(10, 59);
            this.lbAttachments.Name = "lbAttachments";
            this.lbAttachments.Size = new System.Drawing.Size(70, 13);
            this.lbAttachments.TabIndex = 6;
            this.lbAttachments.Text = "0 attachments";
            this.lbAttachments.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.lbAttachments_HyperlinkClick);
            // 
            // memoEdit1
            // 
            this.memoEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEdit1.Location = new System.Drawing.Point(10, 77);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Size = new System.Drawing.Size(580, 277);
            this.memoEdit1.TabIndex = 7;
            // 
            // pnlTop
            // 
            this.pnlTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(600, 67);
            this.pnlTop.TabIndex = 9;
            // 
            // imgInfo
            // 
            this.imgInfo.Location = new System.Drawing.Point(8, 8);
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Size = new System.Drawing.Size(20, 20);
            this.imgInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgInfo.TabIndex = 0;
            this.imgInfo.TabStop = false;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(34, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(180, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Email has not been set up yet.";
            // 
            // lbSetupSMTP
            // 
            this.lbSetupSMTP.Location = new System.Drawing.Point(220, 12);
            this.lbSetupSMTP.Name = "lbSetupSMTP";
            this.lbSetupSMTP.Size = new System.Drawing.Size(120, 13);
            this.lbSetupSMTP.TabIndex = 2;
            this.lbSetupSMTP.Text = "Set up email...";
            this.lbSetupSMTP.Click += new System.EventHandler(this.lbSetupSMTP_Click);
            // 
            // pnlSetupEmail
            // 
            this.pnlSetupEmail.Controls.Add(this.imgInfo);
            this.pnlSetupEmail.Controls.Add(this.label9);
            this.pnlSetupEmail.Controls.Add(this.lbSetupSMTP);
            this.pnlSetupEmail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSetupEmail.Location = new System.Drawing.Point(0, 364);
            this.pnlSetupEmail.Name = "pnlSetupEmail";
            this.pnlSetupEmail.Size = new System.Drawing.Size(600, 36);
            this.pnlSetupEmail.TabIndex = 8;
            // 
            // ucEmailEditor2
            // 
            this.Controls.Add(this.lbEmailTo);
            this.Controls.Add(this.edEmailTo);
            this.Controls.Add(this.lbSubject);
            this.Controls.Add(this.edSubject);
            this.Controls.Add(this.btTemplates);
            this.Controls.Add(this.btInsert);
            this.Controls.Add(this.lbAttachments);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.pnlSetupEmail);
            this.Controls.Add(this.pnlTop);
            this.Name = "ucEmailEditor2";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edEmailTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).EndInit();
            this.pnlSetupEmail.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
