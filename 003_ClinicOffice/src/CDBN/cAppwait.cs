using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CO_DB;

namespace CDBN
{
    /// <summary>
    /// An entry of the waiting list (table appwait): the appointment type wanted, priority, the person, notes,
    /// the rooms (names, comma separated; none is any room), the practitioners (appwait_staff; none is any),
    /// the duration in minutes and the clinic.
    /// </summary>
    public class cAppwait
    {
        /// <summary>
        /// An id of 0 means not set: m_id 0 is an entry not yet stored, and m_per_id 0 is written
        /// as NULL.
        /// </summary>
        private long m_id, m_apptype_id, m_per_id, m_clinic_id, m_duration;
        private long? m_priority;
        private string m_systype = "", m_notes = "", m_rooms = "";
        private readonly List<long> m_practitioners = new List<long>();
        private bool m_modified;

        /// <summary>A new entry of the clinic logged on to.</summary>
        public cAppwait() { m_clinic_id = COLib.CO.ClinicID; }

        /// <summary>The stored entry.</summary>
        public cAppwait(long ID)
        {
            // NULL columns read as 0 through Long. Priority is the exception: it stays null, so
            // Save writes NULL back.
            DataRow r = SQL.Row("SELECT * FROM appwait WHERE id = {0}", SQL.Return.No, CommandFlags.Parameters, ID);
            m_id = ID;
            m_apptype_id = Long(r["apptype_id"]);
            m_per_id = Long(r["per_id"]);
            m_clinic_id = Long(r["clinic_id"]);
            m_duration = Long(r["duration"]);
            m_priority = r["priority"] is DBNull ? (long?)null : Convert.ToInt64(r["priority"]);
            m_systype = Convert.ToString(r["systype"]);
            m_notes = Convert.ToString(r["notes"]);
            m_rooms = Convert.ToString(r["rooms"]);
            // Practitioners are read in staff_id order, so an index given to
            // GetPractitionerIDbyIndex points to the same staff member after each load.
            m_practitioners.AddRange(SQL.Table("SELECT staff_id FROM appwait_staff WHERE appwait_id = {0} ORDER BY staff_id", CommandFlags.Parameters, ID)
                .Rows.Cast<DataRow>().Select(s => Convert.ToInt64(s[0])));
        }

        /// <summary>
        /// Both DBNull and null read as 0, the same as an unset id.
        /// </summary>
        private static long Long(object Value) { return Value is DBNull || Value == null ? 0 : Convert.ToInt64(Value); }

        public long GetID() { return m_id; }
        public object GetDB() { return null; }
        public long Get_AppType_id() { return m_apptype_id; }
        public void SetAppTypeID(long ID) { m_apptype_id = ID; m_modified = true; }
        public void SetSystemTypeDescrip(string Descrip) { m_systype = Descrip; m_modified = true; }
        /// <summary>
        /// Returns null when no priority is set, otherwise a boxed long.
        /// </summary>
        public object GetPriority() { return m_priority; }
        public void SetPriority(long Priority) { m_priority = Priority; m_modified = true; }
        public long GetStaffID() { return m_per_id; }
        public void SetStaffID(long ID) { m_per_id = ID; m_modified = true; }
        public string GetNotes() { return m_notes; }
        public void SetNotes(string Notes) { m_notes = Notes; m_modified = true; }
        public string GetRoomList() { return m_rooms; }
        public void SetRoomList(string Rooms) { m_rooms = Rooms; m_modified = true; }
        public long GetOwningClinic_id() { return m_clinic_id; }
        public int GetPractitionerCount() { return m_practitioners.Count; }
        public long GetPractitionerIDbyIndex(int Index) { return m_practitioners[Index]; }
        public void ClearPractitionerList() { m_practitioners.Clear(); m_modified = true; }
        public void AddPractitioner(long ID) { m_practitioners.Add(ID); m_modified = true; }
        public long GetDuration() { return m_duration; }
        public void SetDuration(long Minutes) { m_duration = Minutes; m_modified = true; }
        /// <summary>
        /// False makes the next Save write nothing. True forces a write even when nothing changed.
        /// </summary>
        public void SetModified(bool Modified) { m_modified = Modified; }

        /// <summary>Writes the entry when it has changed; false when it has no appointment type.</summary>
        public bool Save()
        {
            // An unchanged entry counts as saved, even a new one with no appointment type.
            if (!m_modified) return true;
            // Nothing is written and the entry stays modified, so a later Save tries again.
            if (m_apptype_id <= 0) return false;
            // One array serves both statements. The INSERT uses {0} to {7}, and the UPDATE also
            // uses {8} for the id.
            object[] values = { m_clinic_id, m_per_id > 0 ? (object)m_per_id : DBNull.Value, m_apptype_id, m_systype, (object)m_priority ?? DBNull.Value,
                                m_notes, m_rooms, m_duration, m_id };
            if (m_id <= 0)
                m_id = Convert.ToInt64(SQL.Scalar("INSERT INTO appwait (clinic_id, per_id, apptype_id, systype, priority, notes, rooms, duration) "
                    + "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}) RETURNING id", CommandFlags.Parameters, values));
            else
                SQL.Execute("UPDATE appwait SET clinic_id = {0}, per_id = {1}, apptype_id = {2}, systype = {3}, priority = {4}, notes = {5}, "
                    + "rooms = {6}, duration = {7} WHERE id = {8}", CommandFlags.Parameters, values);
            // The staff links are replaced as a whole. This runs after the INSERT, so m_id already
            // holds the new id.
            SQL.Execute("DELETE FROM appwait_staff WHERE appwait_id = {0}", CommandFlags.Parameters, m_id);
            // Distinct means a practitioner added twice gets one link row.
            foreach (long staff in m_practitioners.Distinct())
                SQL.Execute("INSERT INTO appwait_staff (appwait_id, staff_id) VALUES ({0}, {1})", CommandFlags.Parameters, m_id, staff);
            m_modified = false;
            return true;
        }

        /// <summary>Whether the entry may be deleted: it may, unless it is already gone.</summary>
        public bool DBValidation(long ID, CDBNETCL.Enums.DBValidation Kind)
        {
            // True while the row exists. An entry already deleted gives false.
            return SQL.Scalar("SELECT id FROM appwait WHERE id = {0}", CommandFlags.Parameters, ID) != null;
        }

        /// <summary>Deletes the entry for good.</summary>
        public void Delete_without_undelete()
        {
            // Deletes by m_id, so an entry made with new cAppwait() and never saved matches no
            // stored row.
            SQL.Execute("DELETE FROM appwait WHERE id = {0}", CommandFlags.Parameters, m_id);
        }
    }
}
