using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CO_DB;
using DataLayer;

namespace ClinicOffice
{
    // What the company mini editor (frmEditorCompany) calls of its program: the people picker, custom fields
    // and opening a person (the contact list for an e-mail address is CalendarUtils, mail is Utilities).

    /// <summary>
    /// A modal list of people (the HDR rows of cCompanies' employee query that the filter keeps); shown when
    /// made. With Multi, several may be ticked.
    /// </summary>
    public class frmModalPersonSelector : Form
    {
        private readonly CheckedListBox m_list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly DataTable m_people;

        public bool UserSelectedPerson { get; private set; }
        public List<long> PersonIDList { get; } = new List<long>();

        public frmModalPersonSelector(string Filter, bool Multi)
        {
            Text = "Select a person";
            Size = new System.Drawing.Size(360, 420);
            StartPosition = FormStartPosition.CenterParent;
            using (cCompanies c = new cCompanies(null))
                m_people = c.GetDataTable(c.GetEmployeesSQL() + " " + Filter);
            foreach (DataRow row in m_people.Rows)
                m_list.Items.Add(row["emp_name"] + (row["freetext1"].ToString() == "" ? "" : "  <" + row["freetext1"] + ">"));
            m_list.ItemCheck += (s, e) => { if (!Multi && e.NewValue == CheckState.Checked) foreach (int i in m_list.CheckedIndices) if (i != e.Index) m_list.SetItemChecked(i, false); };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(m_list);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            if (ShowDialog() == DialogResult.OK)
                PersonIDList.AddRange(m_list.CheckedIndices.Cast<int>().Select(i => System.Convert.ToInt64(m_people.Rows[i]["emp_id"])));
            UserSelectedPerson = PersonIDList.Count > 0;
        }
    }

    public static class frmMainMDI
    {
        /// <summary>
        /// The custom fields of a mini editor's page: the schema keeps no custom-field definitions for the
        /// mini editors, so the controls stay as designed.
        /// </summary>
        public static void LoadMiniBarCustomFields(string Page, Control.ControlCollection Controls, string Caption) { }
    }

    static partial class Program
    {
        /// <summary>The database a new record works on.</summary>
        public static cDBase GetNewDataLayer { get { return cDBase.Default; } }

        /// <summary>Opens a record of the module (a person in the person's own editor).</summary>
        public static void OpenForm(string Module, long ID, bool Modal)
        {
            (cGlobals.MainForm?.Controller as cController)?.ShowCorrectPerEditor(ID);
        }
    }
}
