using System;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>An e-mail template of frmEmailTemplates (table emailtemp): its name, subject and rich-text body.</summary>
    public class cEmailtemp
    {
        public long id { get; set; }
        public string name { get; set; } = "";
        public string subject { get; set; } = "";
        public string body { get; set; } = "";

        /// <summary>Every template, by name (id, name).</summary>
        public static DataTable List()
        {
            return SQL.Table("SELECT id, name FROM emailtemp ORDER BY lower(name), id");
        }

        /// <summary>The template, or null when no row has the id.</summary>
        public static cEmailtemp Load(long emailtemp_id)
        {
            DataTable tbl = SQL.Table("SELECT * FROM emailtemp WHERE id = {0}", CommandFlags.Parameters, emailtemp_id);
            if (tbl.Rows.Count == 0)
                return null;
            DataRow r = tbl.Rows[0];
            return new cEmailtemp { id = Convert.ToInt64(r["id"]), name = r["name"].ToString(), subject = r["subject"].ToString(), body = r["body"].ToString() };
        }

        /// <summary>Stores the template (a new one gets its id).</summary>
        public long Save()
        {
            if (id == 0)
                id = Convert.ToInt64(SQL.Scalar("INSERT INTO emailtemp (name, subject, body) VALUES ({0}, {1}, {2}) RETURNING id", CommandFlags.Parameters, name, subject, body));
            else
                SQL.Execute("UPDATE emailtemp SET name = {0}, subject = {1}, body = {2} WHERE id = {3}", CommandFlags.Parameters, name, subject, body, id);
            return id;
        }

        /// <summary>Removes the template with its attachments.</summary>
        public void Delete()
        {
            SQL.Execute("DELETE FROM emailtemp WHERE id = {0}", CommandFlags.Parameters, id);
        }
    }

    /// <summary>
    /// A file attached to an e-mail template (table emailtempatt), kept compressed in its data
    /// column (LannoTec.cZip), held in a row of the template's attachment table.
    /// </summary>
    public class cEmailtempatt
    {
        public DataRow Row { get; }

        public cEmailtempatt(DataRow Row) { this.Row = Row; }

        public long id { get { return Row["id"] is DBNull ? 0 : Convert.ToInt64(Row["id"]); } }
        public string filename { get { return Row["filename"].ToString(); } set { Row["filename"] = value; } }

        /// <summary>The template's attachments in their order (id, emailtemp_id, idx, filename, data, size, size_c).</summary>
        public static DataTable List(long emailtemp_id)
        {
            return SQL.Table("SELECT * FROM emailtempatt WHERE emailtemp_id = {0} ORDER BY idx, id", CommandFlags.Parameters, emailtemp_id);
        }

        /// <summary>Stores a new attachment's row; it gets its id.</summary>
        public void Save()
        {
            Row["id"] = SQL.Scalar("INSERT INTO emailtempatt (emailtemp_id, idx, filename, data, size, size_c) VALUES ({0}, {1}, {2}, {3}, {4}, {5}) RETURNING id",
                CommandFlags.Parameters, Row["emailtemp_id"], Row["idx"], Row["filename"], Row["data"], Row["size"], Row["size_c"]);
        }

        public static void Delete(long emailtempatt_id)
        {
            SQL.Execute("DELETE FROM emailtempatt WHERE id = {0}", CommandFlags.Parameters, emailtempatt_id);
        }

        public static void SetIndex(long emailtempatt_id, int idx)
        {
            SQL.Execute("UPDATE emailtempatt SET idx = {0} WHERE id = {1}", CommandFlags.Parameters, idx, emailtempatt_id);
        }
    }
}
