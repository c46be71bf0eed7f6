using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// A note (message, task or flag) written against the record an editor has open: one line of
    /// text, saved to the note's table with the record's type and id.
    /// </summary>
    public class frmNewRecordNote : Form
    {
        private readonly string m_table;
        private readonly eRecordType m_noteType;
        private readonly TextBox edText = new TextBox { Dock = DockStyle.Top };
        private readonly Button btOK = new Button { Text = "OK", Dock = DockStyle.Bottom };
        protected readonly cClinic m_clinic;
        private long m_recordID;

        public frmNewRecordNote(cClinic Clinic, string Table, string Caption, eRecordType NoteType)
        {
            m_clinic = Clinic;
            m_table = Table;
            m_noteType = NoteType;
            Text = Caption;
            Height = 120;
            Controls.Add(edText);
            Controls.Add(btOK);
            AcceptButton = btOK;
            btOK.Click += (s, e) => { Save(); Close(); };
        }

        public eRecordType RecordType { get; set; } = eRecordType.Patient;
        public string NoteText { get { return edText.Text; } set { edText.Text = value; } }

        public void LoadRecord(long RecordID) { m_recordID = RecordID; }

        /// <summary>Saves the note and reports it, so the record's open editor lists it in its menu at once.</summary>
        public void Save()
        {
            if (NoteText.Trim() == "") return;
            long noteID = System.Convert.ToInt64(SQL.Scalar("INSERT INTO " + m_table + " (record_type, record_id, text, staff) VALUES ({0}, {1}, {2}, {3}) RETURNING id",
                CommandFlags.Parameters, (int)RecordType, m_recordID, NoteText, m_clinic.CurrentUser));
            cDBase.Default.ReportChangedInfo(new[] { new cChangeInfo(cChangeInfo.ChangeType.ctAdded, m_noteType, noteID) }, GetType().FullName);
        }
    }

    public class frmNewMessage : frmNewRecordNote { public frmNewMessage(cClinic Clinic) : base(Clinic, "msg", "New message", eRecordType.Msg) { } }
    public class frmNewTask : frmNewRecordNote { public frmNewTask(cClinic Clinic) : base(Clinic, "task", "New task", eRecordType.Task) { } }
    public class frmNewFlag : frmNewRecordNote { public frmNewFlag(cClinic Clinic) : base(Clinic, "flag", "New flag", eRecordType.Flag) { } }
}
