using System;
using System.Collections.Generic;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>The internal messages in table msg: sending, deleting, and the new ones for a staff member.</summary>
    public static class cMsgs
    {
        /// <summary>The message windows open now, in the order they opened.</summary>
        public static List<frmMsgEditor> MsgEditorForms = new List<frmMsgEditor>();

        private const string Columns = "id, from_staff_id, to_staff_id, subject, text, urgent_flag, create_date, record_type";

        /// <summary>
        /// Stores the message for ToStaff, or, when AllStaff is "Y", for every staff member of the
        /// clinic (every clinic when ClinicID is 0). It shows from SendDate on. A link ties it to a record.
        /// </summary>
        public static void Send(cStaff ToStaff, string Subject, string Text, string RequestReceipt, string UrgentFlag, DateTime SendDate,
            string AllStaff, long ClinicID, string ClinicName, string ClinicDisplayName, cLink Link)
        {
            var recipients = new List<long>();
            if (AllStaff == "Y")
            {
                foreach (DataRow row in SQL.Table("SELECT id FROM staff WHERE {0} = 0 OR clinic_id = {0} ORDER BY id", CommandFlags.Parameters, ClinicID).Rows)
                    recipients.Add(Convert.ToInt64(row["id"]));
            }
            else
                recipients.Add(ToStaff.UserID);

            long from = COLib.Staff.Current == null ? 0 : COLib.Staff.Current.ID;
            foreach (long to in recipients)
                SQL.Execute("INSERT INTO msg (record_type, record_id, text, from_staff_id, to_staff_id, subject, urgent_flag, request_receipt, send_date) " +
                    "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8})", CommandFlags.Parameters,
                    Link == null ? 0 : (int)Link.RecordType, Link == null ? 0 : Link.ID, Text ?? "", from, to, Subject ?? "", UrgentFlag, RequestReceipt, SendDate);
        }

        public static void Delete(cMsg Msg)
        {
            SQL.Execute("DELETE FROM msg WHERE id = {0}", CommandFlags.Parameters, Msg.MsgID);
        }

        /// <summary>The unread messages for a staff member that are due by now, oldest first.</summary>
        public static List<cMsg> GetNewMessages(long StaffID)
        {
            var result = new List<cMsg>();
            foreach (DataRow row in SQL.Table("SELECT " + Columns + " FROM msg WHERE to_staff_id = {0} AND received_state = 'U' AND send_date <= now() ORDER BY id",
                CommandFlags.Parameters, StaffID).Rows)
                result.Add(new cMsg(row));
            return result;
        }

        /// <summary>The recipient has seen the message: its receipt reads as read.</summary>
        public static void MarkRead(cMsg Msg)
        {
            SQL.Execute("UPDATE msg SET received_state = 'R' WHERE id = {0}", CommandFlags.Parameters, Msg.MsgID);
        }
    }
}
