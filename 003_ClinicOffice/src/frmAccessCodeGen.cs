/*
 * A single modeless window that shows a generated patient access code and edits that patient's
 * customer reference. The static m_frm holds the open instance: ShowAccessCodeGen creates or
 * raises it, SetPerID and CloseAccessCodeGen act on it only when it exists, and FormClosed clears
 * it. Loading a person fills the name link, the reference and a code from
 * sp_Access_CreatePatientCode. Edits to the reference are written to tblPerson as they happen.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CO_DB;
using COLib;

namespace ClinicOffice
{
    public class frmAccessCodeGen : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraEditors.ButtonEdit edAccessCode;
        private Panel panel1;
        private DevExpress.XtraEditors.LabelControl label3;
        private Panel panel2;
        private DevExpress.XtraEditors.TextEdit edCustRef;
        private DevExpress.XtraEditors.HyperlinkLabelControl lbPerName;
        private string m_perName;

        private static frmAccessCodeGen m_frm;

        public static void ShowAccessCodeGen(long? PerID = null)
        {
            if (m_frm == null)
            {
                m_frm = new frmAccessCodeGen();
                m_frm.FormClosed += m_frm.frmAccessCodeGen_FormClosed;
                m_frm.Show();
            }
            else
            {
                m_frm.BringToFront();
            }

            // Without an id, only the code is cleared; the name link, reference and stored person
            // stay as they were.
            if (PerID != null) m_frm._setPerID(PerID.Value);
            else m_frm.edAccessCode.Text = "";
        }

        public static void CloseAccessCodeGen()
        {
            var frm = m_frm;
            // Closing through the button click keeps a single close path, whose FormClosed handler
            // resets m_frm.
            if (m_frm != null)
                frm.btClose.PerformClick();
        }

        public static void SetPerID(long PerID)
        {
            if (m_frm != null)
                m_frm._setPerID(PerID);
        }

        public frmAccessCodeGen()
        {
            InitializeComponent();
        }

        private void _setPerID(long PerID)
        {
            var dr = SQL.Row(SQL.ParseSQL("SELECT per_id, per_sname, per_salutation, per_ref_customer, knownas, dateofbirth, numbername FROM tblperson INNER JOIN person_view ON per_id = id WHERE per_id = {0}"),
                             SQL.Return.No, CommandFlags.Parameters, PerID);

            // A missing person gives a null per_id, read as -1, and leaves the previous display
            // untouched.
            if (Number.NzLong(dr["per_id"], -1) == -1)
                return;

            // A null date of birth becomes Date.MinValue for the IsTolerable check; the date is
            // appended in parentheses only when that check fails.
            lbPerName.Text = dr["numbername"].ToString() + (Number.NzDate(dr["dateofbirth"], Date.MinValue).IsTolerable() ? "" : "  (" + dr["dateofbirth"].ToDate().DateFormat() + ")");
            // Tag is set before the reference so that any EditValueChanged raised by loading it
            // updates this person's row.
            lbPerName.Tag = PerID;
            edCustRef.EditValue = dr["per_ref_customer"];

            m_perName = dr["numbername"].ToString();
            // The name is kept so the editor button can ask for a new code later.
            edAccessCode.EditValue = SQL.Str("sp_Access_CreatePatientCode " + SQL.Quote(m_perName), CommandFlags.SP);
        }

        private void frmAccessCodeGen_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_frm = null;
        }

        private void edCustRef_EditValueChanged(object sender, EventArgs e)
        {
            // Until a person has been loaded the Tag is null and edits are not saved.
            if (lbPerName.Tag == null) return;

            SQL.Execute("UPDATE tblPerson" +
                        "   SET per_ref_customer = {1}" +
                        " WHERE per_id = {0}",
                        CommandFlags.Parameters, lbPerName.Tag, edCustRef.EditValue);
        }

        private void edAccessCode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (m_perName == null) return;
            edAccessCode.EditValue = SQL.Str("sp_Access_CreatePatientCode " + SQL.Quote(m_perName), CommandFlags.SP);
        }

        private void lbPerName_Click(object sender, EventArgs e)
        {
            DraraTix.Frame.Open("Data.Contacts", Forms.ImportExport, new Tuple<long, int>(Number.NzLong(lbPerName.Tag), 1));
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            FindForm().Close();
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing) components?.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.lbPerName = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.edAccessCode = new DevExpress.XtraEditors.ButtonEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.edCustRef = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.edAccessCode.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edCustRef.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.ImageOptions.Image = global::ClinicOffice.Properties.Resources.deletered;
            this.btClose.ImageOptions.SvgImageSize = new System.Drawing.Size(24, 24);
            this.btClose.Location = new System.Drawing.Point(307, 76);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(80, 34);
            this.btClose.TabIndex = 126;
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // lbPerName
            // 
            this.lbPerName.Location = new System.Drawing.Point(31, 11);
            this.lbPerName.Name = "lbPerName";
            this.lbPerName.Size = new System.Drawing.Size(353, 16);
            this.lbPerName.TabIndex = 6869;
            this.lbPerName.Text = "hyperlinkLabelControl1";
            this.lbPerName.Click += new System.EventHandler(this.lbPerName_Click);
            // 
            // edAccessCode
            // 
            this.edAccessCode.Location = new System.Drawing.Point(8, 93);
            this.edAccessCode.Name = "edAccessCode";
            this.edAccessCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 18F);
            this.edAccessCode.Properties.Appearance.Options.UseFont = true;
            this.edAccessCode.Properties.AppearanceFocused.BackColor2 = System.Drawing.Color.LightBlue;
            this.edAccessCode.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.Black;
            this.edAccessCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.edAccessCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.edAccessCode.Properties.AppearanceReadOnly.BackColor2 = System.Drawing.SystemColors.Control;
            this.edAccessCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.edAccessCode.Properties.Buttons.AddRange(CO.ButtonEdit_Buttons_Standard(1, "", null));
			this.edAccessCode.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
			this.edAccessCode.Properties.KeyDown += DraraTix.Edit.CopyToClipboardOnCtrlC_KeyDown;
            this.edAccessCode.Properties.NullText = "click here to re-generate access code";
            this.edAccessCode.Properties.NullValuePrompt = "click here to re-generate access code";
            this.edAccessCode.Properties.NullValuePromptShowForEmptyValue = true;
            this.edAccessCode.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edAccessCode_ButtonClick);
            this.edAccessCode.Size = new System.Drawing.Size(390, 48);
            this.edAccessCode.TabIndex = 128;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edAccessCode);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.btClose);
            this.panel1.Location = new System.Drawing.Point(1, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(404, 148);
            this.panel1.TabIndex = 129;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.edCustRef);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.lbPerName);
            this.panel2.Location = new System.Drawing.Point(1, 148);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(404, 44);
            this.panel2.TabIndex = 130;
            // 
            // edCustRef
            // 
            this.edCustRef.Location = new System.Drawing.Point(115, 8);
            this.edCustRef.Name = "edCustRef";
            this.edCustRef.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.edCustRef.Properties.Appearance.Options.UseFont = true;
            this.edCustRef.Properties.MaxLength = 10;
            this.edCustRef.Size = new System.Drawing.Size(268, 22);
            this.edCustRef.TabIndex = 6870;
            this.edCustRef.EditValueChanged += new System.EventHandler(this.edCustRef_EditValueChanged);
            // 
            // label2
            // 
            this.label2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(10, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Customer Reference:";
            // 
            // label3
            // 
            this.label3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(8, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(128, 13);
            this.label3.TabIndex = 127;
            this.label3.Text = "Patient Access Code:";
            // 
            // frmAccessCodeGen
            // 
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(403, 189);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAccessCodeGen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Access Code";
            ((System.ComponentModel.ISupportInitialize)(this.edAccessCode.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edCustRef.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
