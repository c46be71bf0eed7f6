using System;
using System.Data;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// The appointment types a consent is asked for (table consent_apptype): the consent's id is the
    /// form's Tag; getData ticks its types, applyChanges shows the list and stores the ticks on OK.
    /// </summary>
    public class frmDlgConsentAssignedApptypes : Form
    {
        readonly CheckedListBox lbTypes = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        DataTable m_types;

        public frmDlgConsentAssignedApptypes()
        {
            Text = "Appointment types";
            var btOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(lbTypes);
            Controls.Add(btOK);
            AcceptButton = btOK;
        }

        long ConsentID { get { return Convert.ToInt64(Tag); } }

        public void getData()
        {
            m_types = SQL.Table("SELECT t.id, t.name, EXISTS (SELECT 1 FROM consent_apptype c WHERE c.apptype_id = t.id AND c.consent_id = {0}) AS ticked FROM apptype t ORDER BY t.name",
                CommandFlags.Parameters, ConsentID);
            foreach (DataRow r in m_types.Rows)
                lbTypes.Items.Add(r["name"], (bool)r["ticked"]);
        }

        /// <summary>Shows the list; on OK stores the ticked types and says so.</summary>
        public bool applyChanges(IWin32Window Owner)
        {
            if (ShowDialog(Owner) != DialogResult.OK)
                return false;
            SQL.Execute("DELETE FROM consent_apptype WHERE consent_id = {0}", CommandFlags.Parameters, ConsentID);
            foreach (int i in lbTypes.CheckedIndices)
                SQL.Execute("INSERT INTO consent_apptype (consent_id, apptype_id) VALUES ({0}, {1})", CommandFlags.Parameters, ConsentID, m_types.Rows[i]["id"]);
            return true;
        }
    }
}
