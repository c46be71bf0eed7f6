using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    // Written for the people-membership form frmPerMembership (the first commit names these and
    // has no file): its messages, error texts, and the dialogs it opens to name a group, copy a group's
    // members and pick people.

    /// <summary>The program's texts for messages; {0}... take the values given.</summary>
    public static class MsgRes
    {
        public const string MSG_DELETINGGROUPFROMMEMBERSHIP = "Delete the group '{0}' and its members?";
        public const string MSG_SAVEMODIFICATIONS = "The members were changed. Save the changes?";

        public static string MakeString(string ID, params object[] Values) { return string.Format(ID, Values); }
    }

    /// <summary>The text of an error code that a membership handler gives back.</summary>
    public static class cErrorRes
    {
        public static string ErrorCodeString(int Code) { return "The change could not be made (error " + Code + ")."; }
    }

    public static partial class App
    {
        /// <summary>The program's database, as the membership form reaches it.</summary>
        public static class DB
        {
            public static string GetConnectString() { return PostgreSQLDB.SystemUtils.dbConnectionString; }
        }

        /// <summary>Set only by the program's own test runs; the program never sets it.</summary>
        public static bool IsTestingMode { get; set; }
    }

    /// <summary>Asks for a group's name; OK with a name its OnValidate refuses says so and keeps the box open.</summary>
    public class ReInputString : XtraForm
    {
        public delegate bool del_Validate(string Value);
        public event del_Validate OnValidate;

        private readonly Label lbText = new Label { Location = new System.Drawing.Point(12, 12), AutoSize = true };
        private readonly TextEdit edText = new TextEdit { Location = new System.Drawing.Point(12, 34), Width = 280, Name = "edText" };
        private readonly SimpleButton btOK = new SimpleButton { Text = "OK", Name = "btOK" };

        public ReInputString()
        {
            var btCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btOK.SetBounds(132, 70, 75, 24);
            btCancel.SetBounds(217, 70, 75, 24);
            btOK.Click += (s, e) =>
            {
                if (ResultString == "") return;
                if (OnValidate != null && !OnValidate(ResultString))
                {
                    MessageBox.Show(this, "A group of that name already exists.", Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { lbText, edText, btOK, btCancel });
            AcceptButton = btOK;
            CancelButton = btCancel;
            ClientSize = new System.Drawing.Size(304, 106);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }

        public string Title { get { return Text; } set { Text = value; } }
        public string TextLabel { get { return lbText.Text; } set { lbText.Text = value; } }
        /// <summary>The name shown at first.</summary>
        public string GroupDesc { get { return edText.Text; } set { edText.Text = value; } }
        /// <summary>A hint under the name (none when null).</summary>
        public string GroupHelpText { get; set; }
        public string ResultString { get { return edText.Text.Trim(); } }
    }

    /// <summary>Picks people (table per): patients and others, by name; those shown as chosen are ticked.</summary>
    public class frmPerSel : XtraForm
    {
        private readonly CheckedListBox clbPeople = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, Name = "clbPeople" };
        private long[] m_ids = new long[0];

        public frmPerSel()
        {
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            var btOK = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
            var btCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btOK.SetBounds(8, 8, 75, 24);
            btCancel.SetBounds(90, 8, 75, 24);
            panel.Controls.AddRange(new Control[] { btOK, btCancel });
            Controls.Add(clbPeople);
            Controls.Add(panel);
            AcceptButton = btOK;
            CancelButton = btCancel;
            Text = "Select People";
            StartPosition = FormStartPosition.CenterParent;
            Load += (s, e) => Fill();
        }

        public bool AddSelectedPatients_Enabled { get; set; }
        public bool AddSelectedNonPatients_Enabled { get; set; }
        private long[] m_shown = new long[0];

        /// <summary>The people already chosen (shown ticked).</summary>
        public void ShowSelectedItems(long[] PerIDs) { m_shown = PerIDs; }

        private void Fill()
        {
            DataTable tbl = CO_DB.SQL.Table("SELECT id, trim(lastname || ', ' || firstname) AS name FROM per WHERE NOT deleted AND ((kind = 'P' AND {0}) OR (kind <> 'P' AND {1})) ORDER BY lastname, firstname",
                CO_DB.CommandFlags.Parameters, AddSelectedPatients_Enabled, AddSelectedNonPatients_Enabled);
            m_ids = tbl.Rows.Cast<DataRow>().Select(r => (long)r["id"]).ToArray();
            foreach (DataRow r in tbl.Rows)
                clbPeople.Items.Add(r["name"], m_shown.Contains((long)r["id"]));
        }

        /// <summary>Every person ticked.</summary>
        public System.Collections.Generic.List<long> GetTickedPerIDs()
        {
            return clbPeople.CheckedIndices.Cast<int>().Select(i => m_ids[i]).ToList();
        }

        /// <summary>The people ticked that were not chosen before.</summary>
        public System.Collections.Generic.List<long> GetSelectedPerIDs()
        {
            return clbPeople.CheckedIndices.Cast<int>().Select(i => m_ids[i]).Where(id => !m_shown.Contains(id)).ToList();
        }
    }

    /// <summary>Picks the group whose members are copied into CopyToGroup: the other groups of the membership form that opens it.</summary>
    public class frmPerMembershipCopyGroup : XtraForm
    {
        private readonly ListBoxControl lbxFrom = new ListBoxControl { Dock = DockStyle.Fill, Name = "lbxFrom" };
        public event EventHandler OnCopyCompleted;

        public frmPerMembershipCopyGroup()
        {
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            var btCopy = new SimpleButton { Text = "Copy", Name = "btCopy" };
            var btCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            btCopy.SetBounds(8, 8, 75, 24);
            btCancel.SetBounds(90, 8, 75, 24);
            btCopy.Click += (s, e) => { if (lbxFrom.SelectedItem != null) OnCopyCompleted?.Invoke(this, EventArgs.Empty); };
            panel.Controls.AddRange(new Control[] { btCopy, btCancel });
            Controls.Add(lbxFrom);
            Controls.Add(panel);
            CancelButton = btCancel;
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(300, 360);
            Load += (s, e) =>
            {
                Text = "Copy members into " + CopyToGroup;
                foreach (ImageListBoxItem itm in (Owner as frmPerMembership)?.Groups ?? Enumerable.Empty<ImageListBoxItem>())
                    if (itm.Description != CopyToGroup) lbxFrom.Items.Add(itm);
            };
        }

        public string CopyToGroup { get; set; }

        /// <summary>The group picked (null and -1 when none).</summary>
        public void GetCopyGroupID(out string Name, out long ID)
        {
            var itm = lbxFrom.SelectedItem as ImageListBoxItem;
            Name = itm?.Description;
            ID = itm == null ? -1 : (long)itm.Tag;
        }
    }
}

