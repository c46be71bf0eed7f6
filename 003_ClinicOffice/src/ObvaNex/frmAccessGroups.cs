using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CO_DB;

namespace ObvaNex
{
    /// <summary>
    /// The window of View > Access Groups: pick or add an access group, set its rights (ucAccessManagerUI through
    /// cAccessManager) and tick its members (staff.access_group_id); Save writes both.
    /// </summary>
    public class frmAccessGroups : DevExpress.XtraEditors.XtraForm
    {
        private ComboBox cbGroup;
        private TextBox txtNewGroup;
        private Button btAddGroup;
        private CheckedListBox clbMembers;
        private ucAccessManagerUI ucAccess;
        private Button btSave;
        private Button btClose;
        private DataTable m_staff;

        public frmAccessGroups()
        {
            Text = "Access Groups";
            Size = new Size(820, 600);
            StartPosition = FormStartPosition.CenterParent;
            var top = new Panel { Dock = DockStyle.Top, Height = 34 };
            cbGroup = new ComboBox { Name = "cbGroup", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(8, 6), Width = 220, DisplayMember = "name", ValueMember = "id" };
            txtNewGroup = new TextBox { Name = "txtNewGroup", Location = new Point(244, 6), Width = 180 };
            btAddGroup = new Button { Name = "btAddGroup", Text = "Add Group", Location = new Point(430, 5), Width = 90 };
            top.Controls.AddRange(new Control[] { cbGroup, txtNewGroup, btAddGroup });
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            btSave = new Button { Name = "btSave", Text = "Save", Location = new Point(620, 6), Width = 85 };
            btClose = new Button { Name = "btClose", Text = "Close", Location = new Point(712, 6), Width = 85, DialogResult = DialogResult.Cancel };
            bottom.Controls.AddRange(new Control[] { btSave, btClose });
            clbMembers = new CheckedListBox { Name = "clbMembers", Dock = DockStyle.Right, Width = 220, CheckOnClick = true };
            ucAccess = new ucAccessManagerUI { Dock = DockStyle.Fill };
            // ucAccess is added first, so the member list, top and bottom panels dock before it
            // and it fills what is left.
            Controls.AddRange(new Control[] { ucAccess, clbMembers, top, bottom });
            CancelButton = btClose;
            cbGroup.SelectedIndexChanged += (s, e) => LoadGroup();
            btAddGroup.Click += (s, e) => AddGroup();
            btSave.Click += (s, e) => Save();
            // Loaded once. Its row order is the order of clbMembers' items, so item i is row i,
            // and Save depends on that.
            m_staff = SQL.Table("SELECT id, username || ' - ' || name AS caption, access_group_id FROM staff ORDER BY username");
            LoadGroups(0);
        }

        /// <summary>
        /// 0 when nothing is selected, e.g. when no group exists yet.
        /// </summary>
        private long GroupID => cbGroup.SelectedValue == null ? 0 : Convert.ToInt64(cbGroup.SelectedValue);

        private void LoadGroups(long SelectID)
        {
            // Setting DataSource can itself fire SelectedIndexChanged. The explicit LoadGroup
            // below makes the view follow the final selection, and LoadGroup clears first, so
            // running it twice does no harm.
            cbGroup.DataSource = SQL.Table("SELECT id, name FROM access_group ORDER BY name");
            if (SelectID > 0)
                cbGroup.SelectedValue = SelectID;
            LoadGroup();
        }

        /// <summary>Shows the chosen group's rights and members.</summary>
        private void LoadGroup()
        {
            // With no group, the editors and Save are disabled, so Save never runs with GroupID 0.
            ucAccess.Enabled = clbMembers.Enabled = btSave.Enabled = GroupID > 0;
            clbMembers.Items.Clear();
            if (GroupID == 0)
                return;
            ucAccess.LoadFromAccessManager(new cAccessManager(GroupID));
            foreach (DataRow row in m_staff.Rows)
                clbMembers.Items.Add(row["caption"], !(row["access_group_id"] is DBNull) && Convert.ToInt64(row["access_group_id"]) == GroupID);
        }

        private void AddGroup()
        {
            string name = txtNewGroup.Text.Trim();
            // Rejects an empty name or one already used when compared case-insensitively; "Admin"
            // clashes with "admin".
            if (name.Length == 0 || SQL.Boolean("SELECT EXISTS (SELECT 1 FROM access_group WHERE lower(name) = lower(" + SQL.Quote(name) + "))"))
            {
                MessageBox.Show(this, "Please enter a new, unique name for the group.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            long id = Convert.ToInt64(SQL.Scalar("INSERT INTO access_group (name) VALUES ({0}) RETURNING id", CommandFlags.Parameters, name));
            txtNewGroup.Text = "";
            LoadGroups(id);
        }

        private void Save()
        {
            // Rights are saved before membership.
            ucAccess.SaveToAccessManager();
            for (int i = 0; i < m_staff.Rows.Count; i++)
            {
                DataRow row = m_staff.Rows[i];
                bool member = !(row["access_group_id"] is DBNull) && Convert.ToInt64(row["access_group_id"]) == GroupID;
                // Only rows whose tick differs from the stored group are written. Ticking moves a
                // staff member from any other group, since one column holds the group. Unticking
                // sets it to null.
                if (clbMembers.GetItemChecked(i) == member)
                    continue;
                object group = clbMembers.GetItemChecked(i) ? (object)GroupID : DBNull.Value;
                SQL.Execute("UPDATE staff SET access_group_id = {0} WHERE id = {1}", CommandFlags.Parameters, group, row["id"]);
                // Keeps m_staff in step with the table, so later comparisons, after switching
                // groups, see the saved value.
                row["access_group_id"] = group;
            }
        }
    }
}
