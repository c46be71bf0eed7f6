using System;
using System.Data;
using System.IO;
using CO_DB;
using LannoTec;
using ZenleVo;

namespace ClinicOffice
{
    /// <summary>
    /// One of a person's documents, a row of table doc: a stored file (data, gzip-compressed by cZip; size is
    /// the file's own length) or a shortcut to a file (link).
    /// </summary>
    public class cDoc
    {
        public DataRow Row { get; }

        private cDoc(DataRow Row) { this.Row = Row; }

        public long ID => Row["id"] == DBNull.Value ? 0 : Convert.ToInt64(Row["id"]);
        public string Name { get => (string)Row["name"]; set => Row["name"] = value; }
        public string Link { get => Row["link"] as string; set => Row["link"] = value; }
        public bool IsShortcut => !string.IsNullOrEmpty(Link);

        /// <summary>A new document of a person, not saved yet.</summary>
        public static cDoc New(long PerID)
        {
            DataRow row = SQL.Row("SELECT * FROM doc WHERE false", SQL.Return.No);
            row["per_id"] = PerID;
            row["name"] = row["filetype"] = "";
            row["size"] = 0L;
            return new cDoc(row);
        }

        public static cDoc Load(long ID)
        {
            DataRow row = SQL.Row("SELECT * FROM doc WHERE id = {0}", SQL.Return.No, CommandFlags.Parameters, ID);
            return row["id"] == DBNull.Value ? null : new cDoc(row);
        }

        /// <summary>A person's documents, without their data, by name.</summary>
        public static DataTable ListFor(long PerID)
        {
            return SQL.Table("SELECT id, name, filetype, size, link, created_on, created_by, updated_on, updated_by FROM doc "
                + "WHERE per_id = {0} ORDER BY name, id", CommandFlags.Parameters, PerID);
        }

        /// <summary>Inserts a new document or updates this one, as changed by the logged-on staff member.</summary>
        public void Save()
        {
            object[] v = { Row["id"], Row["per_id"], Name, Row["filetype"], Row["size"], Row["data"], Row["link"], cPrefs.CurrentPrefs.StaffName };
            if (ID == 0)
                Row["id"] = SQL.Scalar("INSERT INTO doc (per_id, name, filetype, size, data, link, created_by, updated_by) "
                    + "VALUES ({1}, {2}, {3}, {4}, {5}, {6}, {7}, {7}) RETURNING id", CommandFlags.Parameters, v);
            else
                SQL.Execute("UPDATE doc SET name = {2}, filetype = {3}, size = {4}, data = {5}, link = {6}, updated_on = now(), "
                    + "updated_by = {7} WHERE id = {0}", CommandFlags.Parameters, v);
        }

        public void Delete()
        {
            SQL.Execute("DELETE FROM doc WHERE id = {0}", CommandFlags.Parameters, ID);
        }

        /// <summary>Stores the file (compressed), its type and size.</summary>
        public void StoreFile(string FileName)
        {
            cZip.CompressFileToField(Row, "data", FileName, "size", "");
            Row["filetype"] = Path.GetExtension(FileName).TrimStart('.').ToLower();
        }

        /// <summary>Writes the stored file into Folder under its name (a free one if taken); gives its path.</summary>
        public string ExtractTo(string Folder)
        {
            Directory.CreateDirectory(Folder);
            string type = (string)Row["filetype"];
            string fn = Path.Combine(Folder, Name + (type == "" || Name.EndsWith("." + type, StringComparison.OrdinalIgnoreCase) ? "" : "." + type));
            return cZip.DecompressFieldToFile(Row, "data", fn, cZip.eFileConflict.Rename);
        }
    }
}
