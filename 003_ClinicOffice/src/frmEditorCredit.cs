using System;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// The credit-note editor (the first commit opens it, as the controller opens a record of type Credit, and
    /// has no file): a row of table credit as the program reads it elsewhere: the person credited, clinic,
    /// number (one more than the highest numeric one), date, total and notes. A credit to the person is a
    /// negative total, as the refund editor reads credit notes; the total counts on the person's account.
    /// </summary>
    public partial class frmEditorCredit : frmEditorBaseRec
    {
        public frmEditorCredit()
        {
            InitializeComponent();
            Records.Add(new cDBBaseRec("credit"));
            setRecordType(eRecordType.Credit);
        }

        /// <summary>A credit note for no one is not stored; the user is told so.</summary>
        protected override bool CanSaveRecord()
        {
            if (edPerson.PersonID != null)
                return true;
            cError.ShowWarning("Please enter the person to credit.", Text);
            return false;
        }

        private static string NextNumber()
        {
            return SQL.Str("SELECT (COALESCE(MAX(number::bigint), 0) + 1)::varchar FROM credit WHERE number ~ '^[0-9]+$'");
        }

        protected override void ReadCtrlsFromRec()
        {
            cDBBaseRec rec = GetRecord();
            edPerson.PersonID = rec.Long("per_id");
            edClinic.EditValue = rec.Row["clinic_id"] is DBNull ? null : rec.Row["clinic_id"];
            edNumber.Text = rec.Str("number");
            edDate.Value = rec.Row["date"] is DBNull ? DateTime.Today : (DateTime)rec.Row["date"];
            edTotal.Value = rec.Row["total"] is DBNull ? 0m : (decimal)rec.Row["total"];
            edNotes.Text = rec.Str("notes");
        }

        protected override void WriteCtrlsToRec()
        {
            cDBBaseRec rec = GetRecord();
            rec.SetField("per_id", edPerson.PersonID);
            rec.SetField("clinic_id", edClinic.EditValue);
            rec.SetField("number", edNumber.Text.Trim());
            rec.SetField("date", edDate.Value.Date);
            rec.SetField("total", edTotal.Value);
            rec.SetField("notes", edNotes.Text);
        }

        protected override void OnAfterNewRecord()
        {
            if (COLib.Staff.Current != null) edClinic.EditValue = COLib.Staff.Current.ClinicID;
            edDate.Value = DateTime.Today;
            edNumber.Text = NextNumber();
            WriteCtrlsToRec();
        }

        protected override string getRecordName()
        {
            return "Credit Note " + edNumber.Text + " to " + edPerson.Text;
        }
    }
}
