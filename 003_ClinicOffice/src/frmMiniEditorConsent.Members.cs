using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>
    /// What the consent mini editor calls and its file does not hold: its database, its layout, the
    /// read-only state, and the save after its appointment types change.
    /// </summary>
    public partial class frmEditorConsent
    {
        readonly cQADotNetHelper m_Dataface = new cQADotNetHelper();
        bool ignore_control_changes;

        bool readonlyMode { get { return m_isReadOnly; } }

        public override eRecordType RecordType { get { return eRecordType.Consent; } }

        /// <summary>Saves the consent as OK does.</summary>
        void baseSave() { SaveRecord(); }

        /// <summary>OK saves the consent; one that may not be saved gets its message and the editor stays open.</summary>
        protected override bool MyOnFormCanClose()
        {
            // Closing any way but OK closes without saving.
            if (m_closingMode != eFormCloseMode.fmOK)
                return true;
            try
            {
                // Only InvalidOperationException keeps the editor open with its message; any other
                // exception leaves this method.
                SaveRecord();
                return true;
            }
            catch (System.InvalidOperationException ex)
            {
                m_closingMode = eFormCloseMode.AskToSave;
                XtraMessageBox.Show(ex.Message, "Consent", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>The mini editors' shown hook: the record's fields fill the controls, OK and Delete show (or the lock panel).</summary>
        private void FormActivatedOrShown()
        {
            Record = m_consent;
            ReadCtrlsFromRec();
            ShowLockStatus();
            UpdateControls();
            OnFormShown();
        }

        /// <summary>
        /// The expiry list holds "Never" at index 0 and day d at index d+1, so index 31 is "30
        /// days". Notes is the fifth row, at y 122 and 80 high, ending at 202, so the button sits
        /// at 206.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(components);
            panel1 = new Panel { Dock = DockStyle.Fill };
            label9 = new LabelControl { Text = "Name" };
            edName = new TextEdit();
            label8 = new LabelControl { Text = "Person type" };
            cbPerType = new ComboBoxEdit();
            cbPerType.Properties.Items.AddRange(new object[] { PerCons.Patient, PerCons.Contact });
            labelControl1 = new LabelControl { Text = "Warning level" };
            cbWarningLevel = new ComboBoxEdit();
            cbWarningLevel.Properties.Items.AddRange(new object[] { WarningLevel.None, WarningLevel.Warning, WarningLevel.Required });
            cbWarningLevel.SelectedIndexChanged += cbWarningLevel_SelectedIndexChanged;
            labelControl2 = new LabelControl { Text = "Expires after" };
            cbExpiresAfter = new ComboBoxEdit();
            cbExpiresAfter.Properties.Items.Add("Never");
            cbExpiresAfter.Properties.Items.AddRange(Enumerable.Range(0, 366).Select(d => (object)(d == 1 ? "1 day" : d + " days")).ToArray());
            lbNotes = new LabelControl { Text = "Notes" };
            edNotes = new MemoEdit();
            btAppTypes = new SimpleButton { Text = "Appointment types..." };
            btAppTypes.Click += btAppTypes_Click;
            pnlSystemRec = new DraraTix.InfoPanel { Text = "A system consent: it cannot be changed.", Dock = DockStyle.Top, Visible = false };
            Control[] rows = { label9, edName, label8, cbPerType, labelControl1, cbWarningLevel, labelControl2, cbExpiresAfter, lbNotes, edNotes };
            for (int i = 0; i < rows.Length / 2; i++)
            {
                rows[2 * i].SetBounds(8, 12 + 28 * i, 100, 20);
                rows[2 * i + 1].SetBounds(112, 10 + 28 * i, 300, rows[2 * i + 1] == edNotes ? 80 : 20);
            }
            btAppTypes.SetBounds(112, 206, 160, 24);
            panel1.Controls.AddRange(rows);
            panel1.Controls.Add(btAppTypes);
            Controls.Add(panel1);
            Controls.Add(pnlSystemRec);
            panel1.BringToFront();
            ClientSize = new System.Drawing.Size(430, 300);
            Text = "Consent";
            FormClosed += frmMiniEditorConsent_FormClosed;
            Shown += (s, e) => FormActivatedOrShown();
        }
    }
}
