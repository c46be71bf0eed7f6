/*
 * Edits one message in a DevExpress memo with a type label, a character and page counter, a
 * template drop-down and a merge-field drop-down. Setting SMSType reloads that type's templates
 * from the database into m_tblTemplates and rebuilds the template menu: one item per template,
 * then Save Template and Delete Template. Picking a template copies its text into the memo, while
 * saving or deleting goes through the database and reloads the templates. Modified goes true on
 * edits and is cleared when the type is set or a template is picked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using CO_DB;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Utils;
using System.Data.Common;
using DevExpress.XtraBars;
using System.Data;
using DevExpress.XtraWizard;
using DevExpress.XtraEditors;
using ZenleVo;

namespace ClinicOffice
{
    public partial class ucSMSEditor : DevExpress.XtraEditors.XtraUserControl
    {
        DataTable m_tblTemplates;
        PopupMenu m_popupTemplates;
        BarButtonItem bbiTemplateSave, bbiTemplateDelete;
        PopupMenu m_popupInsert;
        /// <summary>
        /// Exposed by reference through MergeFields so callers fill it in place;
        /// BuildMergeFieldPopup reads it once, so entries added later need a rebuild.
        /// </summary>
        List<string> m_mergeFields = new List<string>();
        string m_selTemplate;
        Boolean avr;
        eMsgSrcType m_smsType = eMsgSrcType.Unknown;

        public List<string> MergeFields { get { return m_mergeFields; } }

        public string Message
        {
            get { return (string)memoEdit1.Text; }
            set { memoEdit1.Text = value; avr = true;} 
        }

        public string SelTemplate
        {
            get { return m_selTemplate; }
            set { m_selTemplate = value; }
        }

        public Boolean Modified { get; private set; }

        public ucSMSEditor()
        {
            InitializeComponent();
        }

        // Gets the currently selected SMS Type - Must be set before the Editor is used.
        public eMsgSrcType SMSType
        {
            get { return m_smsType; }
            set 
            {
                // Set the viewing message type to the one passed
                m_smsType = value;

                // Notify the user
                this.lbSMSType.Text = m_smsType.ToDescription();

                // Load the relevant templates
                RefreshTemplates();
                    
                avr = true;
                // Modified is cleared only after RefreshTemplates, since that reload can put
                // SelTemplate's text into the memo and raise the edit event.
                Modified = false;
                UpdateCharCount();

            }
        }

        void BuildMergeFieldPopup()
        {
            m_popupInsert = new PopupMenu();
            foreach (string strMergeField in m_mergeFields)
            {
                BarButtonItem bbi = new BarButtonItem();
                bbi.Caption = strMergeField.Replace("@", "");
                bbi.Tag = strMergeField;
                bbi.ItemClick += new ItemClickEventHandler(bbi_InsertFieldClicked);
                m_popupInsert.AddItem(bbi);
            }
            this.btInsert.DropDownControl = m_popupInsert;

        }

        
        void RefreshTemplates()
        {
            // Parameters go as the 4 bytes of an int from BitConverter, in machine byte order;
            // @FilterIsActive is 1.
            Dictionary<string, byte[]> params_ = new Dictionary<string, byte[]>();
            params_["@pMsgTypeID"] = BitConverter.GetBytes((int)this.SMSType);
            params_["@FilterIsActive"] = BitConverter.GetBytes((int)1);

            m_tblTemplates = dbConnection.OpenStoredProcedure(null, "spGetMsgTemplates", params_, CommandBehavior.SequentialAccess);

            // Every call builds a new popup with new Save and Delete items; both start disabled
            // and only LoadTemplate enables them, so they stay off until a template is shown.
            m_popupTemplates = new PopupMenu();
            foreach (DataRow row in m_tblTemplates.Rows)
            {
                BarButtonItem bbi = new BarButtonItem();
                bbi.Caption = (string)row["Template_Name"];
                bbi.Tag = bbi.Caption;
                bbi.ItemClick += new ItemClickEventHandler(bbi_TemplateClicked);
                m_popupTemplates.AddItem(bbi);
            }
            bbiTemplateSave = new BarButtonItem();
            bbiTemplateSave.Caption = "Save Template";
            bbiTemplateSave.Enabled = false;
            bbiTemplateSave.ItemClick += new ItemClickEventHandler(bbiTemplateSave_ItemClick);
            m_popupTemplates.AddItem(bbiTemplateSave);

            bbiTemplateDelete = new BarButtonItem();
            bbiTemplateDelete.Caption = "Delete Template";
            bbiTemplateDelete.Enabled = false;
            bbiTemplateDelete.ItemClick += new ItemClickEventHandler(bbiTemplateDelete_ItemClick);
            m_popupTemplates.AddItem(bbiTemplateDelete);

            this.btTemplates.DropDownControl = m_popupTemplates;

            // Try to select the last template used...
            if (this.SelTemplate != "")
            {
                this.LoadTemplate(this.SelTemplate);
            }

        }
        
        /// <summary>
        /// Pages are 160-character blocks rounded up: 0 characters gives 0 pages, 160 gives 1, and
        /// 161 gives 1 from the division plus 1 for the remainder, so 2 pages. The designer's
        /// 500-character limit caps it at 4.
        /// </summary>
        void UpdateCharCount()
        {
            this.lbChars.Text = "Characters: " + Convert.ToString(this.Message.Length);
            int PageCount = Message.Length / 160;
            if (Message.Length % 160 > 0) PageCount++;
            this.lbChars.Text += "  Pages: " + Convert.ToString(PageCount);
        }

        /// <summary>
        /// Also raised when LoadTemplate or the Message setter writes the text; bbi_TemplateClicked
        /// and the SMSType setter clear Modified after loading.
        /// </summary>
        void memoEdit1_EditValueChanged(object sender, EventArgs e)
        {
            avr = true;
            Modified = true;
        }

        /// <summary>
        /// Any dialog result except Cancel takes the editor's TemplateName as SelTemplate and
        /// reloads, which shows that template and enables Save and Delete; the dialog is disposed
        /// either way.
        /// </summary>
        void bbiTemplateSave_ItemClick(object sender, EventArgs e)
        {
            SMSTemplateEditor editor = new SMSTemplateEditor();
            editor.SMSType = this.m_smsType;
            editor.Message = memoEdit1.Text;
            
            if (editor.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                this.SelTemplate = editor.TemplateName;
                RefreshTemplates();
            }

            editor.Dispose();     
        }

        /// <summary>
        /// After confirmation, deletes SelTemplate with quotes doubled for the SQL literal (it's
        /// becomes 'it''s', null becomes ''). A result of 0 or less shows the in-use message and
        /// keeps the text; otherwise the text and SelTemplate are cleared. Templates reload either
        /// way.
        /// </summary>
        void bbiTemplateDelete_ItemClick(object sender, EventArgs e)
        {
            if (MiscFunc.AskQuestion("Are you sure you want to delete this template?")==System.Windows.Forms.DialogResult.Yes)
            {
                if (dbConnection.ExecuteSQL("spDeleteMsgTemplate '" + (this.SelTemplate ?? "").Replace("'", "''") + "';") <= 0)
                    MiscFunc.ShowInfo("Sorry this template is in use elsewhere - Try marking the 'Active' checkbox.");
                else 
                {
                    this.memoEdit1.Text = "";
                    this.SelTemplate = "";
                }

                // Refresh
                RefreshTemplates();
            }


        }

        /// <summary>
        /// Focuses the memo, then SendKeys types Tag at the caret. SendKeys reads + ^ % ~ and
        /// braces or parentheses as key codes, so those characters in a field are not typed as
        /// written.
        /// </summary>
        void bbi_InsertFieldClicked(object sender, ItemClickEventArgs e)
        {
            // Get the cursor position...
            this.memoEdit1.Select();

            // Send the Keys...
            System.Windows.Forms.SendKeys.Send((string)e.Item.Tag);

        }
        
        void bbi_TemplateClicked(object sender, ItemClickEventArgs e)
        {
            this.LoadTemplate((string)e.Item.Tag);
            this.avr = true;
            this.Modified = false;
        }

        /// <summary>
        /// Looks the name up with a DataTable filter, doubling quotes so it's stays inside the
        /// literal, and uses the first match. With no match nothing changes; the null checks cover
        /// calls made before RefreshTemplates has created the items.
        /// </summary>
        void LoadTemplate(string TemplateName)
        {
            string filter = "Template_Name='" + (TemplateName ?? "").Replace("'", "''") + "'";
            if (m_tblTemplates.Select(filter, "").Length > 0)
            {
                DataRow row = m_tblTemplates.Select(filter, "")[0];

                this.memoEdit1.Text = (string)row["Template_Text"];
                this.m_selTemplate = TemplateName;
                if (bbiTemplateSave != null)        bbiTemplateSave.Enabled = true;
                if (bbiTemplateDelete != null)      bbiTemplateDelete.Enabled = true;
            }
        }
        
        public bool DoValidate()
        {
            return true;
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.myHelpTip1 = new MyHelpTip(this.components);
            this.lbChars = new DevExpress.XtraEditors.LabelControl();
            this.lbSMSType = new DevExpress.XtraEditors.LabelControl();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.btInsert = new DevExpress.XtraEditors.DropDownButton();
            this.btTemplates = new DevExpress.XtraEditors.DropDownButton();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dxValidationProvider1
            // 
            this.dxValidationProvider1.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
            // 
            // myHelpTip1
            // 
            this.myHelpTip1.AnchorHelpControl = this.lbChars;
            this.myHelpTip1.HelpText = "This is the # of characters and pages that will be consumed by the entire message" +
    " when merged.  \r\nPlease check this to make sure a message merged is not excessi" +
    "vely long. This is particularly relevant for SMS messages.";
            this.myHelpTip1.IconSize = new System.Drawing.Size(50, 50);
            this.myHelpTip1.InitialShowDelay = 300;
            // 
            // lbChars
            // 
            this.lbChars.Location = new System.Drawing.Point(115, 164);
            this.lbChars.Name = "lbChars";
            this.lbChars.Size = new System.Drawing.Size(114, 13);
            this.lbChars.TabIndex = 4;
            this.lbChars.Text = "Characters: 1  Pages: 0";
            // 
            // lbSMSType
            // 
            this.lbSMSType.Location = new System.Drawing.Point(127, 7);
            this.lbSMSType.Name = "lbSMSType";
            this.lbSMSType.Size = new System.Drawing.Size(95, 13);
            this.lbSMSType.TabIndex = 9;
            this.lbSMSType.Text = "Custom Message";
            // 
            // memoEdit1
            // 
            this.memoEdit1.EditValue = "";
            this.memoEdit1.Location = new System.Drawing.Point(10, 45);
            this.memoEdit1.Enabled = true;
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.MaxLength = 500;
            this.memoEdit1.Size = new System.Drawing.Size(219, 115);
            this.memoEdit1.TabIndex = 6;
            this.memoEdit1.EditValueChanged += new System.EventHandler(this.memoEdit1_EditValueChanged);
            // 
            // btInsert
            // 
            this.btInsert.Location = new System.Drawing.Point(10, 164);
            this.btInsert.Name = "btInsert";
            this.btInsert.Size = new System.Drawing.Size(91, 22);
            this.btInsert.TabIndex = 7;
            this.btInsert.Text = "Insert...";
            // 
            // btTemplates
            // 
            this.btTemplates.Location = new System.Drawing.Point(186, 25);
            this.btTemplates.Name = "btTemplates";
            this.btTemplates.Size = new System.Drawing.Size(43, 22);
            this.btTemplates.TabIndex = 7;
            this.btTemplates.Text = "...";
            // 
            // ucSMSEditor
            // 
            this.Controls.Add(this.myHelpTip1);
            this.Controls.Add(this.lbChars);
            this.Controls.Add(this.lbSMSType);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.btInsert);
            this.Controls.Add(this.btTemplates);
            this.Name = "ucSMSEditor";
            this.Size = new System.Drawing.Size(241, 189);
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.DropDownButton btInsert;
        private DevExpress.XtraEditors.DropDownButton btTemplates;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private DevExpress.XtraEditors.LabelControl lbSMSType;
        private DevExpress.XtraEditors.LabelControl lbChars;
        private MyHelpTip myHelpTip1;

        #endregion
    }
}
