/*
 * Edits one stored rule through a cPCRuleBase wrapper built from the cPcrule record. LoadRule must
 * run first: it creates m_rule, fills the controls, and renders the rule's HTML text into a
 * temporary file shown in the browser. Links with the rule's own scheme are caught in the browser
 * and handed to the rule, whose Changed event redraws the page. SaveRule copies the controls back
 * and validates. OK, Delete and Run then save, delete or run the rule, and closing the form
 * deletes the temporary file.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CO_Lib;
using COLib;
using ClinicOffice;
using CO_DB;
using cnt;

namespace ObvaNex
{
    public partial class frmPCRuleEditor : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lbStatusBar;
        private DevExpress.XtraEditors.SimpleButton btDelete;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.TextEdit edName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.ComboBoxEdit cbRunIntervalType;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.SpinEdit edRunInterval;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TimeEdit edRunTime;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        private DevExpress.XtraEditors.SimpleButton btRun;
        private DevExpress.XtraEditors.DateEdit edNextRun;
        private DevExpress.XtraEditors.MemoEdit edDescription;
        private System.Windows.Forms.Label label4;
        public DevExpress.XtraEditors.RadioGroup rgAutoRunType;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cbOnlyDays;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.ButtonEdit edComputer;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.ButtonEdit edStaff;
        private DraraTix.CaptionBar captionBar1;

        /// <summary>
        /// Created in LoadRule; the form's handlers expect it to be set.
        /// </summary>
        private cPCRuleBase m_rule;
        private cPcrule m_db_pcrule;
        private string m_tempFile;

        public frmPCRuleEditor()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Sets the enabled states for the initial radio selection before any rule is loaded.
            rgAutoRunType_SelectedIndexChanged(null, EventArgs.Empty);
        }

        #region Form Code

        public void LoadRule(cPcrule aPcrule)
        {
            m_db_pcrule = aPcrule;
            m_rule = cPCRuleBase.CreateRule(m_db_pcrule);
            // Any change the rule reports, including one made through an HTML link, redraws the
            // page.
            m_rule.Changed += (s, e) => RefreshHTML();
            // The interval type enum value is used directly as the combo box index, and SaveRule
            // casts it back the same way.
            cbRunIntervalType.SelectedIndex = (int)m_rule.getIntervalType();
            edRunInterval.Value = (decimal)m_rule.getInterval();
            // The rule's time passes through DBC.Round5Minutes before it is shown.
            edRunTime.EditValue = DBC.Round5Minutes((DateTime)m_rule.getTime());
            edNextRun.EditValue = m_rule.getNextRun();

            rgAutoRunType.SelectedIndex = (int)m_rule.getAutomaticRunType();
            switch (rgAutoRunType.SelectedIndex)
            {
                case 1: // auto
                    cbOnlyDays.SetEditValue(m_rule.getOnlyDays());
                    break;

                case 2: // only on a specific computer
                    string comp_name = m_rule.getAutomaticRunComputer();
                    if (comp_name == null || comp_name.Length == 0)
                        m_rule.setAutomaticRunComputer(comp_name = Environment.MachineName);
                    edComputer.Text = comp_name;
                    break;
            }

            edStaff.EditValue = m_rule.getStaffId();
            edName.Text = aPcrule.name;
            edDescription.Text = aPcrule.description;

            m_tempFile = CO_AppDir.GetSpecialTempFile("pcrule.html");
            RefreshHTML();
            // The staff name is appended to the window title.
            Text += " - " + m_rule.getStaffName();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void rgAutoRunType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void UpdateControls()
        {
            // auto_any is true only for AUTORUN_SOMEWHERE, and auto_ok for any index above 0. The
            // scheduling fields are enabled only for auto_any, and the computer box only
            // otherwise.
            bool auto_any = rgAutoRunType.SelectedIndex == (int)APCRuleAutomaticRun.AUTORUN_SOMEWHERE;
            bool auto_ok = rgAutoRunType.SelectedIndex > 0;

            edNextRun.Enabled = auto_any;
            cbOnlyDays.Enabled= auto_ok;
            edComputer.Enabled = !auto_any;
            edRunInterval.Enabled = auto_any;
            cbRunIntervalType.Enabled = auto_any;
            edRunTime.Enabled = auto_any;
            // OK and Run need a computer name or auto_any, and also need one of these: a non-days
            // interval, some selected days, or auto_ok. With index 0 and no computer name, both
            // are disabled.
            btRun.Enabled = btOK.Enabled = (edComputer.Text.Length > 0 || auto_any) && 
                                            (cbRunIntervalType.SelectedIndex != (int)APCRuleInterval.ITYPE_DAYS || cbOnlyDays.GetSelectedDays() > 0 || auto_ok);
        }

        private void frmRuleEditor_Shown(object sender, EventArgs e)
        {
        }

        private void frmRuleEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            webBrowser1.Navigating -= new WebBrowserNavigatingEventHandler(webBrowser1_Navigating);
            // Deletes the HTML file that RefreshHTML writes.
            System.IO.File.Delete(m_tempFile);
        }

        /// <summary>A click on a setting's link in the rule's text changes that setting (the page itself stays).</summary>
        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (e.Url == null || e.Url.Scheme != cPCRuleBase.LINK_SCHEME)
                return;
            e.Cancel = true;
            // Drops the scheme and the character after it, then unescapes the rest. A link of the
            // form scheme:a%20b passes "a b" to the rule.
            m_rule.HandleHTMLLink(Uri.UnescapeDataString(e.Url.OriginalString.Substring(cPCRuleBase.LINK_SCHEME.Length + 1)));
        }

        /// <summary>
        /// This variant redraws only after SaveRule has copied and validated the controls.
        /// </summary>
        private void RefreshHTML(object sender, EventArgs e)
        {
            if (!SaveRule()) return;

            RefreshHTML();
        }

        /// <summary>Shows the rule's text, with its settings as links, from the temporary file.</summary>
        private void RefreshHTML()
        {
            // The page is written to the temporary file and then loaded from that file's path.
            System.IO.File.WriteAllText(m_tempFile, m_rule.GenerateHTML());
            webBrowser1.Navigate(new Uri(m_tempFile));
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            if (SaveRule())
            {
                // The saved record replaces m_db_pcrule. Setting DialogResult to None on failure
                // keeps the dialog open.
                m_db_pcrule = m_rule.saveRule();
                DialogResult = DialogResult.OK;
            }
            else
                DialogResult = DialogResult.None;
        }

        private bool SaveRule()
        {
            m_rule.Name = edName.Text;
            m_rule.Description = edDescription.Text;
            // The interval, time and run-type settings are taken directly from control indexes and
            // values.
            m_rule.setIntervalType((APCRuleInterval)cbRunIntervalType.SelectedIndex);
            m_rule.setInterval((int)edRunInterval.Value);
            m_rule.setTime((DateTime)edRunTime.Time);
            m_rule.setAutomaticRunType(rgAutoRunType.SelectedIndex);
            switch (rgAutoRunType.SelectedIndex)
            {
                case 1: // auto
                    // The only-days setting is written only when index 1 equals
                    // AUTORUN_WITH_CHECK.
                    if (rgAutoRunType.SelectedIndex == (int)APCRuleAutomaticRun.AUTORUN_WITH_CHECK)
                        m_rule.setOnlyDays(cbOnlyDays.GetSelectedDays());
                    break;

                case 2: // only on a specific computer
                    m_rule.setAutomaticRunComputer(edComputer.Text);
                    break;
            }

            // The cast needs edStaff to hold a long.
            m_rule.setStaffId((long)edStaff.EditValue);

            if (m_rule.Check())
                return true;

            // On a failed check the last error's message is shown and its control focused, so that
            // error must name a control.
            MessageBox.Show(m_rule.getLastError().msg);
            m_rule.getLastError().ctrl.Focus();

            return false;
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            // A failed delete keeps the dialog open.
            if (m_rule.deleteRule())
            {
                DialogResult = DialogResult.OK;
            }
            else
                DialogResult = DialogResult.None;
        }

        private void btRun_Click(object sender, EventArgs e)
        {
            // Runs the rule at once, passing this machine's name.
            m_rule.runRule(true, Environment.MachineName);
        }

        private void edComputer_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (cSelectListForm frmCompList = new cSelectListForm("Select Computer", CO_AppDir.APP_DATA, "computername"))
            {
                frmCompList.keyName = "Existing Computers";
                frmCompList.colName = "computername";
                if (frmCompList.PSShowDialog() == DialogResult.OK)
                    edComputer.EditValue = frmCompList.ListView().Rows[0]["computername"] as string;
            }
            // Re-evaluates OK and Run, since they depend on the computer name.
            UpdateControls();
        }

        private void edStaff_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Opens the staff editor for the current id, or for "null" when the id is negative.
            MyEditorRow ed = ObvaNex.ce_DBConnection.GetEditor(cStaff.TABLE_NAME, ((long)edStaff.EditValue >= 0L) ? ((long)edStaff.EditValue).ToString() : "null");
            if (null != ed) ed.ShowEditor(true);
        }
        #endregion

    }
}
