/*
 * Lists the staff of one clinic or of all clinics as six parallel lists, where position i in each
 * list describes the same staff member. LoadList stores the filter through Open, empties the lists
 * with Close, then queries table staff ordered by name and appends one entry per row to every
 * list, so the lists stay equal in length.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CO_DB;

namespace PostgreSQLDB
{
    /// <summary>The staff (table staff) as lists by position: id, initials, name, and the team, visitor and deleted (archived) marks.</summary>
    public class TStaffList
    {
        public List<long> StaffId = new List<long>();
        public List<string> Initials = new List<string>();
        public List<string> StaffName = new List<string>();
        public List<bool> IsTeam = new List<bool>();
        public List<bool> IsPracVisitor = new List<bool>();
        public List<bool> IsDeleted = new List<bool>();
        private long m_clinicID;
        private bool m_activeOnly;

        public int NoOfItems { get { return StaffId.Count; } }

        /// <summary>Chooses the staff to list: of clinic ClinicID (0: every clinic), the archived ones too unless ActiveOnly.</summary>
        public void Open(long ClinicID, bool ActiveOnly) { m_clinicID = ClinicID; m_activeOnly = ActiveOnly; }

        public void LoadList(long ClinicID, bool ActiveOnly)
        {
            Open(ClinicID, ActiveOnly);
            // Clearing first keeps a second LoadList from appending to the previous rows.
            Close();
            // A ClinicID of 0 makes the first test true, so every clinic's staff match, while 5
            // matches only clinic 5's rows. A null username reads as empty text.
            DataTable staff = SQL.Table("SELECT id, coalesce(username, '') AS username, name, archive FROM staff WHERE ({0} = 0 OR clinic_id = {0})" +
                (m_activeOnly ? " AND NOT archive" : "") + " ORDER BY name", CommandFlags.Parameters, m_clinicID);
            foreach (DataRow r in staff.Rows)
            {
                StaffId.Add(Convert.ToInt64(r["id"]));
                Initials.Add((string)r["username"]);
                StaffName.Add((string)r["name"]);
                IsTeam.Add(false);
                IsPracVisitor.Add(false);
                IsDeleted.Add((bool)r["archive"]);
            }
        }

        public void Close()
        {
            StaffId.Clear(); Initials.Clear(); StaffName.Clear(); IsTeam.Clear(); IsPracVisitor.Clear(); IsDeleted.Clear();
        }
    }
}
