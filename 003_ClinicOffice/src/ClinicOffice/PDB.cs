using System;
using System.Collections.Generic;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>Look-ups the message screens make: a staff member, a message's receipts, its linked record.</summary>
    public static class PDB
    {
        /// <summary>Null when there is no such staff member.</summary>
        public static cStaff GetStaffByID(long ID)
        {
            DataTable tbl = SQL.Table("SELECT id, username, name FROM staff WHERE id = {0}", CommandFlags.Parameters, ID);
            return tbl.Rows.Count == 0 ? null : new cStaff(tbl.Rows[0]);
        }

        /// <summary>The receipt of each recipient of the message: "U" unread, "R" read.</summary>
        public static cReceipts GetReceiptsForMsg(long MsgID)
        {
            var receipts = new cReceipts();
            foreach (DataRow row in SQL.Table("SELECT to_staff_id, received_state FROM msg WHERE id = {0}", CommandFlags.Parameters, MsgID).Rows)
                receipts.Add(new cReceipt { UserID = Convert.ToInt64(row["to_staff_id"]), ReceivedState = Convert.ToString(row["received_state"]) });
            return receipts;
        }

        /// <summary>The record that a message links to; null when it links to none.</summary>
        public static cLink GetLinkByID(long MsgID)
        {
            DataTable tbl = SQL.Table("SELECT record_type, record_id FROM msg WHERE id = {0} AND record_type <> 0", CommandFlags.Parameters, MsgID);
            return tbl.Rows.Count == 0 ? null : new cLink((eRecordType)Convert.ToInt32(tbl.Rows[0]["record_type"]), Convert.ToInt64(tbl.Rows[0]["record_id"]));
        }
    }

    /// <summary>A staff member as the message screens name them.</summary>
    public partial class cStaff
    {
        public long UserID;
        public string Username = "";
        public string FullName = "";
        public string DisplayName => FullName;

        public cStaff(DataRow Row)
        {
            UserID = Convert.ToInt64(Row["id"]);
            Username = Convert.ToString(Row["username"]);
            FullName = Convert.ToString(Row["name"]);
        }
    }

    public class cReceipt
    {
        public long UserID;
        public string ReceivedState = "U";
    }

    public class cReceipts : List<cReceipt>
    {
    }

    /// <summary>What each message send came to ("OK", or why it was not sent), latest last.</summary>
    public static class cResults
    {
        public static List<string> Items = new List<string>();
        public static void Add(string Result) { Items.Add(Result); }
    }

    public static partial class cDBUtil
    {
        /// <summary>A database value as a date; DateTime.MinValue for null or a value that is no date.</summary>
        public static DateTime SafeCDate(object Value)
        {
            DateTime d;
            return Value is DateTime dt ? dt : DateTime.TryParse(Convert.ToString(Value), out d) ? d : DateTime.MinValue;
        }
    }
}
