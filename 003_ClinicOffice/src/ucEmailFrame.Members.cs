using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CO_Plugin.Email;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ClinicOffice
{
    /// <summary>
    /// The e-mail frame's state and the methods its other parts call: the folder tree of the
    /// logged-on staff member's mailbox (IMAP folders of the accounts, offline folders), the list
    /// of the focused folder's messages, and the reading pane.
    /// </summary>
    public partial class ucEmailFrame
    {
        /// <summary>The list as a grid, as icons or as tiles (cbVisibleGrid's order).</summary>
        private enum eGridView { Details = 0, Icons, Tiles }

        /// <summary>Where the reading pane is (cbPreviewPane's order).</summary>
        private enum EmailPreviewPaneMode { NONE = 0, RIGHT, BOTTOM }

        private const string STR_PATH_TEMP_EMAIL_suffix = "email";

        /// <summary>"tabpageMyEmail" when the frame is shown in the My Email tab.</summary>
        public string RegisteredTabPageName { get; set; } = "";

        private bool ArchiveMode;
        private bool PreventSaveGridStateWhileInitializing = true;
        private bool EnableClinicOfficeExtensions = true;
        private bool IsSettingFocusedNode;
        private bool IsSearchResult;
        private bool IsLoadingGridData;
        private bool m_doNotRefreshWhileMovingEmails;
        private bool __DragDrop_ATTACH_Visible;
        /// <summary>
        /// 380 is the pane's width when on the right and 240 its height when below.
        /// </summary>
        private Size actualSize = new Size(380, 240);
        private readonly DataSet ds = new DataSet();
        private readonly CO_Plugin.clsPlugin dd = Global.MyPlugin;
        private readonly clsIMAP.TreeListViewInfo m_treeList1ViewInfo = new clsIMAP.TreeListViewInfo();
        private PopupExtendedGridInfo popupExtendedGridInfo;
        private MailBee.ImapMail.Imap m_PreviewImapMail;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView2;

        #region browser

        /// <summary>
        /// Starts the HTML browser of the reading pane; where it can't start (no WebView2 runtime)
        /// the pane shows the message's text.
        /// </summary>
        private void InitWebView2Async()
        {
            try
            {
                webView2 = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill, Visible = false };
                webView2.CoreWebView2InitializationCompleted += webView2_CoreWebView2InitializationCompleted;
                // Reading t.Exception marks a faulted start-up as observed, so a missing runtime
                // doesn't surface later as an unobserved task exception.
                webView2.EnsureCoreWebView2Async().ContinueWith(t => t.Exception);
            }
            catch (Exception)
            {
                // On failure the field stays null, and ShutdownWebView2Async skips it.
                webView2 = null;
            }
        }

        private void ShutdownWebView2Async()
        {
            // Nulled after Dispose, so a second shutdown does nothing.
            webView2?.Dispose();
            webView2 = null;
        }
        #endregion

        #region set-up

        /// <summary>The list's rows: IMAP messages (id is the UID) and offline ones (internal_flag, id of _email).</summary>
        private void InitEmailGrid()
        {
            DataTable t = new DataTable("emails");
            t.Columns.Add("id", typeof(long));
            t.Columns.Add("internal_flag", typeof(bool));
            t.Columns.Add("imap_flags", typeof(string));
            t.Columns.Add("emailifolder_id", typeof(long));
            t.Columns.Add("Status", typeof(int));
            t.Columns.Add("attachment", typeof(int));
            t.Columns.Add("_type", typeof(string));
            t.Columns.Add("From", typeof(string));
            t.Columns.Add("Subject", typeof(string));
            t.Columns.Add("Date", typeof(DateTime));
            // RefreshEmails reads this table as ds.Tables[0], so it must stay the first table
            // added to ds.
            ds.Tables.Add(t);
            gridControl1.DataSource = t;
            // These names must match the columns added above, or the lookup finds no column.
            foreach (string c in new[] { "id", "internal_flag", "imap_flags", "emailifolder_id", "Status", "attachment", "_type" })
                gridView1.Columns[c].Visible = false;
        }

        /// <summary>The list's right-click menu.</summary>
        private void InitEmailPopup()
        {
            cmsEmail.Items.Add("Mark as read", null, (s, e) => MarkFocusedAsRead(1));
            cmsEmail.Items.Add("Mark as unread", null, (s, e) => MarkFocusedAsRead(0));
            cmsEmail.Items.Add("Refresh", null, (s, e) => RefreshEmails());
        }

        /// <summary>The icon views' menu: how the list is shown.</summary>
        private void InitSearchPopup()
        {
            foreach (string view in cbVisibleGrid.Items)
            {
                int index = cbVisibleGrid.Items.IndexOf(view);
                // The menu entry sets the combo's index, so it stays in step with
                // cbVisibleGrid_SelectedIndexChanged.
                cmsCustomGridAndFilter.Items.Add(view, null, (s, e) => cbVisibleGrid.SelectedIndex = index);
            }
            icvEmails.ContextMenuStrip = cmsCustomGridAndFilter;
            ivgEmails.ContextMenuStrip = cmsCustomGridAndFilter;
        }

        /// <summary>The tree's menu: check one of the staff member's accounts (its inbox is listed again).</summary>
        private void InitCheckAccountsPopup()
        {
            foreach (DataRow r in dd.DataOp_RunLocalDataReader("SELECT id, name FROM emailacc WHERE owner_staff_id = @s ORDER BY lower(name)", new SQLParam("@s", Global.CurUserID)).Rows)
            {
                // Each menu item's handler captures its own account id.
                long id = Conversions.ToLong(r["id"]);
                cmsCheckAccounts.Items.Add("Check " + r["name"], null, (s, e) =>
                {
                    // Null when the account has no INBOX node; the list is then refreshed for
                    // whatever is focused.
                    TreeListNode inbox = Tree_FindIMAPFolderFromAccountAndFullname(id, "INBOX");
                    if (inbox != null)
                        treeList1.FocusedNode = inbox;
                    // Cleared so that timerSetFocus_Tick doesn't treat the inbox as the folder
                    // already listed.
                    m_lastFocusedNodeMetadata = null;
                    RefreshEmails();
                });
            }
            treeList1.ContextMenuStrip = cmsCheckAccounts;
        }

        /// <summary>
        /// The tree's options and the staff member's kept tree state; the frame gets its window
        /// handle here, as the state is restored through BeginInvoke before the frame is mounted.
        /// </summary>
        private void InitEmailFolderTreeList(TreeList tree)
        {
            // BeginInvoke needs a window handle, and the frame may not have one yet.
            if (!IsHandleCreated)
                CreateHandle();
            tree.OptionsBehavior.Editable = false;
            tree.StateImageList = Global.imageListSmall2;
            // Makes sure the staff member has a staff_props row. ON CONFLICT makes repeated calls
            // harmless, and relies on owner_staff_id being unique.
            dd.DataOp_RunActionQuery("INSERT INTO staff_props (owner_staff_id) VALUES (@id) ON CONFLICT (owner_staff_id) DO NOTHING", new SQLParam("@id", Global.CurUserID));
        }

        private static EmailFolderTreeListNodeMetaData NodeData(eEmailTreeNodeType Type, long ID, string Name, long EmailAccID = 0, int Flags = 0, bool Fixed = false)
        {
            return new EmailFolderTreeListNodeMetaData { NodeType = (int)Type, ID = ID, Name = Name, EmailAccID = EmailAccID, IMAP_Folder_Flags = Flags, fixed_position = Fixed };
        }

        private static TreeListNode AddNode(TreeList tree, TreeListNode parent, EmailFolderTreeListNodeMetaData d, string Caption, long StaffID, string ShortcutName)
        {
            // The values follow the tree's column order: name, id, node_type, staff_id,
            // emailacc_id, unread, imap_flags, fixed_position, shortcut_name. Unread starts empty
            // and UpdateTreeListExtData fills it.
            TreeListNode n = tree.AppendNode(new object[] { Caption, d.ID, d.NodeType, StaffID, d.EmailAccID, "", d.IMAP_Folder_Flags, d.fixed_position, ShortcutName }, parent);
            // Other methods cast Tag to EmailFolderTreeListNodeMetaData, so every node, the root
            // included, must get one.
            n.Tag = d;
            return n;
        }

        /// <summary>
        /// One mailbox a staff member (the logged-on one, or everyone for AllOfflineFolders) with
        /// its offline folders; the logged-on staff member's mailbox also holds the IMAP folders of
        /// their accounts (read from the server the first time). The inbox is focused.
        /// </summary>
        private void PopulateEmailFolderTreeList(TreeList tree, bool OfflineFoldersOnly, bool AllOfflineFolders)
        {
            tree.ClearNodes();
            // The root gets metadata of type UNKNOWN with ID -1, so casts of Tag succeed and the
            // IMAP-only passes skip it.
            m_OfflineMailboxRoot = AddNode(tree, null, NodeData(eEmailTreeNodeType.UNKNOWN, -1, "Mailboxes"), "Mailboxes", 0, "");
            TreeListNode focus = null;
            DataTable staff = AllOfflineFolders
                ? dd.DataOp_RunLocalDataReader("SELECT id, name FROM staff ORDER BY name")
                : dd.DataOp_RunLocalDataReader("SELECT id, name FROM staff WHERE id = @id", new SQLParam("@id", Global.CurUserID));
            foreach (DataRow s in staff.Rows)
            {
                long staff_id = Conversions.ToLong(s["id"]);
                TreeListNode mailbox = AddNode(tree, m_OfflineMailboxRoot, NodeData(eEmailTreeNodeType.OFFLINE_MAILBOX, staff_id, s["name"].ToString()), s["name"].ToString(), staff_id, "");
                if (staff_id == Global.CurUserID)
                    focus = mailbox;
                if (!OfflineFoldersOnly && staff_id == Global.CurUserID)
                    foreach (DataRow a in dd.DataOp_RunLocalDataReader("SELECT id FROM emailacc WHERE owner_staff_id = @s ORDER BY lower(name)", new SQLParam("@s", staff_id)).Rows)
                    {
                        cEmailacc acc = cEmailacc.Load(Conversions.ToLong(a["id"]));
                        // Brings emailifolders up to date for this account before it is read
                        // below. It runs for every account on each populate.
                        WC.IMAPHelper.SyncFolders(acc);
                        // Booleans sort false before true, so DESC puts the INBOX first. The rest
                        // follow in case-insensitive name order.
                        foreach (DataRow f in dd.DataOp_RunLocalDataReader("SELECT * FROM emailifolders WHERE emailacc_id = @a ORDER BY shortcut_name = 'INBOX' DESC, lower(name)", new SQLParam("@a", acc.id)).Rows)
                        {
                            TreeListNode n = AddNode(tree, mailbox, NodeData(eEmailTreeNodeType.IMAP_FOLDER, Conversions.ToLong(f["id"]), f["name"].ToString(), acc.id, Conversions.ToInteger(f["imap_flags"]), Conversions.ToBoolean(f["fixed_position"])),
                                f["name"].ToString(), staff_id, f["shortcut_name"].ToString());
                            // Focus starts on the user's mailbox and moves only to the first INBOX
                            // found. With several accounts, the first account by name wins.
                            if (f["shortcut_name"].ToString() == "INBOX" && (focus == null || focus == mailbox))
                                focus = n;
                        }
                    }
                foreach (DataRow f in dd.DataOp_RunLocalDataReader("SELECT * FROM emailfolders WHERE staff_id = @s ORDER BY lower(name)", new SQLParam("@s", staff_id)).Rows)
                    AddNode(tree, mailbox, NodeData(eEmailTreeNodeType.OFFLINE_FOLDER, Conversions.ToLong(f["id"]), f["name"].ToString()), f["name"].ToString(), staff_id, f["shortcut_name"].ToString());
            }
            // Stays null when the logged-on user has no staff row.
            tree.FocusedNode = focus;
        }

        /// <summary>Each IMAP folder shows its count of unread messages (not in archive mode).</summary>
        private void UpdateTreeListExtData(TreeList tree, bool IsArchiveMode)
        {
            foreach (TreeListNode n in tree.GetNodeList())
            {
                var d = (EmailFolderTreeListNodeMetaData)n.Tag;
                if ((eEmailTreeNodeType)d.NodeType != eEmailTreeNodeType.IMAP_FOLDER)
                    continue;
                // In archive mode every count is 0, so nothing shows. Otherwise there is one query
                // per IMAP folder.
                long unread = IsArchiveMode ? 0 : Global.AdoDbUtils_ExecuteScalar("SELECT unread_count FROM emailifolders WHERE id = @id", new SQLParam("@id", d.ID));
                // Zero shows as an empty cell.
                n.SetValue(colUnread, unread > 0 ? unread.ToString() : "");
            }
        }

        private void RefreshTooltips()
        {
            treeList1.ToolTipController = toolTipController1;
            gridControl1.ToolTipController = toolTipController1;
        }

        /// <summary>The reading pane's place and size from cbPreviewPane.</summary>
        private void UpdatePreviewPaneMetrics()
        {
            // SelectedIndex -1 (nothing chosen) matches no case and falls to the default, so the
            // pane shows on the right.
            switch ((EmailPreviewPaneMode)cbPreviewPane.SelectedIndex)
            {
                case EmailPreviewPaneMode.NONE:
                    pnlPreviewPane.Visible = false;
                    break;
                case EmailPreviewPaneMode.BOTTOM:
                    pnlPreviewPane.Visible = true;
                    pnlPreviewPane.Dock = DockStyle.Bottom;
                    pnlPreviewPane.Height = actualSize.Height;
                    break;
                default:
                    pnlPreviewPane.Visible = true;
                    pnlPreviewPane.Dock = DockStyle.Right;
                    pnlPreviewPane.Width = actualSize.Width;
                    break;
            }
        }
        #endregion

        #region events

        private void cbPreviewPane_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is stored, so cbPreviewPane's item order must stay that of
            // EmailPreviewPaneMode.
            Global.MyPlugin.SetSNProp("Email_PreviewPosition", cbPreviewPane.SelectedIndex.ToString());
            UpdatePreviewPaneMetrics();
        }

        private void cbVisibleGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            icvEmails.RefreshItems();
            ivgEmails.RefreshItems();
            // The combo's index is used as the view index. Details, Icons and Tiles must keep this
            // order in cbVisibleGrid, uvGrids and eGridView.
            uvGrids.ActiveViewIndex = cbVisibleGrid.SelectedIndex;
        }

        /// <summary>A folder's tooltip: its full name and unread count.</summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != treeList1)
                return;
            TreeListNode node = treeList1.CalcHitInfo(e.ControlMousePosition).Node;
            if (node != null && Tree_IsEmailFolder(node))
                e.Info = new DevExpress.Utils.ToolTipControlInfo(node, ((EmailFolderTreeListNodeMetaData)node.Tag).Name + " (" + (node.GetValue(colUnread) as string ?? "0") + " unread)");
        }

        /// <summary>The open folders are kept for the next time the frame opens.</summary>
        private void treeList1_AfterExpandOrCollapse(object sender, EventArgs e)
        {
            SaveTreeListStateToDB();
        }

        private void IMAPHelper_OnError(object sender, string ErrorMsg)
        {
            infoSearchResults.Text = ErrorMsg;
            infoSearchResults.Visible = true;
        }

        private void IMAPHelper_OnProgress(object sender, int Position, int Max)
        {
            // A Maximum of at least 1 and a Value no higher than it. For example, Max 0 with
            // Position 5 gives Maximum 1 and Value 1, where the raw values would throw.
            colorProgressBar1.Maximum = Math.Max(1, Max);
            colorProgressBar1.Value = Math.Min(Position, colorProgressBar1.Maximum);
        }

        private void gridView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                cmsEmail.Show(gridControl1, e.Location);
        }

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // While RefreshEmails rebuilds the rows, each focus change is ignored. RefreshEmails
            // starts the preview once at its end.
            if (IsLoadingGridData || gridView1.GetFocusedRow() == null)
                return;
            m_PreviewCurrentRow = null;
            TriggerUpdatePreviewEmail();
        }

        /// <summary>The preview's delay is over: the focused message is shown (an IMAP one fetched from the server).</summary>
        private void timerLoadFolder_Tick(object sender, EventArgs e)
        {
            // The timer is one-shot: stopped first so it can't fire again during the load.
            timerLoadFolder.Stop();
            if (gridView1.GetFocusedRow() == null)
                return;
            LoadPreviewEmail();
            // FetchPreviewImapEmail enables the grid again whatever the outcome.
            if (!gridControl1.Enabled)
                FetchPreviewImapEmail();
        }

        /// <summary>The folder change that waited for the form to have the focus.</summary>
        private void timerSetFocus_Tick(object sender, EventArgs e)
        {
            timerSetFocus.Stop();
            // The stashed arguments are taken and cleared, so a tick with nothing new stashed does
            // nothing.
            var stashed = m_stashed_e;
            m_stashed_e = null;
            TreeListNode n = stashed?.Node;
            // The comparison is by reference: after the tree is repopulated, the same folder
            // counts as a new one.
            if (n == null || (EmailFolderTreeListNodeMetaData)n.Tag == m_lastFocusedNodeMetadata)
                return;
            // The tree state is backed up before m_lastFocusedNodeMetadata moves to the new
            // folder.
            BackupTreeListState();
            m_lastFocusedNodeMetadata = (EmailFolderTreeListNodeMetaData)n.Tag;
            RefreshEmails();
        }
        #endregion

        #region list and preview

        /// <summary>Lists the focused folder's messages: an IMAP folder's from the server, an offline folder's (or mailbox's) from _email.</summary>
        private void RefreshEmails()
        {
            DataTable t = ds.Tables[0];
            IsLoadingGridData = true;
            try
            {
                // The rows are cleared first, so a listing that throws leaves an empty list.
                t.Rows.Clear();
                m_PreviewCurrentRow = null;
                // Other node types, such as the root, leave the list empty.
                switch (Tree_SelectedNodeType)
                {
                    case eEmailTreeNodeType.IMAP_FOLDER:
                        long emailifolder_id, EmailAccID;
                        string FolderFullname;
                        Tree_GetIMAPFolderNodeInfo(treeList1.FocusedNode, out emailifolder_id, out FolderFullname, out EmailAccID);
                        WC.IMAPHelper.ListMessages(EmailAccID, FolderFullname, emailifolder_id, t);
                        break;
                    case eEmailTreeNodeType.OFFLINE_FOLDER:
                    case eEmailTreeNodeType.OFFLINE_MAILBOX:
                        // A mailbox node's ID is the staff id, so the mailbox lists every offline
                        // folder that staff member owns.
                        string where = Tree_SelectedNodeType == eEmailTreeNodeType.OFFLINE_FOLDER ? "emailfolder_id = @id" : "emailfolder_id IN (SELECT id FROM emailfolders WHERE staff_id = @id)";
                        // Values go in by position, in InitEmailGrid's column order. Offline rows
                        // carry internal_flag true, no imap_flags, emailifolder_id -1 and
                        // attachment 0.
                        foreach (DataRow r in dd.DataOp_RunLocalDataReader("SELECT * FROM _email WHERE " + where + " ORDER BY date_sent DESC", new SQLParam("@id", Tree_SelectedNodeID)).Rows)
                            t.Rows.Add(r["id"], true, "", -1, r["email_read"], 0, r["_type"], r["sender"], r["subject"], r["date_sent"]);
                        break;
                }
                gridControl1.RefreshDataSource();
                icvEmails.RefreshItems();
                ivgEmails.RefreshItems();
                UpdateTreeListExtData(treeList1, ArchiveMode);
            }
            finally
            {
                // Reset in finally, or a failed listing would block every later preview.
                IsLoadingGridData = false;
            }
            // The first row is the newest for offline lists, which are ordered by date_sent DESC.
            if (t.Rows.Count > 0)
            {
                gridView1.FocusedRowHandle = 0;
                TriggerUpdatePreviewEmail();
            }
        }

        private void SetupPreviewHeaderWithText(string Title, string Text)
        {
            lblPreviewTitle.Text = Title;
            lblPreviewText.Text = Text;
        }

        /// <summary>Downloads the focused IMAP message on a connection of its own and shows it; the grid is enabled again after.</summary>
        private void FetchPreviewImapEmail()
        {
            DataRow row = ((DataRowView)gridView1.GetFocusedRow()).Row;
            long emailifolder_id, EmailAccID;
            string FolderFullname;
            Tree_GetIMAPFolderNodeInfo(treeList1.FocusedNode, out emailifolder_id, out FolderFullname, out EmailAccID);
            previewTextAndHtml.IsFetching = true;
            try
            {
                if (m_PreviewImapMail == null)
                {
                    cEmailacc acc = cEmailacc.Load(EmailAccID);
                    var con = new PSMail.cIMAP();
                    // The default stands only when acc is null, because Login is then never
                    // called. Otherwise Login replaces it.
                    string ErrorMsg = "Email account " + EmailAccID + " does not exist.";
                    if (acc == null || !con.Login(acc, out ErrorMsg))
                    {
                        SetupPreviewHeaderWithText("Unable to fetch email", ErrorMsg);
                        // Returning here still runs the finally, so the grid is enabled again.
                        return;
                    }
                    m_PreviewImapMail = con.Imap;
                }
                // IMAP UIDs are only meaningful within one folder, so the folder is selected
                // before each download.
                m_PreviewImapMail.SelectFolder(FolderFullname);
                // true: the number is a UID, not a message sequence number.
                MailBee.Mime.MailMessage msg = m_PreviewImapMail.DownloadEntireMessage(Conversions.ToLong(row["id"]), true);
                var mm = new CO_Plugin.Email.MailMessage
                {
                    ID = Conversions.ToLong(row["id"]),
                    From = msg.From.DisplayName != "" ? msg.From.DisplayName + " <" + msg.From.Email + ">" : msg.From.Email,
                    To = string.Join("; ", msg.To.Select(a => a.Email)),
                    Subject = msg.Subject,
                    Date = msg.Date,
                    BodyText = msg.BodyPlainText,
                    BodyHtml = msg.BodyHtmlText
                };
                previewTextAndHtml.Activate(mm);
                previewTextAndHtml.RefreshWithNewReadingControl();
                ScrollPreviewToTop();
                SetupPreviewHeaderWithText(mm.Subject, mm.From);
                // Only a message that was shown is marked read.
                MarkFocusedAsRead(1);
            }
            catch (Exception ex)
            {
                SetupPreviewHeaderWithText("Unable to fetch email", ex.Message);
            }
            finally
            {
                // The connection is released and the grid enabled on every path, including a
                // failed login.
                ReleasePreviewImapMail();
                EnablePreviewGrid();
            }
        }

        /// <summary>Sets the focused message read (1) or unread (0), in _email or on the server.</summary>
        private void MarkFocusedAsRead(int Read)
        {
            DataRow row = (gridView1.GetFocusedRow() as DataRowView)?.Row;
            // Nothing is written when the status already matches, which saves a database write or
            // a server call.
            if (row == null || Conversions.ToInteger(row["Status"]) == Read)
                return;
            row["Status"] = Read;
            // internal_flag true marks a row from _email; otherwise the message is marked on the
            // server.
            if (Conversions.ToBoolean(row["internal_flag"].ToString()))
                dd.DataOp_RunActionQuery("UPDATE _email SET email_read = @read WHERE id = @id", new SQLParam("@read", Read), new SQLParam("@id", Conversions.ToLong(row["id"])));
            else
                WC.IMAPHelper.MarkRead(Conversions.ToLong(row["id"]), Read == 1);
        }

        /// <summary>
        /// Outlook's .msg files can't be read here: the file is attached as it is, under its own name.
        /// </summary>
        private string ConvertMSGToEML(string FileName)
        {
            return FileName;
        }

        /// <summary>Messages moved into a junk folder put their senders on the block list.</summary>
        private void ProcessOFFLINESpamEmail(bool IsJunk, List<long> ids, bool IsArchiveMode)
        {
            if (!IsJunk)
                return;
            foreach (long id in ids)
            {
                // Null when the message no longer exists; empty senders are skipped.
                string sender = dd.DataOp_RunLocalDataReader("SELECT sender FROM _email WHERE id = @id", new SQLParam("@id", id)).Rows.Cast<DataRow>().Select(r => r[0].ToString()).FirstOrDefault();
                if (!string.IsNullOrEmpty(sender))
                    ZenleVo.EmailBlackWhite.Add(ZenleVo.EmailBlackWhite.ListType.Black, sender);
            }
        }
        #endregion
    }
}
