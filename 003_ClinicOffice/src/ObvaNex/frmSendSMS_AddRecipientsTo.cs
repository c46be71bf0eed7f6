using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ObvaNex
{
    /// <summary>
    /// Picks the patients to text or e-mail: those with a mobile number (or an e-mail address), found by name; the ticked ones are handed
    /// on through Helper.GetSelectedbjNums("per_id").
    /// </summary>
    public class frmSendSMS_AddRecipientsTo : XtraForm
    {
        public SimpleButton btAdd;
        private readonly LabelControl lbTitle = new LabelControl { Location = new Point(10, 10), AutoSize = true };
        private readonly TextEdit edFind = new TextEdit { Location = new Point(10, 34), Width = 300 };
        private readonly CheckedListBox lstPatients = new CheckedListBox { Location = new Point(10, 62), Size = new Size(380, 260), CheckOnClick = true };

        /// <summary>The column the picked patients must have filled: mobile for a text, email for an e-mail.</summary>
        private readonly string m_contactColumn;

        public frmSendSMS_AddRecipientsTo(string ContactColumn = "mobile")
        {
            m_contactColumn = ContactColumn;
            this.Text = "Recipients";
            this.ClientSize = new Size(400, 370);
            this.StartPosition = FormStartPosition.CenterParent;
            btAdd = new SimpleButton { Text = "Add", Location = new Point(234, 334), Size = new Size(75, 24) };
            var btCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(315, 334), Size = new Size(75, 24) };
            btAdd.Click += btAdd_Click;
            // Every keystroke re-queries and refills the list, so ticks made before are lost.
            edFind.EditValueChanged += (s, e) => ReadPatients();
            this.Controls.AddRange(new Control[] { lbTitle, edFind, lstPatients, btAdd, btCancel });
            this.CancelButton = btCancel;
            // Runs with an empty search, so the list starts with every patient who has the contact
            // filled.
            ReadPatients();
        }

        public void SetTopTitle(string Title)
        {
            lbTitle.Text = Title;
        }

        private void ReadPatients()
        {
            // ContactColumn is spliced into the SQL as a column name, so it must name a column of
            // patient. The search is wrapped in % for ILIKE, so it matches anywhere in the full
            // name, ignoring case, and an empty search matches everyone. Patients whose contact is
            // empty are left out.
            DataTable tbl = COLib.CDBMisc.ExecSql("SELECT id, " + COLib.CDBMisc.FullNameSqlFrag() + " AS name, " + m_contactColumn + " AS contact FROM patient " +
                "WHERE " + m_contactColumn + " <> '' AND " + COLib.CDBMisc.FullNameSqlFrag() + " ILIKE :find ORDER BY lastname, firstname", "find", "%" + edFind.Text.Trim() + "%");
            lstPatients.Items.Clear();
            foreach (DataRow r in tbl.Rows)
                lstPatients.Items.Add(new Recipient { ID = (long)r["id"], Text = r["name"] + "  " + r["contact"] });
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            // Only ticked patients are handed on. With none ticked, an empty set goes with OK.
            Helper.SetSelected("per_id", lstPatients.CheckedItems.Cast<Recipient>().Select(r => r.ID));
            this.DialogResult = DialogResult.OK;
        }

        private class Recipient
        {
            public long ID;
            public string Text;
            public override string ToString() { return Text; }
        }
    }
}
