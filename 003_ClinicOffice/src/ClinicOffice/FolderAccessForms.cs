using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice.EmailSystem;
using CO_DB;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using PSMail;

namespace ClinicOffice
{
    public delegate void del_OnLoadGroupMembership(object sender, long GroupID);
    public delegate void del_OnSaveGroupMembership(object sender, long GroupID, string GroupName);
    public delegate void del_OnRadioOptionChanged(object sender, int SelectedIndex);

    /// <summary>
    /// A staff group's members, ticked in the list of staff. The schema keeps no staff groups, so the
    /// form works on group 0: it is loaded when shown and saved by OK.
    /// </summary>
    public class frmGroupMembers : XtraForm
    {
        public event del_OnLoadGroupMembership OnLoadGroupMembership;
        public event del_OnSaveGroupMembership OnSaveGroupMembership;

        protected readonly CheckedListBox lbStaff = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        protected readonly Panel pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        protected readonly SimpleButton btOK = new SimpleButton { Text = "&OK", Location = new System.Drawing.Point(8, 8) };
        protected readonly SimpleButton btCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(94, 8) };

        public frmGroupMembers()
        {
            Text = "Group Members";
            ClientSize = new System.Drawing.Size(360, 360);
            StartPosition = FormStartPosition.CenterParent;
            pnlButtons.Controls.AddRange(new Control[] { btOK, btCancel });
            Controls.Add(lbStaff);
            Controls.Add(pnlButtons);
            CancelButton = btCancel;
            // Staff are sorted by name, ignoring case, and loaded here so the list is filled
            // before Shown asks for the membership.
            foreach (DataRow r in SQL.Table("SELECT id, name FROM staff ORDER BY lower(name)").Rows)
                lbStaff.Items.Add(new StaffItem { ID = Convert.ToInt64(r["id"]), Name = r["name"].ToString() });
            // The form closes only when SaveChanges returns true; false leaves it open with the
            // ticks unchanged.
            btOK.Click += (s, e) => { if (SaveChanges()) { DialogResult = DialogResult.OK; Close(); } };
            // Raised on Shown rather than in the constructor, because no handler can be attached
            // before construction ends.
            Shown += (s, e) => OnLoadGroupMembership?.Invoke(this, 0);
        }

        protected class StaffItem
        {
            public long ID;
            public string Name;
            public override string ToString() { return Name; }
        }

        /// <summary>The ticked staff.</summary>
        protected long[] CheckedStaff { get { return lbStaff.CheckedItems.Cast<StaffItem>().Select(i => i.ID).ToArray(); } }

        /// <summary>
        /// Sets every item, so staff not in StaffIDs are unticked and null unticks all; IDs not in
        /// the list are ignored.
        /// </summary>
        protected void CheckStaff(long[] StaffIDs)
        {
            for (int i = 0; i < lbStaff.Items.Count; i++)
                lbStaff.SetItemChecked(i, StaffIDs != null && StaffIDs.Contains(((StaffItem)lbStaff.Items[i]).ID));
        }

        /// <summary>Done by OK; false keeps the form open.</summary>
        protected virtual bool SaveChanges()
        {
            // Always reports group 0 with an empty name.
            OnSaveGroupMembership?.Invoke(this, 0, "");
            return true;
        }
    }

    /// <summary>Who may use an IMAP folder: the ticked staff are given it by OK (kept by the folder screen's connection).</summary>
    public class frmIMAPFolderAccess : frmGroupMembers
    {
        public event del_OnRadioOptionChanged OnRadioOptionChanged;
        protected cIMAP m_imap;
        protected string m_folder;

        public frmIMAPFolderAccess()
        {
            Text = "Folder Access";
        }

        /// <summary>
        /// Must be called before OK, because SaveChanges writes through the cIMAP and folder kept
        /// here.
        /// </summary>
        public void LoadGroupsForFolder(cIMAP IMAP, string FolderFullName, long[] StaffIDs, long[] TeamIDs)
        {
            m_imap = IMAP;
            m_folder = FolderFullName;
            Text = "Folder Access: " + FolderFullName;
            CheckStaff(StaffIDs);
        }

        protected override bool SaveChanges()
        {
            long[] teams;
            string desc;
            // Gives the ticked staff as the folder's explicit access in Grant mode, then raises
            // the save event through the base.
            m_imap.UserData.SetFolderAccess(m_folder, new FolderAccess(CheckedStaff, GroupSecurity.GrantExplicitAccessTo), out teams, out desc);
            return base.SaveChanges();
        }
    }

    /// <summary>
    /// Copies a folder's access to other folders: the ticked staff (at first those of the folder)
    /// are given, added or taken away, as chosen; the caller applies it to the target folders.
    /// </summary>
    public class frmEmailIMAPFolderCopyAccess : frmGroupMembers
    {
        private readonly List<TreeListNode> m_targets = new List<TreeListNode>();
        private readonly RadioGroup rgMode = new RadioGroup { Dock = DockStyle.Top, Height = 70 };

        public frmEmailIMAPFolderCopyAccess()
        {
            Text = "Copy Folder Access";
            // Each item's value is its GroupSecurity mode, which GetGroups reads back from the
            // selected item.
            rgMode.Properties.Items.AddRange(new[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(GroupSecurity.GrantExplicitAccessTo, "Grant access to the ticked staff only"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(GroupSecurity.AddExplicitAccessTo, "Add the ticked staff"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(GroupSecurity.RevokeExplicitAccessFrom, "Take access from the ticked staff") });
            // Grant is preselected, so a mode is always chosen.
            rgMode.SelectedIndex = 0;
            // Added last, so it docks before the list, which fills only the space left between it
            // and the buttons.
            Controls.Add(rgMode);
        }

        /// <summary>
        /// Call before LoadGroupsForFolder, whose title counts the targets.
        /// </summary>
        public void AddTargetFolder(TreeListNode Node)
        {
            m_targets.Add(Node);
        }

        /// <summary>
        /// IMAP and TeamIDs are not kept; the form only ticks the source folder's staff.
        /// </summary>
        public void LoadGroupsForFolder(cIMAP IMAP, string FolderFullName, long[] StaffIDs, long[] TeamIDs)
        {
            Text = "Copy Access of " + FolderFullName + " to " + m_targets.Count + " folder(s)";
            CheckStaff(StaffIDs);
        }

        /// <summary>
        /// Appends to user_ids without clearing it; group_ids is left as it is.
        /// </summary>
        public void GetGroups(List<long> group_ids, List<long> user_ids, out GroupSecurity mode)
        {
            user_ids.AddRange(CheckedStaff);
            mode = (GroupSecurity)rgMode.Properties.Items[rgMode.SelectedIndex].Value;
        }
    }
}
