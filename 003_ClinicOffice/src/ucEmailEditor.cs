/*
 * A user control for writing an email subject and body. It has a Templates drop-down built from
 * the stored templates of the current EmailType and an Insert popup of Person column names.
 * Setting EmailType reloads the templates through RefreshTemplates. Choosing a template, or
 * setting SelTemplate, calls LoadTemplate, which finds the row by title in m_tblTemplates and
 * copies its subject and message into the edits. Save Template asks for a title with frmQuickMemo
 * and refreshes when the save returns 120, and DoValidate fails while the body is empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalveLor.DBSchema;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraBars;
using System.Data;

namespace ClinicOffice
{
    public partial class ucEmailEditor : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DropDownButton btInsert;
        private DropDownButton btTemplates;
        private MemoEdit memoEdit1;
        private Label label1;
        private TextEdit edSubject;
        private DXValidationProvider dxValidationProvider1;

        DataTable m_tblTemplates;
        PopupMenu m_popupTemplates;
        BarButtonItem bbiTemplateSave;
        BarButtonItem bbiTemplateDelete;
        PopupMenu m_popupInsert;
        List<string> m_mergeFields = null;
        /// <summary>
        /// The title last asked for, kept even when no template matched it.
        /// </summary>
        string m_selTemplate = "";
        eMsgSrcType m_emailType = eMsgSrcType.Unknown;

        /// <summary>
        /// Built on first access from the Person table's columns and then cached, so later schema
        /// changes are not seen.
        /// </summary>
        public List<string> MergeFields
        {
            get
            {
                if (m_mergeFields == null)
                {
                    m_mergeFields = new List<string>(DbTables.Person.ColumnCount);

                    foreach (DbColumn c in DbTables.Person.Columns)
                    {
                        m_mergeFields.Add(c.ColumnName);
                    }
                }

                return m_mergeFields;
            }
        }

        public string Subject { get { return edSubject.Text; } set { edSubject.Text = value; } }
        public string Body { get { return memoEdit1.Text; } set { memoEdit1.Text = value; } }
        public string SelTemplate { get { return m_selTemplate; } set { LoadTemplate(value); } }

        public ucEmailEditor()
        {
            InitializeComponent();
        }

        public eMsgSrcType EmailType
        {
            get { return m_emailType; }
            set
            {
                m_emailType = value;
                RefreshTemplates();
            }
        }

        void BuildMergeFieldPopup()
        {
            m_popupInsert = new PopupMenu();
            m_popupInsert.Name = "Insert";

            foreach (string s in MergeFields)
            {
                // The caption is the column's display caption, and the tag keeps the raw column
                // name that gets inserted.
                DevExpress.XtraBars.BarButtonItem bbi = new DevExpress.XtraBars.BarButtonItem(null, DbTables.Person[s].Caption);
                bbi.Tag = s;
                m_popupInsert.ItemLinks.Add(bbi);
                bbi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbi_InsertFieldClicked);
            }
        }

        void RefreshTemplates()
        {
            // The popup is created on the first call and refilled on later calls. Later calls
            // clear and refill m_tblTemplates, and do not reload a template.
            m_selTemplate = "";

            if (m_tblTemplates == null)
                m_tblTemplates = MsgParser.GetTemplatesAsDataTable();
            else
                m_tblTemplates.Clear();

            // Fills the table with the templates of the current email type only.
            MsgParser.GetTemplatesAsDataTable(m_emailType, m_tblTemplates);

            bool firstBuild = (m_popupTemplates == null);
            {
                // Attach a Popup to the DefaultTemplates Button
                if (firstBuild)
                {
                    m_popupTemplates = new PopupMenu();
                    m_popupTemplates.Name = "Templates";
                }
                else
                    m_popupTemplates.ItemLinks.Clear();

                // Get the Templates from the Database
                foreach (DataRow r in m_tblTemplates.Rows)
                {
                    DevExpress.XtraBars.BarManager mgr = new DevExpress.XtraBars.BarManager();

                    // Create a static item with a user caption.
                    // It is necessary to specify the BarManager since you intend 
                    // to use the item without adding it to BarManager.Items.
                    DevExpress.XtraBars.BarButtonItem bbi =
                        new DevExpress.XtraBars.BarButtonItem(mgr, r[DbTables.Re_EMessages_Subject.MemoTitle].ToString());

                    // Represents a user-defined data object associated with this object.
                    bbi.Tag = r[DbTables.Re_EMessages_Subject.MemoTitle];

                    // Inserts the object into the linked object collection.
                    m_popupTemplates.ItemLinks.Add(bbi);

                    // Attach a handler for the ItemClick event.
                    bbi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbi_TemplateClicked);
                }

                // Add the Save Template Item after a Separator
                bbiTemplateSave = new BarButtonItem(null, "Save Template");
                // The true argument starts a new group, putting a separator before Save Template.
                m_popupTemplates.ItemLinks.Add(bbiTemplateSave, true);
                bbiTemplateSave.ItemClick += new ItemClickEventHandler(bbiTemplateSave_ItemClick);
                btTemplates.DropDownControl = m_popupTemplates;

                // Load the first Template
                if (firstBuild && m_tblTemplates.Rows.Count > 0)
                {
                    DevExpress.XtraBars.BarButtonItem bbi = (DevExpress.XtraBars.BarButtonItem)m_popupTemplates.ItemLinks[0].Item;
                    LoadTemplate(bbi.Tag.ToString());
                }
            }
        }

        void bbiTemplateSave_ItemClick(object sender, EventArgs e)
        {
            // Get the Title
            string title = frmQuickMemo.Execute("Save Template", "Enter a title for the Template", Subject);

            // Null means the user cancelled the title prompt.
            if (title == null)
            {
                return;
            }

            // The list is refreshed only when SaveTemplate returns 120.
            if (cMailMessage.SaveTemplate(title, Subject, Body, (int)m_emailType) == 120)
            {
                RefreshTemplates();
            }
        }

        void bbiTemplateDelete_ItemClick(object sender, EventArgs e)
        {
            // Deletes by the selected title, clears the selection and rebuilds the popup.
            cMailMessage.DeleteTempLate(m_selTemplate);
            m_selTemplate = "";
            RefreshTemplates();
        }

        void bbi_InsertFieldClicked(object sender, ItemClickEventArgs e)
        {
            // The field name is always appended at the end of the text, wherever the caret is.
            memoEdit1.SelectionLength = 0;
            memoEdit1.EditValue = memoEdit1.Text + e.Item.Links[0].BarItem.Tag;
        }

        void bbi_TemplateClicked(object sender, ItemClickEventArgs e)
        {
            LoadTemplate(e.Item.Tag.ToString());
        }

        void LoadTemplate(string TemplateName)
        {
            try
            {
                m_selTemplate = TemplateName;

                // Look through the templates for this title
                DataRow[] x = m_tblTemplates.Select(DbTables.Re_EMessages_Subject.MemoTitle + " = '" +
                    Convert.ToString(TemplateName).Replace("'", "''") + "'");

                if (x.Length > 0)
                {
                    Subject = Let(x[0][DbTables.Re_EMessages_Subject.Subject]);
                    Body = Let(x[0][DbTables.Re_EMessages_Subject.MemoMessage]);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a bad filter, is shown as a message instead of being
                // thrown.
                MsgBox.Error(SmartException.MessageOfInnerException(ex));
            }
        }

        public bool DoValidate()
        {
            bool validate = dxValidationProvider1.Validate();

            return validate;
        }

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
            this.label1 = new Label();
            this.edSubject = new TextEdit();
            this.btInsert = new DropDownButton();
            this.btTemplates = new DropDownButton();
            this.memoEdit1 = new MemoEdit();
            this.dxValidationProvider1 = new DXValidationProvider(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 16);
            this.label1.Text = "Subject";
            // 
            // edSubject
            // 
            this.edSubject.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.edSubject.Location = new System.Drawing.Point(69, 3);
            this.edSubject.Name = "edSubject";
            this.edSubject.Size = new System.Drawing.Size(200, 20);
            // 
            // btInsert
            // 
            this.btInsert.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btInsert.Location = new System.Drawing.Point(275, 2);
            this.btInsert.Name = "btInsert";
            this.btInsert.Size = new System.Drawing.Size(80, 23);
            this.btInsert.Text = "Insert";
            // 
            // btTemplates
            // 
            this.btTemplates.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btTemplates.Location = new System.Drawing.Point(361, 2);
            this.btTemplates.Name = "btTemplates";
            this.btTemplates.Size = new System.Drawing.Size(86, 23);
            this.btTemplates.Text = "Templates";
            // 
            // memoEdit1
            // 
            this.memoEdit1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.memoEdit1.Location = new System.Drawing.Point(3, 31);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Size = new System.Drawing.Size(444, 216);
            this.dxValidationProvider1.SetValidationRule(this.memoEdit1, new cValidationRuleForEmailMemo { ErrorText = "Please enter the message." });
            // 
            // ucEmailEditor
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.edSubject);
            this.Controls.Add(this.btInsert);
            this.Controls.Add(this.btTemplates);
            this.Controls.Add(this.memoEdit1);
            this.Name = "ucEmailEditor";
            this.Size = new System.Drawing.Size(450, 250);
            this.ResumeLayout(false);
        }

    }

    partial class ucEmailEditor
    {
        class cValidationRuleForEmailMemo : ValidationRule
        {
            public override bool Validate(System.Windows.Forms.Control control, object value)
            {
                // Reads the memo's text through its parent control. An empty body, or no parent
                // control, fails validation.
                ucEmailEditor ctrl = (ucEmailEditor)((MemoEdit)control).Parent;

                return ((ctrl == null) || (ctrl.memoEdit1.Text.Length == 0)) ? false : true;
            }
        }
    }
}
