/*
 * Edits a single consent record in a mini editor: it loads or creates a cConsent, copies its
 * fields into the controls and, on save, copies them back, validates and stores the record. The
 * expiry combo encodes the duration: index 0 means no expiry and index n means n-1 days. A warning
 * level of 0 forces no expiry and disables the combo, while any other level needs a duration and
 * defaults to index 12. A locked consent keeps its name, person type and assigned appointment
 * types from being changed.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Elevate.ElevateDB.Data;

namespace ClinicOffice
{
    public partial class frmEditorConsent : frmMiniEditorBase
    {
        cConsent m_consent;

        private DevExpress.XtraEditors.SimpleButton btAppTypes;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lbNotes;
        private DevExpress.XtraEditors.LabelControl label8;
        private System.Windows.Forms.ContextMenuStrip menuLinks;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
        public DevExpress.XtraEditors.MemoEdit edNotes;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.TextEdit edName;
        private DevExpress.XtraEditors.ComboBoxEdit cbPerType;
        private DevExpress.XtraEditors.ComboBoxEdit cbWarningLevel;
        private DevExpress.XtraEditors.ComboBoxEdit cbExpiresAfter;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DraraTix.InfoPanel pnlSystemRec;
        private MyHelpTip myHelpTip1;
        private MyHelpTip myHelpTip3;
        private MyHelpTip myHelpTip2;
        private DevExpress.XtraEditors.CheckEdit cbGiven;
        private DevExpress.XtraEditors.CheckEdit cbNotRecorded;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit cbExpired;
        private DevExpress.XtraEditors.CheckEdit cbDeclined;

        public override string CurrentRecordDesc => edName.Text;

        public frmEditorConsent()
        {
            InitializeComponent();
        }

        protected override void OnFormShown()
        {
        }

        public override void SetupValuesFromString(string Values)
        {
        }

        public override void NewRecord()
        {
            m_consent = new cConsent(m_Dataface);
        }

        /// <summary>
        /// After reading the record, the warning-level rule is applied once so the expiry combo
        /// matches the current warning level.
        /// </summary>
        public override void LoadRecord(long id)
        {
            m_consent = new cConsent(m_Dataface);
            m_consent.ReadKey(id);
            cbWarningLevel_SelectedIndexChanged(null, null);
        }

        protected override void ReadCtrlsFromRec()
        {
            ignore_control_changes = true;

            edName.Text = m_consent.Name;
            cbPerType.EditValue = m_consent.PerType;
            cbWarningLevel.EditValue = m_consent.WarningLevel;
            edNotes.Text = m_consent.Notes;
            // A duration of 30 days selects index 31; a missing duration selects index 0.
            if (m_consent.getDurationInDays() == null)
                cbExpiresAfter.SelectedIndex = 0;
            else
                cbExpiresAfter.SelectedIndex = (int)m_consent.getDurationInDays() + 1;

            ignore_control_changes = false;
        }

        protected override void UpdateControls()
        {
            // The system-record panel is shown only in read-only mode.
            pnlSystemRec.Visible = readonlyMode;
            cbExpiresAfter.Enabled = (cbWarningLevel.SelectedIndex != 0);

            btAppTypes.Enabled = !m_consent.Locked;
            edName.ReadOnly = m_consent.Locked;
            cbPerType.Properties.ReadOnly = m_consent.Locked;
        }

        /// <summary>
        /// Controls are written back first so that validation and the database save see the edited
        /// values; the base save runs last.
        /// </summary>
        public override void SaveRecord()
        {
            WriteCtrlsToRec();
            m_consent.assertValidState();
            m_consent.SaveToDb();

            base.SaveRecord();
        }

        protected override void WriteCtrlsToRec()
        {
            m_consent.Name = edName.Text;
            m_consent.PerType = (PerCons)cbPerType.EditValue;
            m_consent.WarningLevel = (WarningLevel)cbWarningLevel.SelectedIndex;
            m_consent.Notes = edNotes.Text;
            // Reverses the index encoding: index 12 is stored as 11 days and index 0 clears the
            // duration.
            if ((long)cbExpiresAfter.SelectedIndex > 0)
                m_consent.setDurationInDays((long)cbExpiresAfter.SelectedIndex - 1);
            else
                m_consent.setDurationInDays(null);
        }

        /// <summary>
        /// The dialog is given the consent id through Tag; the record is saved only when the dialog
        /// reports that it applied changes.
        /// </summary>
        private void btAppTypes_Click(object sender, EventArgs e)
        {
            var frm = new frmDlgConsentAssignedApptypes();
            frm.Tag = m_consent.ID;
            frm.getData();

            if (frm.applyChanges(this) == true)
                baseSave();
        }

        private void frmMiniEditorConsent_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the two combos consistent: warning level 0 resets the expiry to none, and any
        /// other level with no expiry picks index 12, which WriteCtrlsToRec saves as 11 days.
        /// </summary>
        private void cbWarningLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbWarningLevel.SelectedIndex == 0)
            {
                if (cbExpiresAfter.SelectedIndex > 0)
                    cbExpiresAfter.SelectedIndex = 0;
            }
            else
            {
                if (cbExpiresAfter.SelectedIndex < 1)
                    cbExpiresAfter.SelectedIndex = 12;
            }

            cbExpiresAfter.Enabled = (cbWarningLevel.SelectedIndex != 0);
        }
    }
}
