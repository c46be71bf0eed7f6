using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>The text messages sent to a person (table sent_smss), newest first.</summary>
    public class ucSMSChatSidebar : ucDockSidebar
    {
        private readonly ListBox lbMessages = new ListBox { Dock = DockStyle.Fill };
        public long PerID;

        public ucSMSChatSidebar() { Controls.Add(lbMessages); }

        public void Setup() { RefreshView(); }

        /// <summary>
        /// Rebuilt from the table on each call. PerID must be set before Setup, because the query
        /// reads it at that point.
        /// </summary>
        public override void RefreshView()
        {
            lbMessages.Items.Clear();
            foreach (System.Data.DataRow r in SQL.Table("SELECT text FROM sent_smss WHERE per_id = {0} ORDER BY id DESC", CommandFlags.Parameters, PerID).Rows)
                lbMessages.Items.Add(r["text"]);
        }
    }
}
