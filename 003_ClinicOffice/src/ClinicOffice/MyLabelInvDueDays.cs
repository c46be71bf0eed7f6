namespace ClinicOffice
{
    /// <summary>The days an invoice of the person falls due in, with a note saying how they count.</summary>
    public class MyLabelInvDueDays : DevExpress.XtraEditors.LabelControl
    {
        private int m_days;
        private string m_note = "";

        public string NoteText { get { return m_note; } set { m_note = value ?? ""; Show(); } }

        public void UpdatePanel(int Days) { m_days = Days; Show(); }

        private new void Show() { Text = (m_days == 0 ? "" : m_days + " ") + m_note.Replace("\n", " "); }
    }
}
