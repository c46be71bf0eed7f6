using CO_DB;

namespace ClinicOffice
{
    /// <summary>A stored screen layout; cLayoutHelper can place its image on a layout.</summary>
    public class cLayout
    {
        /// <summary>The layout's file name, or its XML itself.</summary>
        public string XMLRawFileNameOrString = "";

        private readonly string m_section;

        public cLayout()
        {
        }

        /// <summary>The layout an entry of a class keeps (table layout, its section the class, entry, staff and report).</summary>
        public cLayout(long id, string ClassName, string EntryName, long? staff_id, long? report_id)
        {
            m_section = ClassName + "." + EntryName + "." + staff_id + "." + report_id;
        }

        /// <summary>True when no layout is stored for the entry.</summary>
        public bool IsNew => SQL.Scalar("SELECT count(*) FROM layout WHERE section = {0} AND backup_name = ''", CommandFlags.Parameters, m_section).ToString() == "0";

        public void Load()
        {
            XMLRawFileNameOrString = SQL.Scalar("SELECT layout FROM layout WHERE section = {0} AND backup_name = '' ORDER BY id DESC LIMIT 1", CommandFlags.Parameters, m_section) as string ?? "";
        }
    }
}
