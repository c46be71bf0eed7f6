using System.Data;
using ClinicOffice;

namespace CO_DB
{
    /// <summary>An appointment (table appointment).</summary>
    public class cApp : cDBBaseRec
    {
        public const string TABLE = "appointment";

        public cApp() : base(TABLE) { }
        public cApp(long ID) : this() { if (ID > 0) Load(ID); else LoadNewRecordWithDefaults(); }
        public cApp(DataRow Row) : base(Row) { TableName = TABLE; }

        public override eRecordType RecordType { get { return eRecordType.Appointment; } }

        /// <summary>The appointment's row as last saved; null when there is none.</summary>
        public static DataRow LastRecordSelectByID(long ID)
        {
            DataTable t = SQL.Table("SELECT * FROM " + TABLE + " WHERE id = {0}", CommandFlags.Parameters, ID);
            return t.Rows.Count > 0 ? t.Rows[0] : null;
        }
    }
}
