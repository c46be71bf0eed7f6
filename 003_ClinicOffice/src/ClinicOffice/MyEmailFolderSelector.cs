using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraScheduler.Outlook.Interop;

namespace ClinicOffice
{
    /// <summary>
    /// The folder list of MyEmailFolderSelectorEdit's drop-down: the IMAP folders (emailifolders) of the logged-on staff
    /// member's accounts, under each account; a double-click or Enter on a folder confirms it.
    /// </summary>
    public class MyEmailFolderSelector : TreeView
    {
        public delegate void OnSelectionConfirmedDelegate(object sender, EventArgs e);
        public event OnSelectionConfirmedDelegate OnSelectionConfirmed;

        /// <summary>The folder kinds that the system folders' shortcut names stand for.</summary>
        private static readonly Dictionary<string, OlDefaultFolders> s_kinds = new Dictionary<string, OlDefaultFolders>
        {
            { "INBOX", OlDefaultFolders.olFolderInbox }, { "Junk", OlDefaultFolders.olFolderJunk }, { "Drafts", OlDefaultFolders.olFolderDrafts },
            { "Deleted Items", OlDefaultFolders.olFolderDeletedItems }, { "Sent Items", OlDefaultFolders.olFolderSentMail }, { "Outbox", OlDefaultFolders.olFolderOutbox }
        };

        public MyEmailFolderSelector(Control Container)
        {
            HideSelection = false;
            DataTable folders = CO_DB.SQL.Table("SELECT f.id, f.name, f.shortcut_name, a.name AS account FROM emailifolders f JOIN emailacc a ON a.id = f.emailacc_id " +
                "WHERE f.owner_staff_id = {0} ORDER BY a.name, f.name", CO_DB.CommandFlags.Parameters, Login.CurrentUserID);
            foreach (DataRow row in folders.Rows)
            {
                string account = Convert.ToString(row["account"]);
                TreeNode parent = Nodes[account] ?? Nodes.Add(account, account);
                parent.Nodes.Add(new TreeNode(Convert.ToString(row["name"])) { Tag = row });
                parent.Expand();
            }
            NodeMouseDoubleClick += (s, e) => Confirm();
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Confirm(); };
        }

        private DataRow SelectedFolder { get { return SelectedNode?.Tag as DataRow; } }

        /// <summary>The chosen folder's id (null: none); setting it chooses that folder.</summary>
        public long? ID
        {
            get { return SelectedFolder == null ? (long?)null : Convert.ToInt64(SelectedFolder["id"]); }
            set
            {
                SelectedNode = null;
                foreach (TreeNode account in Nodes)
                    foreach (TreeNode folder in account.Nodes)
                        if (value != null && Convert.ToInt64(((DataRow)folder.Tag)["id"]) == value)
                            SelectedNode = folder;
            }
        }

        public string SelectedFolderName { get { return SelectedFolder == null ? "" : Convert.ToString(SelectedFolder["name"]); } }

        /// <summary>The kind of the chosen folder: a system folder's, by its shortcut name; 0 for any other.</summary>
        public OlDefaultFolders SelectedFolderType
        {
            get
            {
                OlDefaultFolders kind;
                return SelectedFolder != null && s_kinds.TryGetValue(Convert.ToString(SelectedFolder["shortcut_name"]), out kind) ? kind : 0;
            }
        }

        private void Confirm()
        {
            if (SelectedFolder != null)
                OnSelectionConfirmed?.Invoke(this, EventArgs.Empty);
        }
    }
}
