using System.Data;
using CO_DB;
using CO_Plugin;

namespace ClinicOffice
{
    /// <summary>
    /// The records the logged-on staff member has pinned (table pin), which the ribbon's Pins menu lists.
    /// </summary>
    public class cPinManager : IPinManager
    {
        private static long StaffID
        {
            // With no one logged on, pins are read and written under staff 0.
            get { return COLib.Staff.Current == null ? 0 : COLib.Staff.Current.ID; }
        }

        public void SavePin(short RecordType, long Record_ID, string Description)
        {
            // Pinning a record that is already pinned only replaces its description; this relies
            // on a unique key over staff, type and record. A null description is stored as empty.
            SQL.Execute("INSERT INTO pin (staff_id, record_type, record_id, description) VALUES ({0}, {1}, {2}, {3}) " +
                "ON CONFLICT (staff_id, record_type, record_id) DO UPDATE SET description = excluded.description",
                CommandFlags.Parameters, StaffID, (int)RecordType, Record_ID, Description ?? "");
        }

        public bool IsPinned(short RecordType, long Record_ID)
        {
            // Any matching row means pinned; Scalar gives null when there is none.
            return SQL.Scalar("SELECT 1 FROM pin WHERE staff_id = {0} AND record_type = {1} AND record_id = {2}",
                CommandFlags.Parameters, StaffID, (int)RecordType, Record_ID) != null;
        }

        public void RemovePin(short RecordType, long Record_ID)
        {
            SQL.Execute("DELETE FROM pin WHERE staff_id = {0} AND record_type = {1} AND record_id = {2}",
                CommandFlags.Parameters, StaffID, (int)RecordType, Record_ID);
        }

        /// <summary>The pins, oldest first: record_type, record_id, description.</summary>
        public DataTable GetPins()
        {
            // Sorted by the pinned column, so the oldest pin comes first.
            return SQL.Table("SELECT record_type, record_id, description FROM pin WHERE staff_id = {0} ORDER BY pinned", CommandFlags.Parameters, StaffID);
        }

        public void RemoveAllPins()
        {
            SQL.Execute("DELETE FROM pin WHERE staff_id = {0}", CommandFlags.Parameters, StaffID);
        }
    }
}
