/*
 * A modal dialog that collects a custom field's name, its display name and, depending on the field
 * type, either a list to draw choices from or a two-state or three-state check box mode. The
 * static Execute builds the form, seeds it from the caller's ref values, shows it, and on OK
 * copies the edited values back through the same ref parameters. For types other than CheckBox,
 * the List look-up reads from tblLists, which RefreshLists fills from Enum_Custom_List. Two flags
 * track whether the display name or the field name was edited last, and ValidateFieldName uses
 * them when OK is clicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using ClinicOffice.ReportForms;

namespace ClinicOffice
{
    public class frmCustomFieldEditor : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbText;
        private DevExpress.XtraEditors.TextEdit edFieldName;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private Label label1;
        private DevExpress.XtraEditors.LookUpEdit edFormList;
        private LinkLabel lbCustomFieldLists;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit edDisplayName;
        private Label label2;
        private Panel pnlCustomList;
        private Panel pnlCheckBox;
        private Label label3;
        private DevExpress.XtraEditors.CheckEdit rb2state;
        private DevExpress.XtraEditors.CheckEdit rb3state;
        private System.Data.DataTable tblLists;

        bool m_append_per_id = false; 
        /// <summary>
        /// True when the display name was edited after the last key typed into the field name, and
        /// also at start. Display name edits set it, key presses in the field name clear it, and
        /// each ValidateFieldName clears it.
        /// </summary>
        bool m_generateFieldName = true;

        public frmCustomFieldEditor()
        {
            InitializeComponent();

            this.Text = ag.GetForm(FormIDs.Form_1201);
            language.localizeform(this);
        }

        /// <summary>
        /// Passes throw-away locals for Options and FormList_ID, so the caller gets only the two
        /// names back.
        /// </summary>
        public static bool Execute(ref string FieldName, ref string DisplayName, eCustomFieldType FieldType)
        {
            short Tmp = 0;
            long FormList_ID_Tmp = 0;
            bool Executed = Execute(ref FieldName, ref DisplayName, FieldType, ref Tmp, ref FormList_ID_Tmp);

            return Executed;
        }

        public static bool Execute(ref string FieldName, ref string DisplayName, eCustomFieldType FieldType,
            ref short Options, ref long FormList_ID)
        {
            bool Executed = false;

            using (frmCustomFieldEditor frm = new frmCustomFieldEditor())
            {

                frm.FieldType = FieldType;

                switch (FieldType)
                {

                    case eCustomFieldType.CheckBox:

                        frm.edDisplayName.Text = ag.GetForm(FormIDs.Form_1204);

                        frm.pnlCustomList.Visible = false;
                        frm.pnlCheckBox.Visible = true;

                        break;

                    default:

                        frm.RefreshLists();

                        break;
                }

                // Runs after the switch, so the edit ends up showing the caller's DisplayName
                // whatever the case above set.
                frm.edDisplayName.Text = DisplayName;
                // The short overload passes 0 here, which leaves the list look-up with no row
                // selected unless some list has IDU 0.
                frm.edFormList.EditValue = FormList_ID;

                if (frm.ShowDialog() == DialogResult.OK)
                {

                    FieldName = frm.edFieldName.Text;

                    DisplayName = frm.edDisplayName.Text;

                    // Convert.ToInt64 turns a null EditValue into 0, so "no list chosen" comes
                    // back as 0.
                    FormList_ID = Convert.ToInt64(frm.edFormList.EditValue);

                    switch (FieldType)
                    {

                        case eCustomFieldType.CheckBox:

                            // Two states gives Options 0 and three states gives 1. Other field
                            // types leave Options as the caller passed it.
                            Options = Convert.ToInt16(frm.rb2state.Checked ? 0 : 1);

                            break;
                    }

                    Executed = true;
                }

                if (!Executed)
                {
                    // Only FieldName is reset on cancel. DisplayName, Options and FormList_ID keep
                    // the caller's values.
                    FieldName = "";
                }
                
            }

            return Executed;
        }

        void RefreshLists()
        {
            // Clearing first keeps rows from doubling when the list is reloaded after an edit
            // through the link label.
            tblLists.Clear();

            string tmpSql = "Select * From Enum_Custom_List Order By ListName";

            using (ZenleVo.BO.RdMgr rm = ZenleVo.BO.BOProcs.BuildRdManager(ag.csnPSCommon))
            {
                rm.ExecuteDataTable(tmpSql, tblLists);
            }
        }

        /// <summary>
        /// Cleans the typed name with ag.CleanFieldName. While the flag is set, a name that
        /// ag.IsValidFieldName rejects is then blanked. For example, after the display name
        /// changes, an invalid cleaned name becomes "", but a name the user typed afterwards is
        /// kept as cleaned.
        /// </summary>
        void ValidateFieldName()
        {
            this.edFieldName.Text = ag.CleanFieldName(this.edFieldName.Text);

            if (m_generateFieldName)
            {
                if (!ag.IsValidFieldName(this.edFieldName.Text))
                {
                    this.edFieldName.Text = "";
                }
            }

            m_generateFieldName = false;
        }

        private void frmCustomFieldEditor_Shown(object sender, EventArgs e)
        {
            this.edFieldName.Focus();
        }

        /// <summary>
        /// btOK carries DialogResult.OK, so the dialog still closes after this handler, with the
        /// cleaned or blanked name.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            ValidateFieldName();
        }

        public eCustomFieldType FieldType { set { } }

        /// <summary>
        /// Hands the display name and the "g."-prefixed field name to the desktop task through ag
        /// globals. Lists are reloaded unless that task returns Cancel.
        /// </summary>
        private void lbCustomFieldLists_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            ag.Startup_Custom_Field_List = this.edDisplayName.Text;
            ag.Startup_Custom_Field_Name = "g." + this.edFieldName.Text;

            if (DialogResult.Cancel == UIShell.ShowDesktopForm(AppTaskIDs.Task_85000, null, null))
            {
                return;
            }

            RefreshLists();
        }

        private void edDisplayName_EditValueChanged(object sender, EventArgs e)
        {
            m_generateFieldName = true;
        }

        private void edFieldName_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_generateFieldName = false;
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
            this.lbText = new Label();
            this.edFieldName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new Label();
            this.edDisplayName = new DevExpress.XtraEditors.TextEdit();
            this.pnlCustomList = new Panel();
            this.label1 = new Label();
            this.edFormList = new DevExpress.XtraEditors.LookUpEdit();
            this.lbCustomFieldLists = new LinkLabel();
            this.pnlCheckBox = new Panel();
            this.label3 = new Label();
            this.rb2state = new DevExpress.XtraEditors.CheckEdit();
            this.rb3state = new DevExpress.XtraEditors.CheckEdit();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tblLists = new System.Data.DataTable();
            this.pnlCustomList.SuspendLayout();
            this.pnlCheckBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Enter the details of the custom field.";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.Text = "Display Name";
            // 
            // edDisplayName
            // 
            this.edDisplayName.Location = new System.Drawing.Point(120, 37);
            this.edDisplayName.Name = "edDisplayName";
            this.edDisplayName.Size = new System.Drawing.Size(240, 20);
            this.edDisplayName.EditValueChanged += new EventHandler(this.edDisplayName_EditValueChanged);
            // 
            // lbText
            // 
            this.lbText.Location = new System.Drawing.Point(12, 68);
            this.lbText.Name = "lbText";
            this.lbText.Size = new System.Drawing.Size(100, 16);
            this.lbText.Text = "Field Name";
            // 
            // edFieldName
            // 
            this.edFieldName.Location = new System.Drawing.Point(120, 65);
            this.edFieldName.Name = "edFieldName";
            this.edFieldName.Size = new System.Drawing.Size(240, 20);
            this.edFieldName.KeyPress += new KeyPressEventHandler(this.edFieldName_KeyPress);
            // 
            // pnlCustomList
            // 
            this.pnlCustomList.Controls.Add(this.label1);
            this.pnlCustomList.Controls.Add(this.edFormList);
            this.pnlCustomList.Controls.Add(this.lbCustomFieldLists);
            this.pnlCustomList.Location = new System.Drawing.Point(0, 92);
            this.pnlCustomList.Name = "pnlCustomList";
            this.pnlCustomList.Size = new System.Drawing.Size(372, 60);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.Text = "List";
            // 
            // edFormList
            // 
            this.edFormList.Location = new System.Drawing.Point(120, 5);
            this.edFormList.Name = "edFormList";
            this.edFormList.Properties.DataSource = this.tblLists;
            this.edFormList.Properties.DisplayMember = "ListName";
            this.edFormList.Properties.ValueMember = "IDU";
            this.edFormList.Size = new System.Drawing.Size(240, 20);
            // 
            // lbCustomFieldLists
            // 
            this.lbCustomFieldLists.Location = new System.Drawing.Point(120, 32);
            this.lbCustomFieldLists.Name = "lbCustomFieldLists";
            this.lbCustomFieldLists.Size = new System.Drawing.Size(240, 16);
            this.lbCustomFieldLists.TabStop = true;
            this.lbCustomFieldLists.Text = "Edit Custom Field Lists";
            this.lbCustomFieldLists.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lbCustomFieldLists_LinkClicked);
            // 
            // pnlCheckBox
            // 
            this.pnlCheckBox.Controls.Add(this.label3);
            this.pnlCheckBox.Controls.Add(this.rb2state);
            this.pnlCheckBox.Controls.Add(this.rb3state);
            this.pnlCheckBox.Location = new System.Drawing.Point(0, 92);
            this.pnlCheckBox.Name = "pnlCheckBox";
            this.pnlCheckBox.Size = new System.Drawing.Size(372, 60);
            this.pnlCheckBox.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.Text = "Check Box";
            // 
            // rb2state
            // 
            this.rb2state.EditValue = true;
            this.rb2state.Location = new System.Drawing.Point(120, 6);
            this.rb2state.Name = "rb2state";
            this.rb2state.Properties.Caption = "Two states";
            this.rb2state.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rb2state.Properties.RadioGroupIndex = 1;
            this.rb2state.Size = new System.Drawing.Size(240, 19);
            // 
            // rb3state
            // 
            this.rb3state.Location = new System.Drawing.Point(120, 30);
            this.rb3state.Name = "rb3state";
            this.rb3state.Properties.Caption = "Three states";
            this.rb3state.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rb3state.Properties.RadioGroupIndex = 1;
            this.rb3state.Size = new System.Drawing.Size(240, 19);
            this.rb3state.TabStop = false;
            // 
            // btOK
            // 
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(204, 164);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.Text = "OK";
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(285, 164);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.Text = "Cancel";
            // 
            // frmCustomFieldEditor
            // 
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(372, 199);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.edDisplayName);
            this.Controls.Add(this.lbText);
            this.Controls.Add(this.edFieldName);
            this.Controls.Add(this.pnlCustomList);
            this.Controls.Add(this.pnlCheckBox);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCustomFieldEditor";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Shown += new EventHandler(this.frmCustomFieldEditor_Shown);
            this.pnlCustomList.ResumeLayout(false);
            this.pnlCheckBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
