using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using CO_DB;
using ClinicOffice;
using Devart.Data.PostgreSql;
using DevExpress.XtraTreeList.Nodes;
using PSZoom;

namespace ZenleVo.Zoom
{
    /// <summary>
    /// A row of tblZoomAccounts: one Zoom account, the staff member it belongs to and its stored
    /// token (read and written by cZoomHelper).
    /// </summary>
    public class cZoomAccount
    {
        /// <summary>
        /// Null until Save inserts the row, which then fills it from RETURNING.
        /// </summary>
        public long? ZOOMACC_ID;
        public string AcctName = "";
        public string Email = "";
        public string ZoomUserID;
        public long? Staff_id;
        public string Public;
        public string METADATA;

        public static class cZoomAccount_StaticMethods
        {
            public static ICollection<cZoomAccount> ReadMany(PgSqlConnection db, BOPList Parts)
            {
                var cmd = new PgSqlCommand("SELECT * FROM tblZoomAccounts", db);
                Parts.ApplyTo(cmd);
                var tbl = new DataTable();
                // The using disposes the connection passed in, so the caller cannot use it again.
                using (db) new PgSqlDataAdapter(cmd).Fill(tbl);
                // DBNull gives "" for name and email and null for the other columns. A null
                // zoomacc_id would throw on the cast.
                return tbl.Rows.Cast<DataRow>().Select(r => new cZoomAccount
                {
                    ZOOMACC_ID = (long)r["zoomacc_id"],
                    AcctName = r["acctname"].ToString(),
                    Email = r["email"].ToString(),
                    ZoomUserID = r["zoomuserid"] as string,
                    Staff_id = r["staff_id"] as long?,
                    Public = r["zoomacc_public"] as string,
                    METADATA = r["metadata"] as string,
                }).ToList();
            }

            /// <summary>The account's users as stored. No Zoom call is started here: ZoomTask is null,
            /// and the users on Zoom are read through GetUsers.</summary>
            public static ICollection<cZoomUser> ReadZoomusersForAcc(PgSqlConnection db, long zoomacc_id, out Task<cZoomAPI.GetUsersResponse> ZoomTask)
            {
                // This is always null here.
                ZoomTask = null;
                return cZoomUser.ReadForAcc(db, zoomacc_id);
            }
        }

        public static cZoomAccount ReadOneOrNull(PgSqlConnection db, BOPList Parts)
        {
            // All matching rows are read first. No match gives null.
            return cZoomAccount_StaticMethods.ReadMany(db, Parts).FirstOrDefault();
        }

        /// <summary>
        /// A new random value of 32 hex digits with no dashes.
        /// </summary>
        public void RandomizePublic() { Public = Guid.NewGuid().ToString("N"); }

        public void Save()
        {
            // This order matches {0} to {5}. The update adds the id as {6}.
            object[] v = { AcctName, Email, ZoomUserID, Staff_id, Public, METADATA };
            // An unsaved account is inserted, and any other is updated.
            if (ZOOMACC_ID == null)
                ZOOMACC_ID = Convert.ToInt64(SQL.Str("INSERT INTO tblZoomAccounts (acctname, email, zoomuserid, staff_id, zoomacc_public, metadata) VALUES ({0}, {1}, {2}, {3}, {4}, {5}) RETURNING zoomacc_id", CommandFlags.Parameters, v));
            else
                SQL.Execute("UPDATE tblZoomAccounts SET acctname = {0}, email = {1}, zoomuserid = {2}, staff_id = {3}, zoomacc_public = {4}, metadata = {5} WHERE zoomacc_id = {6}", CommandFlags.Parameters, v.Concat(new object[] { ZOOMACC_ID }).ToArray());
        }

        /// <summary>Deletes the account with its users.</summary>
        public void Delete(Guid Transaction)
        {
            // Rows that point at the account are deleted before the account row.
            SQL.Execute("DELETE FROM tblZoomMeetingUsers WHERE zoommu_zoomacc_id = {0}", CommandFlags.Parameters, ZOOMACC_ID);
            SQL.Execute("DELETE FROM tblZoomUsers WHERE zoomuser_zoomacc_id = {0}", CommandFlags.Parameters, ZOOMACC_ID);
            SQL.Execute("DELETE FROM tblZoomAccounts WHERE zoomacc_id = {0}", CommandFlags.Parameters, ZOOMACC_ID);
        }

        public void CopyToUI(TreeListNode node)
        {
            node.SetValue("zoomacc_id", ZOOMACC_ID);
            node.SetValue("name", AcctName);
            node.SetValue("email", Email);
            node.SetValue("staff_id", Staff_id);
        }

        /// <summary>
        /// Reads the account's users from Zoom through cZoomHelper (which logs in when no token is
        /// stored). Null on success, else the reason it failed.
        /// </summary>
        public string GetUsers(out string ResponseJSON, out cZoomAPI.GetUsersResponse res)
        {
            ResponseJSON = "";
            res = null;
            try
            {
                // An unsaved account throws here, and the catch returns that message.
                cZoomAPI Zoom = new cZoomHelper(ZOOMACC_ID.Value).GetZoomAPI();
                if (Zoom == null) return "No Video plugin";
                res = Zoom.GetUsers();
                // Set only when the call succeeds. On failure it stays "".
                ResponseJSON = Zoom.LastResponseAsString;
                return null;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
    }
}
