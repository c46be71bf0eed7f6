using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CO_DB;
using Devart.Data.PostgreSql;
using DevExpress.XtraTreeList.Nodes;
using PSZoom;

namespace ZenleVo.Zoom
{
    /// <summary>A row of tblZoomUsers: one user of a Zoom account, as Zoom last listed it.</summary>
    public class cZoomUser
    {
        public long Zoomacc_id;
        public string ZOOMUSER_ID;
        public string Name = "";
        public string Email = "";
        public string RoleName = "";
        public string Status = "";

        public cZoomUser() { }
        public cZoomUser(long zoomacc_id) { Zoomacc_id = zoomacc_id; }

        internal static ICollection<cZoomUser> ReadForAcc(PgSqlConnection db, long zoomacc_id)
        {
            // Sorted by name. The using below disposes the connection passed in.
            var cmd = new PgSqlCommand("SELECT * FROM tblZoomUsers WHERE zoomuser_zoomacc_id = @id ORDER BY name", db);
            cmd.Parameters.AddWithValue("@id", zoomacc_id);
            var tbl = new DataTable();
            using (db) new PgSqlDataAdapter(cmd).Fill(tbl);
            return tbl.Rows.Cast<DataRow>().Select(r => new cZoomUser(zoomacc_id)
            {
                ZOOMUSER_ID = r["zoomuser_id"].ToString(),
                Name = r["name"].ToString(),
                Email = r["email"].ToString(),
                RoleName = r["role_name"].ToString(),
                Status = r["status"].ToString(),
            }).ToList();
        }

        /// <summary>The staff to link an account to (staff_id, name); AddNone puts a blank row first.</summary>
        public static DataTable CreateZoomUserDataTable(out string SQL, bool AddNone)
        {
            // SQL returns the query text that was run.
            SQL = "SELECT id AS staff_id, name FROM staff ORDER BY name";
            DataTable tbl = CO_DB.SQL.Table(SQL);
            // The blank row has DBNull in both columns.
            if (AddNone) tbl.Rows.InsertAt(tbl.NewRow(), 0);
            return tbl;
        }

        /// <summary>Takes the Zoom user's fields and returns its id. The second argument is not read.</summary>
        public string CopyFromZoomUsers(cZoomAPI.User u, object Unused)
        {
            // Trim covers a missing part: a null first name with "Smith" gives " Smith", then
            // "Smith".
            Name = (u.first_name + " " + u.last_name).Trim();
            Email = u.email ?? "";
            RoleName = u.role_name ?? "";
            Status = u.status ?? "";
            // The id is returned, not stored. ZOOMUSER_ID keeps whatever the caller set.
            return u.id;
        }

        public void Save()
        {
            // ON CONFLICT needs a unique index on (zoomuser_zoomacc_id, zoomuser_id). A user
            // already stored has its fields updated in place.
            SQL.Execute("INSERT INTO tblZoomUsers (zoomuser_zoomacc_id, zoomuser_id, name, email, role_name, status) VALUES ({0}, {1}, {2}, {3}, {4}, {5}) " +
                        "ON CONFLICT (zoomuser_zoomacc_id, zoomuser_id) DO UPDATE SET name = {2}, email = {3}, role_name = {4}, status = {5}",
                        CommandFlags.Parameters, Zoomacc_id, ZOOMUSER_ID, Name, Email, RoleName, Status);
        }

        public void Delete(Guid Transaction)
        {
            SQL.Execute("DELETE FROM tblZoomUsers WHERE zoomuser_zoomacc_id = {0} AND zoomuser_id = {1}", CommandFlags.Parameters, Zoomacc_id, ZOOMUSER_ID);
        }

        public void CopyToUI(TreeListNode node)
        {
            node.SetValue("zoomuser_id", ZOOMUSER_ID);
            node.SetValue("name", Name);
            node.SetValue("email", Email);
            // The role is shown in lower case.
            node.SetValue("type", RoleName.ToLower());
            node.SetValue("status", Status);
        }
    }
}
