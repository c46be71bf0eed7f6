using System.Data;
using System.IO;
using System.Text;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>The stored dashboards (table dashbrd): the default one's layout XML, and its image items (dashbrd_image).</summary>
    public class cDashbrd
    {
        /// <summary>The file the dashboard designer edits (a copy of the stored XML, named ".new").</summary>
        public static string DASHBOARDXMLFILE { get { return Path.Combine(Path.GetTempPath(), "ClinicOfficeDashboard.xml"); } }
        public const string UIDATERANGE_NAMES = "Date Range";
        public const string BACK30_DATERANGE_NAMES = "Last 30 Days";

        private long m_id;

        /// <summary>The dashboard's XML, once loaded.</summary>
        public MemoryStream XMLStream { get; private set; }

        /// <summary>Reads the default dashboard; its id, or 0 when there is none.</summary>
        public int LoadDashboard()
        {
            DataTable t = SQL.Table("SELECT id, xml FROM dashbrd WHERE is_default ORDER BY id LIMIT 1");
            if (t.Rows.Count == 0)
                return 0;
            m_id = (long)t.Rows[0]["id"];
            XMLStream = new MemoryStream(Encoding.UTF8.GetBytes((string)t.Rows[0]["xml"]));
            return (int)m_id;
        }

        /// <summary>The image items of the dashboard: ITEMNAME, IMAGE_ID, WIDTH, HEIGHT, DEPTH.</summary>
        public DataTable GetImageList()
        {
            return SQL.Table("SELECT itemname AS \"ITEMNAME\", image_id AS \"IMAGE_ID\", width AS \"WIDTH\", height AS \"HEIGHT\", depth AS \"DEPTH\" FROM dashbrd_image WHERE dashbrd_id = {0}",
                CommandFlags.Parameters, m_id);
        }

        /// <summary>Stores the stream's XML as the dashboard's.</summary>
        public void UpdateXMLBlob(Stream Xml)
        {
            string text = new StreamReader(Xml).ReadToEnd();
            SQL.Execute("UPDATE dashbrd SET xml = {0} WHERE id = {1}", CommandFlags.Parameters, text, m_id);
            XMLStream = new MemoryStream(Encoding.UTF8.GetBytes(text));
        }
    }
}
