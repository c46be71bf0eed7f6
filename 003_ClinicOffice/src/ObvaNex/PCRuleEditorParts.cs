using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CO_DB;

namespace ObvaNex
{
    // What the rule editor (frmPCRuleEditor) calls besides the rule engine: the days ticked, the
    // list of computers to pick from, and the editor of a record by its table.

    public static class CheckedComboBoxEditDays
    {
        /// <summary>The days ticked, as the sum of their flag values (0: none).</summary>
        public static int GetSelectedDays(this CheckedComboBoxEdit Edit)
        {
            return Edit.Properties.Items.Cast<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Checked && i.Value is int).Sum(i => (int)i.Value);
        }
    }

    /// <summary>
    /// Picks a value from a list (the rules' computers: this one and those the rules name); the
    /// chosen row is ListView().Rows[0].
    /// </summary>
    public class cSelectListForm : Form
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill };
        private readonly string m_column;
        public string keyName { get { return Text; } set { Text = value; } }
        public string colName;

        public cSelectListForm(string Caption, string Folder, string Column)
        {
            Text = Caption;
            m_column = colName = Column;
            Size = new System.Drawing.Size(300, 300);
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(list);
            Controls.Add(ok);
            AcceptButton = ok;
            list.DoubleClick += (s, e) => { if (list.SelectedItem != null) DialogResult = DialogResult.OK; };
            list.Items.Add(Environment.MachineName);
            foreach (DataRow row in SQL.Table("SELECT DISTINCT computer FROM pcrule WHERE computer <> '' ORDER BY computer").Rows)
                if (!list.Items.Contains(row[0]))
                    list.Items.Add(row[0]);
            list.SelectedIndex = 0;
        }

        public DialogResult PSShowDialog() { return ShowDialog(); }

        public DataTable ListView()
        {
            var table = new DataTable();
            table.Columns.Add(colName ?? m_column, typeof(string));
            if (list.SelectedItem != null)
                table.Rows.Add(Convert.ToString(list.SelectedItem));
            return table;
        }
    }

    /// <summary>The editor of a record given by its table and id ("null" for a new one): the program's editor of that record type.</summary>
    public class MyEditorRow
    {
        private readonly ClinicOffice.eRecordType m_type;
        private readonly long m_id;
        public MyEditorRow(ClinicOffice.eRecordType Type, long ID) { m_type = Type; m_id = ID; }

        public void ShowEditor(bool Modal)
        {
            var controller = ClinicOffice.cGlobals.MainForm == null ? null : (ClinicOffice.cController)ClinicOffice.cGlobals.MainForm.Controller;
            if (controller == null) return;
            if (Modal) controller.ShowEditorModal(m_type, m_id);
            else controller.ShowEditor(m_type, m_id);
        }
    }

    public static class ce_DBConnection
    {
        public static MyEditorRow GetEditor(string Table, string ID)
        {
            long id;
            ClinicOffice.eRecordType type;
            if (!Enum.TryParse(Table, true, out type))
                return null;
            return new MyEditorRow(type, long.TryParse(ID, out id) ? id : -1);
        }
    }
}

namespace ClinicOffice
{
    public partial class cStaff
    {
        public const string TABLE_NAME = "staff";
    }
}

namespace ObvaNex
{
    public static partial class CO_AppDir
    {
        /// <summary>The program's data folder.</summary>
        public static string APP_DATA { get { return ClinicOffice.cGlobals.STR_PATH_DATA ?? ""; } }

        /// <summary>A file of that name in this user's temporary folder.</summary>
        public static string GetSpecialTempFile(string FileName)
        {
            return System.IO.Path.Combine(System.IO.Path.GetTempPath(), FileName);
        }
    }
}
