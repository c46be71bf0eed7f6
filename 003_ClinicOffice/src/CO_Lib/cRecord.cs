using CO_DB;

namespace CO_Lib
{
    /// <summary>A new record of a table (CO_DB's record layer under the names the visual-note code calls).</summary>
    public class cRecord : cDBBaseRec
    {
        public cRecord(string TableName) : base(TableName)
        {
            LoadNewRecordWithDefaults();
        }

        /// <summary>The database that the system tables (templates, system parameters) are read from.</summary>
        public static cDBConnection getMetaCachedDb() { return cDBConnection.Default; }

        public void setFieldValue(string Field, object Value) { SetField(Field, Value); }

        /// <summary>Inserts or updates the record; gives its id.</summary>
        public long Store()
        {
            SaveRecord();
            return ID;
        }
    }
}
