using CO_DB;

namespace SS.Data
{
    /// <summary>
    /// Looks up one name by id. The field names what is looked up: "staff_name" a staff member's
    /// name, "name" a clinic's name.
    /// </summary>
    public class SqlDataObj
    {
        public string Lookup(string fieldname, object id)
        {
            string table = fieldname == "staff_name" ? "staff" : "clinic";
            return SQL.Str("SELECT name FROM " + table + " WHERE id = {0}", CommandFlags.Parameters, System.Convert.ToInt64(id));
        }
    }
}
