using System;
using System.Data;
using ClinicOffice;
using CO_DB;

namespace ObvaNex
{
    /// <summary>
    /// The access rights of one access group (the rows of systabs with its group_id), which ucAccessManagerUI
    /// shows and edits, and the checks the program makes against the logged-on staff member's group. A
    /// resource without a row, or a staff member without a group, has full access.
    /// </summary>
    public class cAccessManager
    {
        public cAccessManager(long GroupID)
        {
            this.GroupID = GroupID;
            AccessData = SQL.Table("SELECT * FROM systabs WHERE group_id = {0} ORDER BY id", CommandFlags.Parameters, GroupID);
        }

        public long GroupID { get; }

        /// <summary>The group's rows as they are in the database.</summary>
        public DataTable AccessData { get; }

        /// <summary>
        /// Writes the rows the UI changed, added or deleted to the group's rights.
        /// </summary>
        public void ExtractAccessDataFromUI(DataTable tbl)
        {
            foreach (DataRow row in tbl.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    SQL.Execute("DELETE FROM systabs WHERE id = {0}", CommandFlags.Parameters, row["id", DataRowVersion.Original]);
                else if (row.RowState == DataRowState.Added)
                    SQL.Execute("INSERT INTO systabs (group_id, clinic_id, lookupresource, lookupframetype, lookupeditortype, lookupexaccess, " +
                        "lookupexstaff, lookupexfinance, lookupexpei, resource, active, distinct_resource, this_row_disabled, clinic_stored) " +
                        "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13})", CommandFlags.Parameters, GroupID,
                        row["clinic_id"], row["lookupresource"], row["lookupframetype"], row["lookupeditortype"], row["lookupexaccess"],
                        row["lookupexstaff"], row["lookupexfinance"], row["lookupexpei"], row["resource"], row["active"],
                        row["distinct_resource"], row["this_row_disabled"], row["clinic_stored"]);
                else if (row.RowState == DataRowState.Modified)
                    SQL.Execute("UPDATE systabs SET resource = {1}, active = {2}, lookupexstaff = {3}, lookupexfinance = {4}, lookupexpei = {5}, " +
                        "this_row_disabled = {6} WHERE id = {0}", CommandFlags.Parameters, row["id"], row["resource"], row["active"],
                        row["lookupexstaff"], row["lookupexfinance"], row["lookupexpei"], row["this_row_disabled"]);
            }
            tbl.AcceptChanges();
        }

        /// <summary>The logged-on staff member's access level to a screen.</summary>
        public static eAccessLevel FrameAccess(eFrameType FrameType)
        {
            object level = COLib.Staff.Current == null ? null : SQL.Scalar("SELECT t.resource FROM systabs t JOIN staff s ON s.access_group_id = t.group_id " +
                "WHERE s.id = {0} AND t.clinic_id = 0 AND t.lookupframetype = {1}", CommandFlags.Parameters, COLib.Staff.Current.ID, (int)FrameType);
            return level == null ? eAccessLevel.Full_Access : (eAccessLevel)Convert.ToInt32(level);
        }
    }
}
