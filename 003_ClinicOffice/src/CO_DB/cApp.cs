using System;
using System.Data;

namespace CO_DB
{
    /// <summary>
    /// An appointment record (table appointment): who it is for, with whom, where, when, and its
    /// type and status.
    /// </summary>
    public class cApp : cDBBaseRec
    {
        public long? per_id;
        public long? appstaffid;
        public long? approomid;
        public long? aptid;
        public long? appstatusid;
        public long clinic_id;
        public DateTime start;
        public DateTime finish;
        public bool allday;
        public string description = "";

        public cApp() : base("appointment") { }

        /// <summary>The appointment's start (the block copy's name for it).</summary>
        public DateTime ApptStartDate { get { return start; } }
        /// <summary>The names of the appointment's columns (ApptypeRow).</summary>
        public static class field { public const string PerID = "per_id"; }
        /// <summary>The appointment as a row of its patient, type and date (what a recall is checked against).</summary>
        public DataRow ApptypeRow
        {
            get
            {
                var tbl = new DataTable("appointment");
                tbl.Columns.Add(cApp.field.PerID, typeof(long));
                tbl.Columns.Add("apptype_id", typeof(long));
                tbl.Columns.Add("appointment_date", typeof(DateTime));
                return tbl.Rows.Add(per_id ?? 0, aptid ?? 0, start);
            }
        }
        /// <summary>The appointment's text (the block copy's results name it so).</summary>
        public string Description { get { return description; } }
        public cApp(long ID) : this() { if (ID > 0) Load(ID); else LoadNewRecordWithDefaults(); }

        public override ClinicOffice.eRecordType RecordType { get { return ClinicOffice.eRecordType.Appointment; } }

        /// <summary>An appointment read from its row.</summary>
        public cApp(DataRow Row) : base(Row)
        {
            TableName = "appointment";
            per_id = Nullable(Row["per_id"]);
            appstaffid = Nullable(Row["staff_id"]);
            approomid = Nullable(Row["room_id"]);
            aptid = Nullable(Row["apptype_id"]);
            appstatusid = Nullable(Row["appstatus_id"]);
            clinic_id = Convert.ToInt64(Row["clinic_id"]);
            start = Convert.ToDateTime(Row["start"]);
            finish = Convert.ToDateTime(Row["finish"]);
            allday = Convert.ToBoolean(Row["allday"]);
            description = Convert.ToString(Row["description"]);
        }

        private static long? Nullable(object Value)
        {
            return Value is DBNull ? (long?)null : Convert.ToInt64(Value);
        }

        /// <summary>The stored row of the appointment, null when there is none.</summary>
        public static DataRow LastRecordSelectByID(long app_id)
        {
            DataTable tbl = SQL.Table("SELECT * FROM appointment WHERE id = {0}", CommandFlags.Parameters, app_id);
            return tbl.Rows.Count > 0 ? tbl.Rows[0] : null;
        }

        /// <summary>Inserts a new appointment (ID is read back) or updates the stored one.</summary>
        public void Save()
        {
            object[] values = { clinic_id, (object)per_id ?? DBNull.Value, (object)appstaffid ?? DBNull.Value, (object)approomid ?? DBNull.Value,
                (object)aptid ?? DBNull.Value, (object)appstatusid ?? DBNull.Value, start, finish, allday, description ?? "", ID };
            if (ID <= 0)
                ID = Convert.ToInt64(SQL.Scalar("INSERT INTO appointment (clinic_id, per_id, staff_id, room_id, apptype_id, appstatus_id, start, finish, allday, description) " +
                    "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}) RETURNING id", CommandFlags.Parameters, values));
            else
                SQL.Execute("UPDATE appointment SET clinic_id = {0}, per_id = {1}, staff_id = {2}, room_id = {3}, apptype_id = {4}, appstatus_id = {5}, " +
                    "start = {6}, finish = {7}, allday = {8}, description = {9} WHERE id = {10}", CommandFlags.Parameters, values);
        }
    }
}