namespace CO_DB
{
    /// <summary>A query's rows read one after another (the membership form's reader): Execute, then the values of the current row, then ReaderNext.</summary>
    public class cDBMisc : IDisposable
    {
        private readonly string m_connect;
        private DataTable m_rows = new DataTable();
        private int m_row;

        public cDBMisc(string ConnectString) { m_connect = ConnectString; }

        public void Execute(string Sql)
        {
            m_rows = new DataTable();
            using (var conn = new Devart.Data.PostgreSql.PgSqlConnection(m_connect))
                new Devart.Data.PostgreSql.PgSqlDataAdapter(new Devart.Data.PostgreSql.PgSqlCommand(Sql, conn)).Fill(m_rows);
            m_row = 0;
        }

        public int RowCount { get { return m_rows.Rows.Count; } }
        private object Value(int Col) { return m_rows.Rows[m_row][Col]; }
        public long Reader2IntChk(int Col) { return Value(Col) is DBNull ? 0 : Convert.ToInt64(Value(Col)); }
        public bool ReaderBoolChk(int Col) { return !(Value(Col) is DBNull) && Convert.ToBoolean(Value(Col)); }
        public string ReaderStrChk(int Col) { return Convert.ToString(Value(Col)); }
        public void ReaderNext() { m_row++; }
        public void Dispose() { }
    }
}
