using System;
using System.Data;

namespace ClinicOffice
{
    /// <summary>
    /// An internal message from one staff member to another (a row of table msg): its text,
    /// whether it is urgent, when it was written, and the record it links to, if any.
    /// </summary>
    public class cMsg
    {
        public long MsgID;
        /// <summary>The staff member who sent it.</summary>
        public long UserID;
        public long ToStaffID;
        public string Subject = "";
        public string MsgText = "";
        public string UrgentFlag = "N";
        public DateTime CreateDate;
        /// <summary>The message whose linked record to show (PDB.GetLinkByID); null when it links to none.</summary>
        public long? LinkID;

        public cMsg() { }

        public cMsg(DataRow Row)
        {
            MsgID = Convert.ToInt64(Row["id"]);
            UserID = Convert.ToInt64(Row["from_staff_id"]);
            ToStaffID = Convert.ToInt64(Row["to_staff_id"]);
            Subject = Convert.ToString(Row["subject"]);
            MsgText = Convert.ToString(Row["text"]);
            UrgentFlag = Convert.ToString(Row["urgent_flag"]);
            CreateDate = Convert.ToDateTime(Row["create_date"]);
            LinkID = Convert.ToInt32(Row["record_type"]) == 0 ? (long?)null : MsgID;
        }
    }
}
