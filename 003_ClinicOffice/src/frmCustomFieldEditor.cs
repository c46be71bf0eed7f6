/*
 * A modal dialog for editing a custom field's name, display name, required flag and linked form
 * list. The static Execute copies its ref arguments into the controls, loads the form lists, shows
 * the dialog, and writes the edited values back only on OK. While the field name was supplied
 * empty, each display-name edit regenerates it through the connection, until a non-letter key is
 * typed into the field name. lbText serves as a placeholder that is visible while the field name
 * is empty. The form-list panel shows when the FormLists table has rows, otherwise the checkbox
 * panel shows, and the form height follows whichever is visible.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using DraraTix;
using ZenleVo;

namespace ClinicOffice
{
    public class frmCustomFieldEditor : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rows of FormLists ordered by description, used as the lookup's data source and replaced
        /// on each refresh.
        /// </summary>
        DataTable tblLists;
        bool m_append_per_id = false;
        /// <summary>
        /// True while the field name should follow the display name.
        /// </summary>
        bool m_generateFieldName = false;

        private eCustomFieldType m_fieldType = eCustomFieldType.String;
        private bool m_allowRequired = false;
        private bool m_isOnScreen = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lbText;
        private DevExpress.XtraEditors.TextEdit edFieldName;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LookUpEdit edFormList;
        private DraraTix.HyperlinkLabel lbCustomFieldLists;
        private DevExpress.XtraEditors.TextEdit edDisplayName;
        private DevExpress.XtraEditors.LabelControl label2;
        private System.Windows.Forms.Panel pnlCustomList;
        private System.Windows.Forms.Panel pnlCheckBox;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.CheckEdit rb2state;
        private DevExpress.XtraEditors.CheckEdit rb3state;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlRequired;
        private DevExpress.XtraEditors.CheckEdit cbRequired;

        /// <summary>
        /// Returns true only for OK, and the ref arguments change only then. Options is read and
        /// rewritten only for String fields; for any other type it comes back unchanged.
        /// </summary>
        public static bool Execute(ref string FieldName, ref string DisplayName, eCustomFieldType FieldType, ref eCustomFieldOptions Options, ref Nullable<long> FormList_ID, bool AllowRequired) {
            var dlg = new frmCustomFieldEditor();
            dlg.FieldType = FieldType;
            dlg.AllowRequired = AllowRequired;
            // Set while generation is still off, so a supplied field name is not overwritten by
            // this assignment.
            dlg.edDisplayName.Text = DisplayName;

            if (dlg.FieldType == eCustomFieldType.String)
            {
                dlg.cbRequired.Checked = ((Options & eCustomFieldOptions.Required) == eCustomFieldOptions.Required);
            }

            if (FieldName != "") dlg.edFieldName.Text = FieldName;
            // Any non-empty name is kept and disables generation.
            dlg.m_generateFieldName = (FieldName == "");
            // The lists are loaded before the list id is set, as RefreshLists clears the lookup's text.
            dlg.RefreshLists();
            dlg.edFormList.EditValue = FormList_ID;
            var res = (dlg.ShowDialog(POSForm.GetParentForm(null)) == DialogResult.OK);
            if (res)
            {
                FieldName = dlg.edFieldName.Text;
                DisplayName = dlg.edDisplayName.Text;
                if (dlg.FieldType == eCustomFieldType.String)
                {
                    Options = eCustomFieldOptions.None;
                    if (dlg.cbRequired.Checked) Options |= eCustomFieldOptions.Required;
                }
                // An unselected lookup gives null here.
                FormList_ID = (long?) dlg.edFormList.EditValue;
            }
            return res;
        }

        public frmCustomFieldEditor()
        {
            InitializeComponent();
        }

        public eCustomFieldType FieldType
        {
            get
            {
                return m_fieldType;
            }
            set
            {
                m_fieldType = value;
            }
        }

        public eCustomFieldOptions FieldOptions
        {
            get;
            set;
        } = eCustomFieldOptions.None;

        public bool AllowRequired
        {
            get
            {
                return m_allowRequired;
            }
            set
            {
                m_allowRequired = value;
                // The required checkbox panel is shown or hidden with this flag.
                pnlRequired.Visible = m_allowRequired;
            }
        }

        /// <summary>
        /// Sums the top and bottom panels plus whichever of the checkbox or list panel is visible,
        /// then adds a fixed 200. Example: top 40, bottom 50, list 60 gives a height of 350.
        /// </summary>
        private void CalcFormHeight()
        {
            int total_height = 0;
            if (pnlTop != null) total_height += pnlTop.Height;
            if (pnlBottom != null) total_height += pnlBottom.Height;

            if (pnlCheckBox.Visible) total_height += pnlCheckBox.Height;
            else if (pnlCustomList.Visible) total_height += pnlCustomList.Height;
            this.Height = total_height + 200;
        }

        /// <summary>
        /// A null table counts as empty, so exactly one of the two panels ends up visible.
        /// </summary>
        private void RefreshLists()
        {
            tblLists = Globals.Connect().GetSelect("select * from FormLists order by FormList_Description");
            edFormList.Properties.DataSource = tblLists;
            edFormList.ResetText();
            pnlCustomList.Visible = (tblLists != null && tblLists.Rows.Count > 0);

            pnlCheckBox.Visible = (tblLists == null || tblLists.Rows.Count == 0);

            CalcFormHeight();
        }


        private void ValidateFieldName() => lbText.Visible = string.IsNullOrWhiteSpace(edFieldName.Text);

        private void frmCustomFieldEditor_Shown(object sender, EventArgs e)
        {
            m_isOnScreen = true;
            lbText.Visible = (edFieldName.Text == String.Empty);
        }

        /// <summary>
        /// btOK closes the dialog through its DialogResult; setting None here keeps it open when
        /// the display name is blank or whitespace. The field name is not checked.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            if (edDisplayName.Text.Trim().Length == 0)
            {
                edDisplayName.Focus();
                DialogResult = DialogResult.None;
                return;
            }
        }

        private void lbCustomFieldLists_Click(object sender, EventArgs e)
        {
            frmFormLists frmFormList = new frmFormLists();
            frmFormList.ShowForm(0, this);
            // Reloads so lists added in that form appear in the lookup.
            RefreshLists();
        }

        /// <summary>
        /// Runs on every display-name change, regenerating the field name while generation is on.
        /// </summary>
        private void edDisplayName_EditValueChanged(object sender, EventArgs e)
        {
            if (m_generateFieldName)
                edFieldName.Text = Globals.Connect().Generate_FieldName_From_DisplayName(edDisplayName.Text);
            lbText.Visible = (edFieldName.Text == String.Empty);
        }

        /// <summary>
        /// Only letters, digits, underscore and backspace (char 8) reach the edit; any other key is
        /// swallowed. A digit, underscore or backspace turns generation off for the rest of the
        /// dialog, while letters keep it on. The placeholder check sees the text from before this
        /// keystroke is applied.
        /// </summary>
        private void edFieldName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsLetter(e.KeyChar) || char.IsNumber(e.KeyChar) || e.KeyChar == '_' || e.KeyChar == (char)8))
            {
                e.Handled = true;
                return;
            }

            if (!char.IsLetter(e.KeyChar))
                m_generateFieldName = false;

            lbText.Visible = (edFieldName.Text == String.Empty);
        }
        /// <summary>
        /// Frees the designer container's components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Designer Code")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomFieldEditor));
            this.lbText = new DevExpress.XtraEditors.LabelControl();
            this.edFieldName = new DevExpress.XtraEditors.TextEdit();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.edFormList = new DevExpress.XtraEditors.LookUpEdit();
            this.lbCustomFieldLists = new DraraTix.HyperlinkLabel();
            this.edDisplayName = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.pnlCustomList = new System.Windows.Forms.Panel();
            this.pnlCheckBox = new System.Windows.Forms.Panel();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.rb2state = new DevExpress.XtraEditors.CheckEdit();
            this.rb3state = new DevExpress.XtraEditors.CheckEdit();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlRequired = new System.Windows.Forms.Panel();
            this.cbRequired = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.edFieldName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edFormList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDisplayName.Properties)).BeginInit();
            this.pnlCustomList.SuspendLayout();
            this.pnlCheckBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rb2state.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb3state.Properties)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlRequired.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbRequired.Properties)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(this.lbText, "lbText");
            this.lbText.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lbText.Cursor = Cursors.Hand;
            this.lbText.Name = "lbText";

            resources.ApplyResources(this.edFieldName, "edFieldName");
            this.edFieldName.Name = "edFieldName";
            this.edFieldName.Properties.CharacterCasing = CharacterCasing.Lower;
            this.edFieldName.KeyPress += this.edFieldName_KeyPress;
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Name = "btOK";
            this.btOK.Click += this.btOK_Click;

            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Name = "btCancel";

            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            resources.ApplyResources(this.edFormList, "edFormList");
            this.edFormList.Name = "edFormList";
            this.edFormList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edFormList.Properties.Buttons"))))});
            this.edFormList.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FormList_Description", ((System.String)(resources.GetObject("edFormList.Properties.Columns")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FormList_ID", ((System.String)(resources.GetObject("edFormList.Properties.Columns1")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Append_Per_ID", ((System.String)(resources.GetObject("edFormList.Properties.Columns2")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FormList_Name", ((System.String)(resources.GetObject("edFormList.Properties.Columns3")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Disp_Type", ((System.String)(resources.GetObject("edFormList.Properties.Columns4")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Disp_Format", ((System.String)(resources.GetObject("edFormList.Properties.Columns5")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Fix_Length", ((System.String)(resources.GetObject("edFormList.Properties.Columns6")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Disp_List", ((System.String)(resources.GetObject("edFormList.Properties.Columns7")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("List_Pmt_Tender_ID", ((System.String)(resources.GetObject("edFormList.Properties.Columns8")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Rec_Version", ((System.String)(resources.GetObject("edFormList.Properties.Columns9")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Uploaded", ((System.String)(resources.GetObject("edFormList.Properties.Columns10")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BizID", ((System.String)(resources.GetObject("edFormList.Properties.Columns11")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Copy_To_FamMbs", ((System.String)(resources.GetObject("edFormList.Properties.Columns12"))))});

            resources.ApplyResources(this.lbCustomFieldLists, "lbCustomFieldLists");
            this.lbCustomFieldLists.Name = "lbCustomFieldLists";
            this.lbCustomFieldLists.UseMnemonic = false;
            this.lbCustomFieldLists.Click += this.lbCustomFieldLists_Click;

            resources.ApplyResources(this.edDisplayName, "edDisplayName");
            this.edDisplayName.Name = "edDisplayName";
            this.edDisplayName.EditValueChanged += this.edDisplayName_EditValueChanged;

            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            resources.ApplyResources(this.pnlCustomList, "pnlCustomList");
            this.pnlCustomList.BackColor = System.Drawing.Color.Transparent;
            this.pnlCustomList.Controls.Add(this.edFormList);
            this.pnlCustomList.Controls.Add(this.lbCustomFieldLists);
            this.pnlCustomList.Name = "pnlCustomList";

            resources.ApplyResources(this.pnlCheckBox, "pnlCheckBox");
            this.pnlCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.pnlCheckBox.Controls.Add(this.rb2state);
            this.pnlCheckBox.Controls.Add(this.label3);
            this.pnlCheckBox.Controls.Add(this.rb3state);
            this.pnlCheckBox.Name = "pnlCheckBox";

            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";

            resources.ApplyResources(this.rb2state, "rb2state");
            this.rb2state.Checked = true;
            this.rb2state.Name = "rb2state";
            this.rb2state.Properties.RadioGroupIndex = 0;
            this.rb2state.TabStop = true;

            resources.ApplyResources(this.rb3state, "rb3state");
            this.rb3state.Name = "rb3state";
            this.rb3state.Properties.RadioGroupIndex = 0;
            this.rb3state.TabStop = false;

            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Controls.Add(this.btCancel);
            this.pnlBottom.Controls.Add(this.btOK);
            this.pnlBottom.Name = "pnlBottom";

            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Controls.Add(this.lbText);
            this.pnlTop.Controls.Add(this.edFieldName);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Name = "pnlTop";

            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.edDisplayName);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Name = "panel1";

            resources.ApplyResources(this.pnlRequired, "pnlRequired");
            this.pnlRequired.BackColor = System.Drawing.Color.Transparent;
            this.pnlRequired.Controls.Add(this.cbRequired);
            this.pnlRequired.Name = "pnlRequired";

            resources.ApplyResources(this.cbRequired, "cbRequired");
            this.cbRequired.Name = "cbRequired";
            this.cbRequired.Properties.Caption = resources.GetString("cbRequired.Properties.Caption");
            // 
            // frmCustomFieldEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRequired);
            this.Controls.Add(this.pnlCheckBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlCustomList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmCustomFieldEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += this.frmCustomFieldEditor_Shown;
            ((System.ComponentModel.ISupportInitialize)(this.edFieldName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edFormList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edDisplayName.Properties)).EndInit();
            this.pnlCustomList.ResumeLayout(false);
            this.pnlCustomList.PerformLayout();
            this.pnlCheckBox.ResumeLayout(false);
            this.pnlCheckBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rb2state.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb3state.Properties)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlRequired.ResumeLayout(false);
            this.pnlRequired.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbRequired.Properties)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
