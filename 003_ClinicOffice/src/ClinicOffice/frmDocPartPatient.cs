using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>The patient's clinical summary: name, date of birth and notes, read-only.</summary>
    public class frmDocPartPatient : Form
    {
        protected long m_perID;
        protected TextBox edNotes = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

        public frmDocPartPatient()
        {
            Controls.Add(edNotes);
            Size = new System.Drawing.Size(500, 400);
            // Read-only here; the clinical notes subclass makes it editable.
            edNotes.ReadOnly = true;
        }

        public virtual void InitializeForMDI(cDBConnection Conn, cMainWin MainWin, long PerID)
        {
            m_perID = PerID;
            cPer per = new cPer(PerID);
            Text = "Clinical summary - " + per.Description;
            // A missing date of birth leaves its line blank, so the notes still start after the
            // same break.
            edNotes.Text = per.Description + "\r\n" + (per.DOB == null ? "" : "Born " + per.DOB.Value.ToShortDateString()) + "\r\n\r\n" + per.Str("notes");
        }
    }

    /// <summary>The patient's clinical notes (per.notes): edited here, saved as the window closes.</summary>
    public class frmDocPartPatientClinicalNotes : frmDocPartPatient
    {
        public override void InitializeForMDI(cDBConnection Conn, cMainWin MainWin, long PerID)
        {
            m_perID = PerID;
            edNotes.ReadOnly = false;
            Text = "Clinical notes - " + new cPer(PerID).Description;
            edNotes.Text = SQL.Str("SELECT notes FROM per WHERE id = {0}", CommandFlags.Parameters, PerID);
            // Saves on every close, without asking. The handler is added on each call, so two
            // calls save twice.
            FormClosing += (s, e) => SQL.Execute("UPDATE per SET notes = {0} WHERE id = {1}", CommandFlags.Parameters, edNotes.Text, m_perID);
        }
    }
}
