using System;
using CO_DB;

namespace PracticeManager
{
    /// <summary>
    /// A patient's clinical case (table cn_case): its type, reference, practitioner, dates, outcome and notes, and
    /// when it was locked against changes.
    /// </summary>
    public class cCas : cDBBaseRec
    {
        public const string TABLE = "cn_case";

        public cCas(cConnection cn, long id) : base(TABLE)
        {
            if (id > 0)
                Load(id);
        }

        public bool IsEmpty { get { return !IsLoaded; } }

        public long PerID { get { return Long("per_id"); } }
        public string CaseRef { get { return Str("case_ref"); } set { SetField("case_ref", value); } }
        public int CaseConsec { get { return (int)Long("case_consec"); } }
        public long CaseTypeID { get { return Long("case_type_id"); } set { SetField("case_type_id", value > 0 ? (object)value : DBNull.Value); } }
        public long StaffID { get { return Long("staff_id"); } set { SetField("staff_id", value > 0 ? (object)value : DBNull.Value); } }
        public long Outcome { get { return Long("outcome_id"); } set { SetField("outcome_id", value > 0 ? (object)value : DBNull.Value); } }
        public string Notes { get { return Str("notes"); } set { SetField("notes", value); } }
        public DateTime Start { get { return Date("start_date"); } set { SetField("start_date", Value(value)); } }
        public DateTime Finish { get { return Date("finish_date"); } set { SetField("finish_date", Value(value)); } }
        public DateTime LockTurnedOn { get { return Date("lock_on"); } }
        /// <summary>The next visit the case is scheduled for.</summary>
        public cCasSchedule Schedule { get { return new cCasSchedule(Date("schedule_date")); } }

        /// <summary>The patient's family name.</summary>
        public string FamilyName { get { return SQL.Str("SELECT lastname FROM per WHERE id = {0}", CommandFlags.Parameters, PerID); } }

        public string MaleFemale
        {
            get
            {
                string sex = SQL.Str("SELECT sex FROM per WHERE id = {0}", CommandFlags.Parameters, PerID);
                return sex == "M" ? "Male" : sex == "F" ? "Female" : "";
            }
        }

        /// <summary>The name of the case's type; WithID adds its id.</summary>
        public string GetCaseType(cConnection cn, bool WithID)
        {
            string name = SQL.Str("SELECT name FROM cn_casetype WHERE id = {0}", CommandFlags.Parameters, CaseTypeID);
            return WithID ? name + " (" + CaseTypeID + ")" : name;
        }

        /// <summary>
        /// Whether the case is locked against changes: its lock time has passed, unless the case is being worked on
        /// in the appointment it was opened for.
        /// </summary>
        public static bool CheckLock(cConnection cn, long CaseID, long AppID)
        {
            return Convert.ToBoolean(SQL.Scalar("SELECT COALESCE(lock_on <= now() AND COALESCE(app_id = {1}, false) = false, false) FROM cn_case WHERE id = {0}",
                CommandFlags.Parameters, CaseID, AppID) ?? false);
        }

        private DateTime Date(string Field) { return Row == null || Row[Field] is DBNull ? DateTime.MinValue : Convert.ToDateTime(Row[Field]); }
        /// <summary>No date (DateTime.MinValue, which a date editor shows as its earliest date) is stored as none.</summary>
        private static object Value(DateTime Date) { return Date <= System.Windows.Forms.DateTimePicker.MinimumDateTime ? (object)DBNull.Value : Date; }
    }

    /// <summary>A case's next scheduled visit; JustDate is DateTime.MinValue when none is.</summary>
    public class cCasSchedule
    {
        public DateTime JustDate { get; }
        public cCasSchedule(DateTime When) { JustDate = When.Date; }
    }

    /// <summary>Formats the clinical screens show dates in.</summary>
    public static partial class cDB
    {
        public const string SqlDateTimeFmtPretty2k = "d MMM yyyy HH:mm";
    }
}
