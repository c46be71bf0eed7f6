/*
 * Email frame that pairs a folder tree (treeList1) with an email grid and a preview pane.
 * OnInitialize builds the grid, popups and folder tree, restores saved tree expansion and plugin
 * preferences, then calls the focused-node handler once by hand so the focused folder's emails
 * load. OnActivated and OnDeactivated attach and detach the tree and tooltip handlers and release
 * the preview IMAP client. Tree helpers read EmailFolderTreeListNodeMetaData from each node's Tag
 * and check the current user's folder permissions with SQL. Drag-and-drop handlers move grid rows
 * or dropped files into IMAP or offline folders, and LoadPreviewEmail shows the focused grid row
 * in the preview.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CO_Plugin;
using CO_Plugin.Email;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using MailBee.ImapMail;

namespace ClinicOffice
{
    public partial class ucEmailFrame : ucFrameBase
    {
        #region Tree constants

        /// <summary>
        /// Runs a query on every read, with no caching. Exactly one emailifolders row with
        /// shortcut_name 'INBOX' for the current user must exist. Zero rows, or more than one,
        /// throw instead of returning a default.
        /// </summary>
        public long MyInboxFolderID
        {
            get
            {
                string sql = "select id from emailifolders where shortcut_name = 'INBOX' and owner_staff_id = @owner_staff_id";
                DataTable tbl = Global.MyPlugin.DataOp_RunLocalDataReader(sql, new SQLParam("@owner_staff_id", Global.CurUserID));
                if (tbl.Rows.Count == 1)
                    return Conversions.StrToLong(tbl.Rows[0][0].ToString());

                throw new Exception("Unable to determine inbox");
            }
        }
        /// <summary>
        /// Same single-row lookup as the inbox, keyed on 'Deleted Items'. It throws unless exactly
        /// one row matches.
        /// </summary>
        public long MyDeletedFolderID
        {
            get
            {
                string sql = "select id from emailifolders where shortcut_name = 'Deleted Items' and owner_staff_id = @owner_staff_id";
                DataTable tbl = Global.MyPlugin.DataOp_RunLocalDataReader(sql, new SQLParam("@owner_staff_id", Global.CurUserID));
                if (tbl.Rows.Count == 1)
                    return Conversions.StrToLong(tbl.Rows[0][0].ToString());

                throw new Exception("Unable to determine deleted items folder");
            }
        }
        /// <summary>
        /// Same single-row lookup, keyed on 'Drafts'.
        /// </summary>
        public long MyDraftsFolderID
        {
            get
            {
                string sql = "select id from emailifolders where shortcut_name = 'Drafts' and owner_staff_id = @owner_staff_id";
                DataTable tbl = Global.MyPlugin.DataOp_RunLocalDataReader(sql, new SQLParam("@owner_staff_id", Global.CurUserID));
                if (tbl.Rows.Count == 1)
                    return Conversions.StrToLong(tbl.Rows[0][0].ToString());

                throw new Exception("Unable to determine drafts folder");
            }
        }
        /// <summary>
        /// Same single-row lookup, keyed on 'Outbox'.
        /// </summary>
        public long MyOutboxFolderID
        {
            get
            {
                string sql = "select id from emailifolders where shortcut_name = 'Outbox' and owner_staff_id = @owner_staff_id";
                DataTable tbl = Global.MyPlugin.DataOp_RunLocalDataReader(sql, new SQLParam("@owner_staff_id", Global.CurUserID));
                if (tbl.Rows.Count == 1)
                    return Conversions.StrToLong(tbl.Rows[0][0].ToString());

                throw new Exception("Unable to determine outbox folder");
            }
        }
        /// <summary>
        /// Same single-row lookup, keyed on 'Junk'.
        /// </summary>
        public long MyJunkFolderID
        {
            get
            {
                string sql = "select id from emailifolders where shortcut_name = 'Junk' and owner_staff_id = @owner_staff_id";
                DataTable tbl = Global.MyPlugin.DataOp_RunLocalDataReader(sql, new SQLParam("@owner_staff_id", Global.CurUserID));
                if (tbl.Rows.Count == 1)
                    return Conversions.StrToLong(tbl.Rows[0][0].ToString());

                throw new Exception("Unable to determine junk folder");
            }
        }
        /// <summary>
        /// Builds the temporary email directory from the application mode. In STANDALONE mode an
        /// "email" subfolder of STR_PATH_TEMP is created if needed and returned. In ADVANCED mode
        /// the user documents temp folder is ensured and combined with STR_PATH_TEMP_EMAIL_suffix.
        /// Any other mode returns an empty string, so callers must handle "".
        /// </summary>
        public static string STR_PATH_TEMP_EMAIL
        {
            get
            {
                switch (Global.AppMode)
                    {
                        case enumAppMode.STANDALONE:
                            string dir = Path.Combine(Global.STR_PATH_TEMP, @"email");

                            // create dir if it doesn't exist
                            if (!Directory.Exists(dir))
                                Directory.CreateDirectory(dir);

                            return dir;

                        case enumAppMode.ADVANCED:
                            // Only the parent user documents folder is created here. The suffixed
                            // path returned below is not created by this getter.
                            if (!Directory.Exists(Global.STR_PATH_TEMP_USERDOCUMENTS))
                                Directory.CreateDirectory(Global.STR_PATH_TEMP_USERDOCUMENTS);

                            return Path.Combine(Global.STR_PATH_TEMP_USERDOCUMENTS, STR_PATH_TEMP_EMAIL_suffix);
                    }
                    return "";
                }
            }
        #endregion

        #region class init / deinit

        // string parsing constants
        private static string[] STR_SYSTEM_MAILBOXES = { "INBOX", "Junk", "Drafts", "Deleted Items", "Sent Items", "Outbox" };

        // drag types used by the folder tree
        private enum eTreeListDragType
        {
            OWNCONTROL,
            TREELIST_TO_TREELIST,
            TREELIST_TO_OUTSIDE,
            OUTSIDE_TO_TREELIST
        }

        // Constructor
        public ucEmailFrame()
        {
            // Only designer-created controls exist after construction. Data, events and
            // preferences are set up later in OnInitialize.
            InitializeComponent();
        }

        // refreshing timer
        static System.Windows.Forms.Timer m_timerTasks = null;

        // init
        public override void OnInitialize()
        {
            // Started without awaiting, so the rest of initialization runs while the WebView2
            // runtime loads in the background.
            InitWebView2Async();

            // The title of the grid's custom menu reads "View" while the icon view is active.
            // Otherwise it shows the grid view's ShowViewCaption boolean as text, padded with two
            // leading spaces.
            if (uvGrids.ActiveViewIndex == (int)eGridView.Icons)
            {
                cmsCustomGridAndFilter.TitleItemLinks[0].Caption = "  View ";
            }
            else
            {
                cmsCustomGridAndFilter.TitleItemLinks[0].Caption = "  " + gridView1.OptionsView.ShowViewCaption.ToString();
            }

            // The handler is detached so that setting SelectedIndex from the saved preference
            // further down does not fire it. It is re-attached straight after that assignment.
            cbPreviewPane.SelectedIndexChanged -= cbPreviewPane_SelectedIndexChanged;

            treeList1.StateImageList = Global.imageListSmall2;

            // support opening in own window
            bool IsMyEmailTab = this.RegisteredTabPageName == "tabpageMyEmail";
            lbPopup.Visible = !IsMyEmailTab;

            if (IsMyEmailTab)
            {
                lbRemoveFromMyEmail.ForeColor = System.Drawing.SystemColors.HotTrack;
                lbRemoveFromMyEmail.Text = "Remove from My Email";
            }
            else
            {
                lbRemoveFromMyEmail.Text = "Don't Remove";
            }
            // The My Email tab gets the NOCLICKHIGHLIGHT tag on this label, and other tabs clear
            // it. The tag is read elsewhere.
            lbRemoveFromMyEmail.Tag = IsMyEmailTab ? "NOCLICKHIGHLIGHT" : null;

            if (IsMyEmailTab)
            {
                cbShowInOwnWindow.Checked = false;
            }
            else
            {
                // The own-window preference is read only when the plugin feature level is above
                // ELEVATECLINICOFFICE. It is stored as integer text with default "0", and any
                // other feature level forces it off.
                if (Global.MyPlugin.Feature > CO_Plugin.clsPlugin.enum_feature.ELEVATECLINICOFFICE)
                    cbShowInOwnWindow.Checked = Conversions.ToBoolean(Conversions.ToInteger(Global.MyPlugin.GetSNProp("Email_ShowInOwnWindow", 0.ToString())));
                else
                    cbShowInOwnWindow.Checked = false;

                lbRemoveFromMyEmail.Visible = false;
                cbShowInOwnWindow.Visible = false;
                lbPopup.Visible = false;
            }

            // set to icons to show that we are busy loading
            uvGrids.ActiveViewIndex = (int)eGridView.Icons;
            
            // A fresh BindingContext gives this view its own currency manager over ds. Sharing it
            // with ivgEmails keeps both views on the same position.
            icvEmails.BindingContext = new BindingContext();
            icvEmails.DataSource = ds;
            ivgEmails.BindingContext = icvEmails.BindingContext;

            gridControl1.Font = Global.lblFont.Font;            // this gets the grid to look like my preferred style when it is launched
            // The font is applied before InitEmailGrid builds the grid, so the grid starts with
            // the label font.
            InitEmailGrid();

            // init the extdata popup
            popupExtendedGridInfo = new PopupExtendedGridInfo(this);
            popupExtendedGridInfo.ShowPopupShadow = false;

            InitEmailPopup();
            InitSearchPopup();

            InitCheckAccountsPopup();
            // These IMAPHelper subscriptions are removed in OnDestroy. Each frame that initializes
            // must also be destroyed, or the helper keeps calling into it.
            WC.IMAPHelper.OnError += IMAPHelper_OnError;
            WC.IMAPHelper.OnProgress += new ClinicOffice.clsIMAP.IMAPHelper.OnProgressEventHandler(IMAPHelper_OnProgress);

            // The tree is filled between BeginUpdate and EndUpdate so it repaints once, not once
            // per node. All offline folders are included only for users who are admin, accounting
            // manager or higher.
            InitEmailFolderTreeList(treeList1);

            treeList1.BeginUpdate();
            PopulateEmailFolderTreeList(treeList1, OfflineFoldersOnly: false, AllOfflineFolders: WC.EmailCommon.IsAdminAccountingManagerOrHigher());
            treeList1.EndUpdate();

            // restore the saved expanded state of the folder tree
            LoadTreeListStateFromDB();

            // This flag is cleared only after the saved expansion state has been loaded. Until
            // then BackupTreeListState, SaveTreeListStateToDB and the focused-node handler return
            // early. The focused-node handler is then called by hand with a null old node, so the
            // grid loads the focused folder without waiting for a user focus change.
            PreventSaveGridStateWhileInitializing = false;

            // set the tree after all the painting is done
            if (treeList1.FocusedNode != null)
                treeList1_FocusedNodeChanged(treeList1, new DevExpress.XtraTreeList.FocusedNodeChangedEventArgs(null, treeList1.FocusedNode));

            RefreshTooltips();

            // Focus is put on the first icon before the saved grid view replaces the temporary
            // icon view.
            icvEmails.FocusedIndex = 0;

            // we need to do this since changing index crashes the app at this point in the code
            uvGrids.ActiveViewIndex = cbVisibleGrid.SelectedIndex;

            // The status-colour preference defaults to on ("1"). When on, only the text colour of
            // focused and selected rows is reset to the system window text colour.
            if (Conversions.ToBoolean(Conversions.ToInteger(Global.MyPlugin.GetSNProp("Email_ShowStatusColor", 1.ToString()))))
            {
                // Reset only the colors
                gridView1.Appearance.FocusedRow.ForeColor = SystemColors.WindowText;
                gridView1.Appearance.SelectedRow.ForeColor = SystemColors.WindowText;
            }

            // The preview position defaults to RIGHT. It is assigned while the change handler is
            // detached, and the handler is attached right after.
            cbPreviewPane.SelectedIndex = Conversions.ToInteger(Global.MyPlugin.GetSNProp("Email_PreviewPosition", ((int)EmailPreviewPaneMode.RIGHT).ToString()));
            cbPreviewPane.SelectedIndexChanged += cbPreviewPane_SelectedIndexChanged;

            // set proportions
            actualSize.Height = Conversions.ToInteger(Global.MyPlugin.GetSNProp("Email_PreviewHeight", actualSize.Height.ToString()));
            // Height and width preferences default to the current actualSize values, so a missing
            // preference leaves that dimension unchanged before UpdatePreviewPaneMetrics
            // recomputes the layout.
            actualSize.Width = Conversions.ToInteger(Global.MyPlugin.GetSNProp("Email_PreviewWidth", actualSize.Width.ToString()));

            // calc the size
            UpdatePreviewPaneMetrics();

            // m_timerTasks is static and shared by every ucEmailFrame. It is created only by the
            // first frame to initialize, and LoadPreviewEmail passes it to RowToCommunication.
            if (m_timerTasks == null)
                m_timerTasks = new System.Windows.Forms.Timer();

            // setup archive mode
            ArchiveMode = Conversions.ToBoolean(Conversions.ToInteger(Global.MyPlugin.GetSNProp("Email_ArchiveMode", "0")));
            // Archive mode defaults to off ("0"). The tree's extra folder data is then applied for
            // that mode.
            UpdateTreeListExtData(treeList1, ArchiveMode);
        }

        /// <summary>
        /// Removing a handler before adding it leaves exactly one subscription for cbPreviewPane
        /// and the tooltip controller, however many times the frame is activated.
        /// </summary>
        public override void OnActivated()
        {
            // re-attach events in case we are re-opening in my email tab and we need to resubscribe to events.
            cbPreviewPane.SelectedIndexChanged -= cbPreviewPane_SelectedIndexChanged;
            cbPreviewPane.SelectedIndexChanged += cbPreviewPane_SelectedIndexChanged;

            // Added without a prior removal. OnDeactivated removes it, so activation and
            // deactivation must alternate to avoid duplicate FocusedNodeChanged calls.
            treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(treeList1_FocusedNodeChanged);

            toolTipController1.GetActiveObjectInfo -= toolTipController1_GetActiveObjectInfo;
            toolTipController1.GetActiveObjectInfo += toolTipController1_GetActiveObjectInfo;

            // Set the IMAP Saving state:
            WC.EmailCommon.SetIMAPSavingKeyState();

            base.OnActivated();
        }

        /// <summary>
        /// Detaches the handlers that OnActivated added. It also stops the shared static task
        /// timer, which stops it for every email frame.
        /// </summary>
        public override void OnDeactivated()
        {
            treeList1.FocusedNodeChanged -= new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(treeList1_FocusedNodeChanged);

            toolTipController1.GetActiveObjectInfo -= toolTipController1_GetActiveObjectInfo;

            m_timerTasks.Stop();

            // The preview IMAP client is disconnected and disposed. Errors are ignored and the
            // field is always nulled. ReleasePreviewImapMail, by contrast, clears the client and
            // notifies the preview control instead of disconnecting.
            if (m_PreviewImapMail != null)
            {
                try
                {
                    m_PreviewImapMail.Disconnect();
                    m_PreviewImapMail.Dispose();
                }
                catch (Exception) { }
                finally
                {
                    m_PreviewImapMail = null;
                }
            }

            // Reset the IMAP Saving state:
            WC.EmailCommon.SetIMAPSavingKeyState();

            base.OnDeactivated();
        }

        /// <summary>
        /// The base teardown runs first, then WebView2 shutdown starts, then the IMAPHelper events
        /// added in OnInitialize are removed.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();

            ShutdownWebView2Async();

            WC.IMAPHelper.OnError -= IMAPHelper_OnError;
            // A new delegate instance removes the earlier subscription, because delegates compare
            // equal by target and method.
            WC.IMAPHelper.OnProgress -= new ClinicOffice.clsIMAP.IMAPHelper.OnProgressEventHandler(IMAPHelper_OnProgress);
        }

        #region Tree Methods and Utilities

        /// <summary>
        /// Returns the focused node's Tag ID for IMAP folders, offline folders and offline
        /// mailboxes, and -1 when nothing is focused. For UNREAD_ITEMS a toast appears in ADVANCED
        /// mode, or when the first child is also an unread node, and -1 is returned in every
        /// UNREAD_ITEMS branch. Every node's Tag must be an EmailFolderTreeListNodeMetaData, or the
        /// cast throws.
        /// </summary>
        public long Tree_SelectedNodeID
        {
            get
            {
                if (treeList1.FocusedNode == null)
                    return -1;

                switch ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)treeList1.FocusedNode.Tag).NodeType)
                {
                    case eEmailTreeNodeType.IMAP_FOLDER:
                    case eEmailTreeNodeType.OFFLINE_FOLDER:
                    case eEmailTreeNodeType.OFFLINE_MAILBOX:
                        return Conversions.ToLong(((EmailFolderTreeListNodeMetaData)(treeList1.FocusedNode.Tag)).ID);
                    case eEmailTreeNodeType.UNREAD_ITEMS:
                        // in the advanced case, we're querying for unread count.  For simplicity sake, don't allow this mode.
                        if (Global.AppMode == enumAppMode.ADVANCED)
                        {
                            ToastNotification.Show(FindForm(), "Unable to search in selected folder.", Global.imgInformationIcon.Image, 4000);
                            return -1;
                        }
                        // same here, but it's in addition to the purple unread count that has children.
                        if (treeList1.FocusedNode.FirstNode != null)
                        {
                            if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)treeList1.FocusedNode.FirstNode.Tag).NodeType == eEmailTreeNodeType.UNREAD_ITEMS)
                            {
                                ToastNotification.Show(FindForm(), "Unable to search in selected folder.", Global.imgInformationIcon.Image, 4000);
                                return -1;
                            }
                        }
                        return -1;
                    default:
                        return -1;
                }
            }
        }

        /// <summary>
        /// Returns UNKNOWN when no node is focused. Otherwise it returns the node type stored in
        /// the Tag.
        /// </summary>
        public eEmailTreeNodeType Tree_SelectedNodeType
        {
            get
            {
                if (treeList1.FocusedNode == null)
                    return eEmailTreeNodeType.UNKNOWN;

                return (eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)treeList1.FocusedNode.Tag).NodeType;
            }
        }

        /// <summary>
        /// Returns "Inbox" when nothing is focused. IMAP and offline folders prefer a non-empty
        /// shortcut_name from emailifolders or emailfolders, which needs exactly one row. Otherwise
        /// the node's displayed name is used. For example, an IMAP node whose row has shortcut_name
        /// 'INBOX' returns "INBOX" whatever its display text.
        /// </summary>
        private string Tree_SelectedFolderName
        {
            get
            {
                if (treeList1.FocusedNode == null)
                    return "Inbox";

                switch ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)(treeList1.FocusedNode).Tag).NodeType)
                {
                    case eEmailTreeNodeType.IMAP_FOLDER:
                        {
                            DataTable tbl = Global.MyPlugin.DataOp_RunLocalDataReader(@"SELECT shortcut_name FROM emailifolders WHERE id=@id", new SQLParam("@id", Conversions.ToLong(((EmailFolderTreeListNodeMetaData)(treeList1.FocusedNode.Tag)).ID)));
                            if (tbl.Rows.Count == 1 && !string.IsNullOrEmpty(tbl.Rows[0][0].ToString()))
                                return tbl.Rows[0][0].ToString();
                        }

                        return treeList1.FocusedNode.GetValue(colName).ToString();

                    case eEmailTreeNodeType.OFFLINE_FOLDER:
                        {
                            DataTable tbl = Global.MyPlugin.DataOp_RunLocalDataReader(@"SELECT shortcut_name FROM emailfolders WHERE id=@id", new SQLParam("@id", Conversions.ToLong(((EmailFolderTreeListNodeMetaData)(treeList1.FocusedNode.Tag)).ID)));
                            if (tbl.Rows.Count == 1 && !string.IsNullOrEmpty(tbl.Rows[0][0].ToString()))
                                return tbl.Rows[0][0].ToString();
                        } return treeList1.FocusedNode.GetValue(colName).ToString();

                    case eEmailTreeNodeType.UNREAD_ITEMS:
                        // An unread-items node reports its parent's display name, so such a node
                        // must always have a parent.
                        return treeList1.FocusedNode.ParentNode.GetValue(colName).ToString();
                    case eEmailTreeNodeType.OFFLINE_MAILBOX:
                    default:
                        return treeList1.FocusedNode.GetValue(colName).ToString();
                }
            }
        }

        /// <summary>
        /// Only IMAP_FOLDER nodes carry MailBee flags. No focus, or any other node type, yields
        /// FolderFlags.None.
        /// </summary>
        private MailBee.ImapMail.FolderFlags Tree_SelectedIMAPFolderFlags
        {
            get
            {
                if (treeList1.FocusedNode == null)
                    return MailBee.ImapMail.FolderFlags.None;

                if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)(treeList1.FocusedNode.Tag)).NodeType == eEmailTreeNodeType.IMAP_FOLDER)
                    return (MailBee.ImapMail.FolderFlags)((EmailFolderTreeListNodeMetaData)(treeList1.FocusedNode.Tag)).IMAP_Folder_Flags;

                return MailBee.ImapMail.FolderFlags.None;
            }
        }

        // use in conjunction with a searchStr to determine if the searchstr also needs to get a WHERE id = selectedid
        public List<long> Tree_GetSelectedFolderAndSubFolders()
        {
            // gather a list of all valid folders
            List<long> folderids = new List<long>() { -1 };

            // if nothing is selected, then return
            if (treeList1.FocusedNode == null)
                return folderids;

            // always add this folder
            folderids.Add(WC.EmailFolderTreeListManager.GetFolderID(treeList1.FocusedNode));

            // iterate the subnodes
            CollectFolderIDs(treeList1.FocusedNode, folderids);

            // The list always starts with -1, so with nothing focused it is {-1}. Otherwise the
            // focused folder and its descendants follow in depth-first order. For example, focused
            // node 10 with children 11 (which has child 12) and 13 gives {-1, 10, 11, 12, 13}.
            return folderids;
        }

        /// <summary>
        /// Recursive pre-order walk that appends each child's folder ID and then the child's
        /// subtree. Duplicate IDs are not removed.
        /// </summary>
        private void CollectFolderIDs(TreeListNode parent_node, List<long> ids)
        {
            foreach (TreeListNode child in parent_node.Nodes)
            {
                ids.Add(WC.EmailFolderTreeListManager.GetFolderID(child));
                CollectFolderIDs(child, ids);
            }
        }

        // Finds whether the currently active treelist node is an IMAP folder below a mailbox.
        // If it is then it returns the staff ID of that mailbox node
        // Else returns null
        private long? Tree_SelectedFolderStaffID
        {
            get
            {
                if (treeList1.FocusedNode == null)
                    return null;

                if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)treeList1.FocusedNode.Tag).NodeType != eEmailTreeNodeType.IMAP_FOLDER)
                    return null;

                // find the parent OFFLINE_MAILBOX node to get the staff id
                TreeListNode parent_node = treeList1.FocusedNode;
                // Walks up one ancestor at a time. It returns the colStaffId of the first
                // OFFLINE_MAILBOX ancestor, or null once the root is passed without finding one.
                while (true)
                {
                    if (parent_node.ParentNode == null)
                        return null;
                    // Find the offline node
                    if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)(parent_node.ParentNode).Tag).NodeType == eEmailTreeNodeType.OFFLINE_MAILBOX)
                        return Conversions.ToLong(parent_node.ParentNode.GetValue(colStaffId));

                    parent_node = parent_node.ParentNode;
                }
            }
        }

        // finds the offline node in the tree 
        private TreeListNode Tree_FindNode(eEmailTreeNodeType aNodeType, long aID)
        {
            // Searches only the second level, the children of each top-level node. A node deeper
            // in the tree is not found, and null is returned.
            foreach (TreeListNode top in treeList1.Nodes)
                foreach (TreeListNode child in top.Nodes)
                    if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)child.Tag).NodeType == aNodeType)
                        if (Conversions.ToLong(((EmailFolderTreeListNodeMetaData)child.Tag).ID) == aID)
                            return child;

            return null;
        }

        /// <summary>
        /// Looks for a second-level OFFLINE_MAILBOX whose ID equals StaffID, then for a direct
        /// OFFLINE_FOLDER child whose Name equals FolderName. A null StaffID never matches, because
        /// a lifted comparison with null is false.
        /// </summary>
        private TreeListNode Tree_FindOfflineFolderNodeForStaff(long? StaffID, string FolderName)
        {
            bool found_staff_root = false;
            foreach (TreeListNode top in treeList1.Nodes)
                foreach (TreeListNode child in top.Nodes)
                    if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)(child.Tag)).NodeType == eEmailTreeNodeType.OFFLINE_MAILBOX)
                    {
                        if (Conversions.ToLong(((EmailFolderTreeListNodeMetaData)(child.Tag)).ID) == StaffID)
                        {
                            // A matching mailbox without a matching folder makes the method fall
                            // back to returning the mailbox node itself through Tree_FindNode
                            // after the scan.
                            found_staff_root = true;

                            foreach (TreeListNode subchild in child.Nodes)
                            {
                                if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)(subchild.Tag)).NodeType == eEmailTreeNodeType.OFFLINE_FOLDER)
                                    if (((EmailFolderTreeListNodeMetaData)(subchild.Tag)).Name == FolderName)
                                        return subchild;
                            }
                        }
                    }

            // return the mailbox node, invaid by making it the same as my own
            if (found_staff_root)
                return Tree_FindNode(eEmailTreeNodeType.OFFLINE_MAILBOX, Conversions.ToLong(StaffID));
            else
                return null;
        }

        // returned worst case scenario is the folder root.
        private TreeListNode Tree_FindIMAPFolderFromAccountAndFullname(long emailacc_id, string FolderFullname)
        {
            // A null or empty folder name returns null before any search.
            if (string.IsNullOrEmpty(FolderFullname))
                return null;

            // searches for a folder node if it exists
            bool found_staff_root = false;
            // Only the mailbox of the current email account's owner is searched, and only its
            // direct IMAP_FOLDER children. A folder matches on both account ID and full Name. The
            // first matching mailbox is returned inside the loop when no folder matches.
            foreach (TreeListNode top in treeList1.Nodes)
                foreach (TreeListNode child in top.Nodes)
                    if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)child.Tag).NodeType == eEmailTreeNodeType.OFFLINE_MAILBOX)
                        if (Conversions.ToLong(((EmailFolderTreeListNodeMetaData)child.Tag).ID) == Global.CurrentEmailAcct.Owner_Staff_ID)
                        {
                            found_staff_root = true;

                            foreach (TreeListNode subchild in child.Nodes)
                            {
                                if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)subchild.Tag).NodeType == eEmailTreeNodeType.IMAP_FOLDER)
                                    if (Conversions.ToLong(((EmailFolderTreeListNodeMetaData)subchild.Tag).EmailAccID) == Conversions.ToLong(emailacc_id))
                                        if (((EmailFolderTreeListNodeMetaData)subchild.Tag).Name == FolderFullname)
                                            return subchild;
                            }
                            // return the mailbox node, invaid by making it the same as my own
                            return child;
                        }

            // return the mailbox node, invaid by making it the same as my own
            if (found_staff_root)
                return Tree_FindNode(eEmailTreeNodeType.OFFLINE_MAILBOX, Conversions.ToLong(Global.CurrentEmailAcct.Owner_Staff_ID));

            // finally, return null if we can't find anything (normally if folderName doesn't exist)
            return null;
        }

        // finds a folder depending on the flag value
        private TreeListNode Tree_FindIMAPFolderFromAccountAndMailbeeFlag(long emailacc_id, FolderFlags Flag)
        {
            // searches for a folder node if it exists
            bool found_staff_root = false;
            // Same search as the full-name lookup, but matching IMAP_Folder_Flags by exact
            // equality with the flag value, not a bit test. A folder whose stored flags combine
            // several values matches only that exact combination.
            foreach (TreeListNode top in treeList1.Nodes)
                foreach (TreeListNode child in top.Nodes)
                    if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)child.Tag).NodeType == eEmailTreeNodeType.OFFLINE_MAILBOX)
                        if (Conversions.ToLong(((EmailFolderTreeListNodeMetaData)child.Tag).ID) == Global.CurrentEmailAcct.Owner_Staff_ID)
                        {
                            found_staff_root = true;

                            foreach (TreeListNode subchild in child.Nodes)
                            {
                                if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)subchild.Tag).NodeType == eEmailTreeNodeType.IMAP_FOLDER)
                                    if (Conversions.ToLong(((EmailFolderTreeListNodeMetaData)subchild.Tag).EmailAccID) == Conversions.ToLong(emailacc_id))
                                        if (((EmailFolderTreeListNodeMetaData)subchild.Tag).IMAP_Folder_Flags == (int)Flag)
                                            return subchild;
                            }
                            // return the mailbox node, invaid by making it the same as my own
                            return child;
                        }

            // return the mailbox node, invaid by making it the same as my own
            if (found_staff_root)
                return Tree_FindNode(eEmailTreeNodeType.OFFLINE_MAILBOX, Conversions.ToLong(Global.CurrentEmailAcct.Owner_Staff_ID));

            // finally, return null if we can't find anything (normally if folderName doesn't exist)
            return null;
        }

        // returns the mailbee folder flags from the given NodeID
        private MailBee.ImapMail.FolderFlags Tree_GetIMAPFolderFlags(long emailifolder_id)
        {
            // Scans the IMAP folders directly under every second-level offline mailbox for the
            // given emailifolders ID. It returns FolderFlags.None when no node matches.
            foreach (TreeListNode n in treeList1.Nodes)
                foreach (TreeListNode myEmailAccNode in n.Nodes)
                    if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)myEmailAccNode.Tag).NodeType == eEmailTreeNodeType.OFFLINE_MAILBOX)
                        foreach (TreeListNode mailboxChild in myEmailAccNode.Nodes)
                            if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)mailboxChild.Tag).NodeType == eEmailTreeNodeType.IMAP_FOLDER)
                            {
                                if (Conversions.ToLong(((EmailFolderTreeListNodeMetaData)mailboxChild.Tag).ID) == emailifolder_id)
                                    return (MailBee.ImapMail.FolderFlags)(((EmailFolderTreeListNodeMetaData)mailboxChild.Tag).IMAP_Folder_Flags);
                            }

            return MailBee.ImapMail.FolderFlags.None;
        }

        // returns the EmailAccID if this node is an IMAP_FOLDER
        private long Tree_GetIMAPFolderEmailAccID(TreeListNode node)
        {
            // Returns 0 for a null node or any node that is not an IMAP folder.
            if (node == null)
                return 0;

            if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)(node).Tag).NodeType != eEmailTreeNodeType.IMAP_FOLDER)
                return 0;

            return Conversions.ToLong(((EmailFolderTreeListNodeMetaData)node.Tag).EmailAccID);
        }

        /// <summary>
        /// The out values default to -1, null and -1, which callers receive for a null or non-IMAP
        /// node.
        /// </summary>
        private void Tree_GetIMAPFolderNodeInfo(TreeListNode node, out long emailifolder_id, out string FolderFullname, out long EmailAccID)
        {
            emailifolder_id = -1;
            FolderFullname = null;
            EmailAccID = -1;

            if (node == null)
                return;

            if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)(node).Tag).NodeType != eEmailTreeNodeType.IMAP_FOLDER)
                return;

            emailifolder_id = Conversions.ToLong(((EmailFolderTreeListNodeMetaData)(node).Tag).ID);
            FolderFullname = ((EmailFolderTreeListNodeMetaData)(node).Tag).Name;
            EmailAccID = Conversions.ToLong(((EmailFolderTreeListNodeMetaData)(node).Tag).EmailAccID);
        }

        /// <summary>
        /// True only for IMAP and offline folders. Mailbox and unread-items nodes are not email
        /// folders.
        /// </summary>
        private bool Tree_IsEmailFolder(TreeListNode node)
        {
            if (node == null)
                return false;

            return ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)node.Tag).NodeType == eEmailTreeNodeType.IMAP_FOLDER) || ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)node.Tag).NodeType == eEmailTreeNodeType.OFFLINE_FOLDER);
        }

        /// <summary>
        /// A folder is accessible when the matching access table has a row for the current user
        /// with permission 1 or higher. The scalar must equal 1. Node types other than IMAP and
        /// offline folders are never accessible.
        /// </summary>
        private bool Tree_IsAccessibleFolderNode(TreeListNode node)
        {
            if (node == null)
                return false;

            EmailFolderTreeListNodeMetaData node_data = (EmailFolderTreeListNodeMetaData)node.Tag;

            switch ((eEmailTreeNodeType)node_data.NodeType)
            {
                case eEmailTreeNodeType.IMAP_FOLDER:
                    {
                        long exists = Global.AdoDbUtils_ExecuteScalar(@"
                            SELECT 1
                            FROM emailifolders f JOIN emailifolderaccess fa ON f.id = fa.emailifolder_id
                            WHERE f.id = @id AND fa.staff_id = @staff_id AND permission >= 1
                        ", new SQLParam("@id", node_data.ID), new SQLParam("@staff_id", Global.CurUserID));
                        return exists == 1;
                    }

                case eEmailTreeNodeType.OFFLINE_FOLDER:
                    {
                        long exists = Global.AdoDbUtils_ExecuteScalar(@"
                            SELECT 1
                            FROM emailfolders f JOIN emailfolderaccess fa ON f.id = fa.emailfolder_id
                            WHERE f.id = @id AND fa.staff_id = @staff_id AND permission >= 1
                        ", new SQLParam("@id", node_data.ID), new SQLParam("@staff_id", Global.CurUserID));
                        return exists == 1;
                    }

                default:
                    return false;
            }
        }

        /// <summary>
        /// Needs permission 1 or higher to exist, and then permission 2 or higher, for the current
        /// user. For example, permission 1 passes the first query but not the second and returns
        /// false, while permission 2 returns true.
        /// </summary>
        private bool Tree_IsEditableFolderNode(TreeListNode node)
        {
            if (node == null)
                return false;

            EmailFolderTreeListNodeMetaData node_data = (EmailFolderTreeListNodeMetaData)node.Tag;

            switch ((eEmailTreeNodeType)node_data.NodeType)
            {
                case eEmailTreeNodeType.IMAP_FOLDER:
                    {
                        long exists = Global.AdoDbUtils_ExecuteScalar(@"
                            SELECT 1
                            FROM emailifolders f JOIN emailifolderaccess fa ON f.id = fa.emailifolder_id
                            WHERE f.id = @id AND fa.staff_id = @staff_id AND permission >= 1
                        ", new SQLParam("@id", node_data.ID), new SQLParam("@staff_id", Global.CurUserID));
                        if (exists != 1)
                            return false;

                        long editable = Global.AdoDbUtils_ExecuteScalar(@"
                            SELECT 1
                            FROM emailifolders f JOIN emailifolderaccess fa ON f.id = fa.emailifolder_id
                            WHERE f.id = @id AND fa.staff_id = @staff_id AND permission >= 2
                        ", new SQLParam("@id", node_data.ID), new SQLParam("@staff_id", Global.CurUserID));
                        return editable == 1;
                    }

                case eEmailTreeNodeType.OFFLINE_FOLDER:
                    {
                        long exists = Global.AdoDbUtils_ExecuteScalar(@"
                            SELECT 1
                            FROM emailfolders f JOIN emailfolderaccess fa ON f.id = fa.emailfolder_id
                            WHERE f.id = @id AND fa.staff_id = @staff_id AND permission >= 1
                        ", new SQLParam("@id", node_data.ID), new SQLParam("@staff_id", Global.CurUserID));
                        if (exists != 1)
                            return false;

                        long editable = Global.AdoDbUtils_ExecuteScalar(@"
                            SELECT 1
                            FROM emailfolders f JOIN emailfolderaccess fa ON f.id = fa.emailfolder_id
                            WHERE f.id = @id AND fa.staff_id = @staff_id AND permission >= 2
                        ", new SQLParam("@id", node_data.ID), new SQLParam("@staff_id", Global.CurUserID));
                        return editable == 1;
                    }

                default:
                    return false;
            }
        }

        // True only if the folder is an offline folder and the user is not the hot desk user.  Regular staff also can not create subfolders
        // The admin can always create sub folders
        private bool Tree_CanCreateSubFolderOnNode(TreeListNode node)
        {
            if (node == null)
                return false;

            EmailFolderTreeListNodeMetaData node_data = (EmailFolderTreeListNodeMetaData)node.Tag;

            switch ((eEmailTreeNodeType)node_data.NodeType)
            {
                // For IMAP folders, creating a subfolder needs only the same read access as
                // Tree_IsAccessibleFolderNode.
                case eEmailTreeNodeType.IMAP_FOLDER:
                    {
                        long exists = Global.AdoDbUtils_ExecuteScalar(@"
                            SELECT 1
                            FROM emailifolders f JOIN emailifolderaccess fa ON f.id = fa.emailifolder_id
                            WHERE f.id = @id AND fa.staff_id = @staff_id AND permission >= 1
                        ", new SQLParam("@id", node_data.ID), new SQLParam("@staff_id", Global.CurUserID));
                        return exists == 1;
                    }

                case eEmailTreeNodeType.OFFLINE_FOLDER:
                    {
                        // For offline folders, the current user needs permission 1 or 3 and above,
                        // and the folder owner's hotdesk username must differ from the current
                        // user's. Alternatively an access rights level of 4 or more is enough.
                        // Permission 2 alone returns false. The inner join still requires the
                        // folder to have at least one access row.
                        long exists = Global.AdoDbUtils_ExecuteScalar(@"
                            SELECT 1
                            FROM emailfolders f JOIN emailfolderaccess fa ON f.id = fa.emailfolder_id
                            JOIN staff s ON f.staff_id = s.id
                            WHERE f.id = @id
                            AND (
                            (fa.staff_id = @staff_id AND (fa.permission >= 3 OR fa.permission = 1) AND s.hotdesk_username <> @username) -- this staff can create subfolders only if it is not the hotdesk username staff
                            OR (@access_rights >= 4)      -- admins can always create subfolders
                            )"
                            , new SQLParam("@id", node_data.ID), new SQLParam("@staff_id", Global.CurUserID), new SQLParam("@access_rights", Global.CurAccessRightsLevel), new SQLParam("@username", Global.CurUserHotdeskUserName)
                            );
                        return exists == 1;
                    }

                default:
                    return false;
            }
        }

        //  return true if it is an offline folder and the user is the hot desk user or admin
        //  Otherwise, (including all IMAP folders) return false
        private bool Tree_CanManageAccessOnOfflineFolderNode(TreeListNode node)
        {
            if (node == null)
                return false;

            EmailFolderTreeListNodeMetaData node_data = (EmailFolderTreeListNodeMetaData)node.Tag;

            switch ((eEmailTreeNodeType)node_data.NodeType)
            {
                // True when the offline folder's owner has the current user's hotdesk username, or
                // the user's access rights level is 4 or more. The inner join requires at least
                // one emailfolderaccess row for the folder. IMAP folders and other node types
                // always return false.
                case eEmailTreeNodeType.OFFLINE_FOLDER:
                    {
                        long exists = Global.AdoDbUtils_ExecuteScalar(@"
                            SELECT 1
                            FROM emailfolders f JOIN emailfolderaccess fa ON f.id = fa.emailfolder_id
                            JOIN staff s ON f.staff_id = s.id
                            WHERE f.id = @id
                                AND (                                    
                                    (s.hotdesk_username = @username)    -- this staff can create subfolders if it is the hotdesk username staff
                                    OR (@access_rights >= 4)      -- admins can always create subfolders
                                        
                                )"
                            , new SQLParam("@id", node_data.ID), new SQLParam("@staff_id", Global.CurUserID), new SQLParam("@access_rights", Global.CurAccessRightsLevel), new SQLParam("@username", Global.CurUserHotdeskUserName)
                            );
                        return exists == 1;
                    }

                default:
                    return false;
            }
        }

        /// <summary>
        /// Compares the colName display text of the node and of each ancestor with an exact,
        /// case-sensitive match. The node must not be null.
        /// </summary>
        private bool Tree_NodeIsOrHasParent(TreeListNode node, string NodeName)
        {
            if (node.GetValue(colName).ToString().Equals(NodeName) == true)
                return true;

            TreeListNode parent = node.ParentNode;

            while (parent != null)
            {
                if (parent.GetValue(colName).ToString().Equals(NodeName) == true)
                    return true;

                parent = parent.ParentNode;
            }
            return false;
        }

        // return true if the node or its ancestors inherits the mailbee flag value
        private bool Tree_NodeInheritsFlag(TreeListNode aNode, FolderFlags aFlagValue)
        {
            // Checks the node and then each ancestor, comparing the stored flags for exact
            // equality with the given value. A node without metadata is read through
            // null-conditional access.
            if (Conversions.ToLong((aNode?.Tag as EmailFolderTreeListNodeMetaData)?.IMAP_Folder_Flags) == (int)(aFlagValue))
                return true;

            TreeListNode parent = aNode.ParentNode;

            while (parent != null)
            {
                if (Conversions.ToLong((parent?.Tag as EmailFolderTreeListNodeMetaData)?.IMAP_Folder_Flags) == (int)(aFlagValue))
                    return true;

                parent = parent.ParentNode;
            }
            return false;
        }

        /// <summary>
        /// Returns the Name of the IMAP folder with this emailifolders ID, searching the same
        /// mailbox children as Tree_GetIMAPFolderFlags. It returns null when no node matches.
        /// </summary>
        private string Tree_GetIMAPFolderName(long emailifolder_id)
        {
            foreach (TreeListNode n in treeList1.Nodes)
                foreach (TreeListNode myEmailAccNode in n.Nodes)
                    if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)myEmailAccNode.Tag).NodeType == eEmailTreeNodeType.OFFLINE_MAILBOX)
                        foreach (TreeListNode mailboxChild in myEmailAccNode.Nodes)
                            if ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)mailboxChild.Tag).NodeType == eEmailTreeNodeType.IMAP_FOLDER)
                            {
                                if (Conversions.ToLong(((EmailFolderTreeListNodeMetaData)mailboxChild.Tag).ID) == emailifolder_id)
                                    return ((EmailFolderTreeListNodeMetaData)mailboxChild.Tag).Name;
                            }

            return null;
        }

        // Backup and restore the expanded state of the tree list
        // returns quadratic slow on the number of nodes.  avoid frequent calls
        private void BackupTreeListState()
        {
            // Skipped while extensions are off, during initialization, and while the focused node
            // is being set programmatically. This keeps a half-built tree out of the in-memory
            // backup.
            if (!EnableClinicOfficeExtensions)
                return;

            if (PreventSaveGridStateWhileInitializing == true)
                return;

            if (IsSettingFocusedNode == true)
                return;

            try
            {
                // The previous backup is cleared before the tree's current state is written into
                // m_treeList1ViewInfo.
                m_treeList1ViewInfo.ClearInfo();
                clsIMAP.TreeListUtils.SaveTreeListState(treeList1, ref m_treeList1ViewInfo.Value);
            }
            catch (Exception ex)
            {
                // "Backup Error"
                clsSystemError_v2 se = new clsSystemError_v2("Ext:b5030f3b-dc6b-43ef-91ab-8e8ac6778541", ex, 43529);
                // Failures are reported through the system error log and are not rethrown, so a
                // failed backup never interrupts a folder change.
                se.SetDetail_Message("Error on saving state of email tree.");
                se.SetDetail_UserAction("Load treelist state", "Load Email frame");
                se.SetDetail_OtherEmailAddress("developer@example.com");
                se.SubmitErrorToSystem();
            }
        }

        private void RestoreTreeListState()
        {
            if (!EnableClinicOfficeExtensions)
                return;

            if (IsSettingFocusedNode == true)
                return;

            try
            {
                // The UI reset is only queued. It runs after the synchronous restore below has
                // finished.
                BeginInvoke((MethodInvoker)delegate
                {
                    // hide the icon and message since we've stopped asking for changes
                    this.infoSearchResults.Visible = false;
                    treeList1.StateImageList = Global.imageListSmall2;
                });

                // Nothing is restored until a backup has been filled at least once.
                if (m_treeList1ViewInfo.IsFilled)
                    clsIMAP.TreeListUtils.RestoreTreeListState(treeList1, m_treeList1ViewInfo.Value);
            }
            catch (Exception ex)
            {
                // "Restore Error"
                clsSystemError_v2 se = new clsSystemError_v2("Ext:ca3517e0-dc48-4425-ad30-cf6b1b3a6aee", ex, 43530, false);
                // Restore failures attach an image of the tree to the error report and submit it,
                // without rethrowing.
                se.SetDetail_UserAction("Reload focus treelist state", "Load Email frame");
                se.SetDetail_OtherEmailAddress("developer@example.com");
                //Collect detailed, actionable feedback when error occurs.
                se.SetDetail_Image("UserFeedback", UserFeedback.GetImageOfCurrentUserFeedback(treeList1).ToArray());
                se.SubmitErrorToSystem(true);
            }
        }

        // Saving and loading proper tree list state
        private void SaveTreeListStateToDB()
        {
            // Uses the same guards as BackupTreeListState, so nothing is written during
            // initialization or while the focused node is being set programmatically.
            if (!EnableClinicOfficeExtensions)
                return;

            if (PreventSaveGridStateWhileInitializing == true)
                return;

            if (IsSettingFocusedNode == true)
                return;

            // Only the subtree for the current mode is captured: the archived root in archive
            // mode, the offline mailbox root otherwise. The other mode's stored state is left
            // untouched.
            List<List<string>> archive_state = new List<List<string>>();
            List<List<string>> online_state = new List<List<string>>();

            // save what is shown by mutually exclusive state, since the current scroll position has control over it.
            if (ArchiveMode)
            {
                if (m_OfflineArchivedRoot != null)
                    clsIMAP.TreeListUtils.SaveTreeListState(treeList1, ref archive_state, m_OfflineArchivedRoot);
            }
            else
            {
                // only save the offline mailbox, don't save the IMAP stuff since it will mess up the state of one corrupting another.
                if (m_OfflineMailboxRoot != null)
                    clsIMAP.TreeListUtils.SaveTreeListState(treeList1, ref online_state, m_OfflineMailboxRoot);
            }

            // enumerate the expanded nodes
            string archive_record = "";
            // Each saved line ends with an expansion marker. Only lines with more than one entry
            // and a last entry of "True" are written. Each becomes one CRLF-terminated record
            // built by StringParser.MakePiped with index Count - 2.
            foreach (List<string> line in archive_state)
                if (line.Count > 1)
                    if (line[line.Count - 1] == "True")
                        archive_record += StringParser.MakePiped(line, line.Count - 2) + "\r\n";

            // Same filtering for the online state. An empty list produces an empty string, which
            // clears the stored column.
            string online_record = "";
            foreach (List<string> line in online_state)
                if (line.Count > 1)
                    if (line[line.Count - 1] == "True")
                        online_record += StringParser.MakePiped(line, line.Count - 2) + "\r\n";

            // commit only the state of the mode being shown
            if (ArchiveMode)
                Global.AdoDbUtils_ExecuteNonQuery(@"UPDATE staff_props
													SET email_treelist_state_archive_prop=@email_treelist_state_archive_prop
												WHERE owner_staff_id=@id",
                        new SQLParam("@email_treelist_state_archive_prop", archive_record),
                        new SQLParam("@id", Global.CurUserID));
            else
                Global.AdoDbUtils_ExecuteNonQuery(@"UPDATE staff_props
													SET email_treelist_state_online_prop=@email_treelist_state_online_prop
												WHERE owner_staff_id=@id",
                        new SQLParam("@email_treelist_state_online_prop", online_record),
                        new SQLParam("@id", Global.CurUserID));
        }

        /// <summary>
        /// Loads the staff_props state for the current mode and re-expands the matching subtree.
        /// The restore and the ext-data refresh are queued with BeginInvoke and run in the order
        /// posted, after EndUpdate.
        /// </summary>
        private void LoadTreeListStateFromDB()
        {
            if (!EnableClinicOfficeExtensions)
                return;

            if (IsSettingFocusedNode == true)
                return;

            BeginInvoke((MethodInvoker)delegate
            {
                // hide the icon and message since we've stopped asking for changes
                this.infoSearchResults.Visible = false;
                treeList1.StateImageList = Global.imageListSmall2;
            });

            // Every node is collapsed and the first node is expanded by hand. GetNodeList()[0]
            // requires the tree to contain at least one node.
            treeList1.BeginUpdate();

            // don't restore the root since causes an exception.  easier to manually expand it
            treeList1.CollapseAll();
            treeList1.GetNodeList()[0].Expanded = true;

            // fill the datatable
            DataTable state_tbl = Global.MyPlugin.DataOp_RunLocalDataReader("SELECT email_treelist_state_archive_prop, email_treelist_state_online_prop FROM staff_props WHERE owner_staff_id=@id", new SQLParam("@id", Global.CurUserID));

            // build the columns
            DataTable tbl = new DataTable();
            // Rows are added by position from each pipe-split record. This column order must match
            // the field order written by SaveTreeListStateToDB. Column 0 of state_tbl is the
            // archive state and column 1 the online state.
            tbl.Columns.Add("folder_id", typeof(long));
            tbl.Columns.Add("graph_folder_id", typeof(string));
            tbl.Columns.Add("folder_name", typeof(string));
            tbl.Columns.Add("indent", typeof(int));
            tbl.Columns.Add("node_type", typeof(string));
            tbl.Columns.Add("offline_mailbox_id", typeof(long));
            tbl.Columns.Add("staff_id", typeof(long));
            tbl.Columns.Add("imap_folder_fullname", typeof(string));
            tbl.Columns.Add("imap_folder_flags", typeof(int));
            tbl.Columns.Add("expanded", typeof(bool));

            // load each record of the state that matches the mode being shown
            if (state_tbl.Rows.Count > 0)
                foreach (string rec in StringParser.BreakByTokens(state_tbl.Rows[0][ArchiveMode ? 0 : 1].ToString() + "\r\n"))
                    tbl.Rows.Add(StringParser.BreakByPipes(rec).ToArray());

            // Load the proper state only if not searching
            if (!IsSearchResult)
            {
                // A search result view skips the restore, so its temporary tree layout is not
                // overwritten. The queued restore reads the tbl captured here.
                if (ArchiveMode)
                {
                    // Load archive (if necessary) and expand nodes
                    if (m_OfflineArchivedRoot != null)
                    {
                        BeginInvoke((MethodInvoker)delegate
                        {
                            clsIMAP.TreeListUtils.RestoreTreeListState_Refactored(tbl, false, treeList1, m_OfflineArchivedRoot);
                        });
                    }
                }
                else
                {
                    // Load general online state and expand nodes
                    if (m_OfflineMailboxRoot != null)
                    {
                        BeginInvoke((MethodInvoker)delegate
                        {
                            clsIMAP.TreeListUtils.RestoreTreeListState_Refactored(tbl, false, treeList1, m_OfflineMailboxRoot);
                        });
                    }
                }
            }

            // re-apply user specific folder data updated from another window
            BeginInvoke((MethodInvoker)delegate
            {
                // Queued after any restore, so per-user folder data is re-applied to the nodes as
                // they end up after expansion.
                UpdateTreeListExtData(treeList1, ArchiveMode);
            });

            treeList1.EndUpdate();
        }
        #endregion

        /// <summary>
        /// These roots limit the save and restore of tree state to the online mailbox or archive
        /// subtree. Either root may be null, and then the save or restore for that mode is skipped.
        /// </summary>
        private TreeListNode m_OfflineMailboxRoot = null;           // to retain the saved state of the tree list
        private TreeListNode m_OfflineArchivedRoot = null;          // to retain the saved state of the tree list
        #endregion

        #region treeList1 events 

        /// <summary>
        /// Assigned only when null, by TriggerUpdatePreviewEmail, from the grid's focused row.
        /// </summary>
        private DataRow m_PreviewCurrentRow;

        /// <summary>
        /// The last focused node's metadata, compared by reference so that re-focusing the same
        /// folder does not reload the grid.
        /// </summary>
        private EmailFolderTreeListNodeMetaData m_lastFocusedNodeMetadata = null;
        /// <summary>
        /// Event data saved while the window lacks focus. timerSetFocus is restarted so the change
        /// can be handled later.
        /// </summary>
        private DevExpress.XtraTreeList.FocusedNodeChangedEventArgs m_stashed_e = null;
        /// <summary>
        /// Guards stop the handler during initialization, while the focused node is being set
        /// programmatically, while grid data loads, and while emails are being moved. If the form
        /// does not contain focus, the event is stashed and a 600 ms timer restarted instead.
        /// Otherwise the tree state is backed up, and RefreshEmails runs unless the node is null or
        /// has the same Tag as last time.
        /// </summary>
        private void treeList1_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // prevent saving if it is on init
            if (!EnableClinicOfficeExtensions || PreventSaveGridStateWhileInitializing == true)
                return;

            // ignore node changes while we are still filling out grid data from database; the grid freaks out.  We'll get the change eventually
            if (IsSettingFocusedNode == true || IsLoadingGridData || m_doNotRefreshWhileMovingEmails)
                return;

            // Stop the timer
            timerLoadFolder.Stop();
            
            // Attempt to not lose focus of the main window:
            if (treeList1.FindForm() != null && !treeList1.FindForm().ContainsFocus)
            {
                m_stashed_e = e;
                timerSetFocus.Interval = 600;
                timerSetFocus.Stop();
                timerSetFocus.Start();
                return;
            }

            // backup the state, if it's not already on archive mode now
            BackupTreeListState();

            // get the current node
            TreeListNode n = (TreeListNode)e.Node;
            if (n == null)
                return;

            // return if the tag hasn't changed
            if ((EmailFolderTreeListNodeMetaData)(n.Tag) == m_lastFocusedNodeMetadata)
                return;

            // save the last node if it's not something odd here
            if ((EmailFolderTreeListNodeMetaData)(n.Tag) != null)
                m_lastFocusedNodeMetadata = (EmailFolderTreeListNodeMetaData)(n.Tag);

            RefreshEmails();
        }

        /// <summary>
        /// Clears the initialization flag on any click. A left click whose hit-test name lacks
        /// "NODE" expands the whole tree. A right click on an unchecked node focuses it before the
        /// context menu appears.
        /// </summary>
        private void treeList1_MouseDown(object sender, MouseEventArgs e)
        {
            // prevent saving if it is on init
            if (!EnableClinicOfficeExtensions || PreventSaveGridStateWhileInitializing == true)
                return;

            // workarounds
            PreventSaveGridStateWhileInitializing = false;

            TreeListHitInfo info = treeList1.CalcHitInfo(new Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && !info.HitTest.ToString().Contains("NODE"))     // this is really hacky
            {
                treeList1.ExpandAll();
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                TreeListHitInfo hitInfo = treeList1.CalcHitInfo(new Point(e.X, e.Y));
                if (hitInfo.Node != null && hitInfo.Node.Checked == false)
                    treeList1.SetFocusedNode(info.Node);

                return;
            }
        }

        /// <summary>
        /// A DevExpress drag payload needs an editable focused folder and is dispatched by the
        /// payload's type name. Internal messages other than scribbles are refused. In search mode
        /// a row dropped on an offline folder or mailbox goes to the offline handler. Outside
        /// search mode every row drop goes to the IMAP handler.
        /// </summary>
        private void treeList1_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DevExpress.Utils.DragDrop.DragDropData).FullName) == true)
            {
                if (Tree_IsEditableFolderNode(treeList1.FocusedNode) == false)
                    return;

                DevExpress.Utils.DragDrop.DragDropData data = (DevExpress.Utils.DragDrop.DragDropData)e.Data.GetData(typeof(DevExpress.Utils.DragDrop.DragDropData));
                Type dataType = data.Data.GetType();

                switch (dataType.Name)
                {
                    case "DataRow":             // dragging an email grid item onto the tree
                        {
                            // Rows that lack an internal_flag column are not checked for this
                            // exclusion.
                            if (((DataRow)data.Data).Table.Columns.Contains("internal_flag"))
                                if (Conversions.ToBoolean(((DataRow)data.Data)["internal_flag"].ToString()) == true)
                                    if (CO_Plugin.Email.CommunicationType.InternalMessage.NameToID(((DataRow)data.Data)["_type"].ToString()) != (long)CO_Plugin.Email.CommunicationType.InternalMessage.enumId.SCRIBBLE)
                                        return; // exclusions: no action possible here

                            // build the row and push it around
                            if (IsSearchResult)
                            {
                                switch ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)(treeList1.FocusedNode.Tag)).NodeType)
                                {
                                    case eEmailTreeNodeType.OFFLINE_FOLDER:
                                    case eEmailTreeNodeType.OFFLINE_MAILBOX:
                                        HandleDrop_DataRowsToOfflineFolder(new DataRow[] { (DataRow)data.Data }, treeList1.FocusedNode);
                                        break;
                                    case eEmailTreeNodeType.IMAP_FOLDER:
                                        HandleDrop_DataRowsToIMAPFolder1(new DataRow[] { (DataRow)data.Data }, treeList1.FocusedNode);
                                        break;
                                    default:
                                        MessageBox.Show("Unable to modify your archive or search folder; no action taken.");
                                        break;
                                }
                            }
                            else
                            {
                                HandleDrop_DataRowsToIMAPFolder1(new DataRow[] { (DataRow)data.Data }, treeList1.FocusedNode);
                            }

                            break;
                        }

                    // Same dispatch as the single-row case, applied to the whole array of dragged
                    // rows.
                    case "DataRow[]":   // multiple rows dragged, allows us to move a group of email objects through the drag command.
                        {
                            // build the row and push it around
                            if (IsSearchResult)
                            {
                                switch ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)(treeList1.FocusedNode.Tag)).NodeType)
                                {
                                    case eEmailTreeNodeType.OFFLINE_FOLDER:
                                    case eEmailTreeNodeType.OFFLINE_MAILBOX:
                                        HandleDrop_DataRowsToOfflineFolder((DataRow[])data.Data, treeList1.FocusedNode);
                                        break;
                                    case eEmailTreeNodeType.IMAP_FOLDER:
                                        HandleDrop_DataRowsToIMAPFolder1((DataRow[])data.Data, treeList1.FocusedNode);
                                        break;
                                    default:
                                        MessageBox.Show("Unable to modify the selected folder.  No action taken.");
                                        break;
                                }
                            }
                            else
                            {
                                HandleDrop_DataRowsToIMAPFolder1((DataRow[])data.Data, treeList1.FocusedNode);
                            }

                            break;
                        }

                    case "DataColumn":
                        {
                            // drop them into window                            
                            MessageBox.Show("Move attachments here and automatically save the email when you drop on a secondary window");
                            break;
                        }
                }
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Files dropped from Explorer are gathered into a list, with .msg files converted
                // to .eml first. The target folder's edit permission is checked only after the
                // list is built.
                string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (files != null && files.Length > 0)
                {
                    List<string> list = new List<string>();
                    int file_progress_count = 0;
                    bool invoke_on_drop = false;

                    // reset count
                    __DragDrop_ATTACH_Visible = false;

                    // if you can put the files in your temp location
                    foreach (string filename in files)
                    {
                        ++file_progress_count;
                        // The lowercase name is matched on the ending "msg" without a dot, so any
                        // name ending in those letters is converted.
                        if (filename.ToLower().EndsWith("msg"))
                        {
                            // self documenting UI control
                            __DragDrop_ATTACH_Visible = true;

                            // a msg file which we can convert
                            invoke_on_drop = false;

                            // creates an eml at the givenpath and replaces filename
                            list.Add(ConvertMSGToEML(filename));
                        }

                        // standard import
                        else if (file_progress_count < 11)
                        {
                            // file_progress_count counts every file, .msg files included. Only the
                            // first ten files are added unchanged. For example, of 12 plain files,
                            // files 1 to 10 are added and files 11 and 12 each raise the warning.
                            invoke_on_drop = false;                         // build the file list into an email message
                            list.Add(filename);
                        }
                        else // really large file import
                        {
                            invoke_on_drop = false;                         // build the file list into an email message

                            // From the eleventh file on, each file shows the warning (with 10
                            // passed). Only an OK converts it with ConvertMSGToEML and adds it;
                            // otherwise the file is left out.
                            if (Global.MyApp.WarnShowMessage(Global.AppMode == enumAppMode.ADVANCED ? WarnMessages.enumMessage.WarnEmailDragAndDrop : WarnMessages.enumMessage.WarnEmailDragAndDrop_v2, 10) == DialogResult.OK)
                            {
                                // self documenting UI control
                                __DragDrop_ATTACH_Visible = true;

                                // creates an eml at the givenpath and replaces filename
                                list.Add(ConvertMSGToEML(filename));
                            }
                        }
                    }

                    // build the row and push it around just like normal
                    if (IsSearchResult)
                    {
                        // invoke_on_drop stays false in every branch above, so the file handlers
                        // receive false and do not delete the dropped originals.
                        if (Tree_IsEditableFolderNode(treeList1.FocusedNode) == false)
                        {
                            ToastNotification.Show(FindForm(), "You do not have permission to write to this folder; no data can be modified.", Global.imgInformationIcon.Image, 4000);
                            return;
                        }

                        switch ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)(treeList1.FocusedNode.Tag)).NodeType)
                        {
                            case eEmailTreeNodeType.OFFLINE_FOLDER:
                            case eEmailTreeNodeType.OFFLINE_MAILBOX:
                                HandleDrop_FilesToOfflineFolder(list, treeList1.FocusedNode, invoke_on_drop);
                                break;
                            case eEmailTreeNodeType.IMAP_FOLDER:
                                HandleDrop_FilesToIMAPFolder(list, treeList1.FocusedNode, invoke_on_drop);
                                break;
                            default:
                                MessageBox.Show("Unable to modify the selected folder.  No action taken.");
                                break;
                        }
                    }
                    else
                    {
                        if (Tree_IsEditableFolderNode(treeList1.FocusedNode) == false)
                        {
                            ToastNotification.Show(FindForm(), "You do not have permission to write to this folder; no data can be modified.", Global.imgInformationIcon.Image, 4000);
                            return;
                        }

                        HandleDrop_FilesToIMAPFolder(list, treeList1.FocusedNode, invoke_on_drop);
                    }
                }
            }
        }
        #endregion

        #region gridView1 events, grid1 events

        /// <summary>
        /// Reads a TreeList from the drag data. With none, the drag is OWNCONTROL. With treeList1
        /// itself, it is OWNCONTROL when the focused node's root has no children and
        /// TREELIST_TO_OUTSIDE otherwise. Any other TreeList gives OUTSIDE_TO_TREELIST.
        /// </summary>
        private eTreeListDragType GetTreeListDragType(DragEventArgs e)
        {
            TreeList info = (TreeList)e.Data.GetData(typeof(TreeList));

            if (info == null)
                return eTreeListDragType.OWNCONTROL;

            if (info == treeList1)
            {
                if (treeList1.FocusedNode.RootNode.Nodes.Count == 0)
                    return eTreeListDragType.OWNCONTROL;

                return eTreeListDragType.TREELIST_TO_OUTSIDE;
            }

            return eTreeListDragType.OUTSIDE_TO_TREELIST;
        }

        /// <summary>
        /// Maps each drag type to a cursor effect. Only a drag from another tree into this one, or
        /// a tree-to-tree drag, allows dropping.
        /// </summary>
        private DragDropEffects GetTreeListDragDropEffects(DragEventArgs e)
        {
            switch (GetTreeListDragType(e))
            {
                case eTreeListDragType.OWNCONTROL:
                    return DragDropEffects.None;
                case eTreeListDragType.TREELIST_TO_TREELIST:
                    // A KeyState of 8 means Ctrl is held, which turns a move into a copy.
                    if (e.KeyState == 8) // the CTRL key
                        return DragDropEffects.Copy;

                    return DragDropEffects.Move;
                case eTreeListDragType.TREELIST_TO_OUTSIDE:
                    return DragDropEffects.None;
                case eTreeListDragType.OUTSIDE_TO_TREELIST:
                    return DragDropEffects.Copy;
            }
            return DragDropEffects.None;
        }

        private void treeList1_BeforeFocusNode(object sender, DevExpress.XtraTreeList.BeforeFocusNodeEventArgs e)
        {

        }

        // to ensure that the selected node synchronizes with the email grid contents
        private void treeList1_DragOver(object sender, DragEventArgs e)
        {
            TreeListNode aNode = treeList1.GetNodeAt(0, e.Y);

            // The screen position is converted to client coordinates, and the node under the
            // cursor becomes focused. This fires FocusedNodeChanged during the drag, and the drop
            // handlers use FocusedNode as the target.
            Point aPos = treeList1.PointToClient(new Point(e.X, e.Y));
            aNode = treeList1.CalcHitInfo(aPos).Node;
            treeList1.FocusedNode = aNode;
        }

        /// <summary>
        /// A node can be dragged only if it is an IMAP or offline folder and the current user has
        /// edit permission on it. Otherwise a toast explains the refusal.
        /// </summary>
        private void treeList1_BeforeDragNode(object sender, DevExpress.XtraTreeList.BeforeDragNodeEventArgs e)
        {
            if (Tree_IsEmailFolder(treeList1.FocusedNode) == false)
            {
                e.CanDrag = false;
                ToastNotification.Show(FindForm(), "Unable to select this folder.", Global.imgInformationIcon.Image, 4000);
                return;
            }

            if (Tree_IsEditableFolderNode(treeList1.FocusedNode) == false)
            {
                e.CanDrag = false;
                ToastNotification.Show(FindForm(), "You do not have permission to modify to this folder; no data can be modified.", Global.imgInformationIcon.Image, 4000);
                return;
            }

            e.CanDrag = true;
        }

        // assumes that the node drag operation is valid; this is error checked
        private void HandleDrop_DataRowsToIMAPFolder1(DataRow[] SrcRows, TreeListNode TargetNode)
        {
            // Moves the rows first, keeps the preview control's refresher, then reloads the grid.
            // SrcRows must not be empty, because only the first row decides the follow-up.
            HandleDrop_DataRowsToIMAPFolder2(SrcRows, TargetNode);

            // shake confirm, because we won't have access to this later.
            IItemRefresh preview_refresher = previewTextAndHtml as IItemRefresh;

            // reload all this data.
            RefreshEmails();

            // When the source rows came from an IMAP folder and alerts are on, the source folder
            // node is looked up. If it is not fixed in position and the target is inside "Trash
            // Folder", the user is offered deletion of the whole source folder.
            if (SrcRows[0].Table.Columns.Contains("emailifolder_id") == true && cbShowAlertSequence.Checked == true)
            {
                preview_refresher?.RefreshReadingControl();

                // cancel only after the refresh, we already lost the reference
                TreeListNode treenode = Tree_FindNode(eEmailTreeNodeType.IMAP_FOLDER, Conversions.ToLong(SrcRows[0]["emailifolder_id"]));
                if (treenode != null)
                {
                    if (Conversions.ToBoolean(((EmailFolderTreeListNodeMetaData)treenode.Tag).fixed_position) == false)
                        if (Tree_NodeIsOrHasParent(TargetNode, "Trash Folder"))
                        {
                            if (Global.MyApp.WarnShowMessage(Global.AppMode == enumAppMode.STANDALONE ? WarnMessages.enumMessage.WarnDeleteEmailFolder : WarnMessages.enumMessage.WarnDeleteEmailFolder_v2) == DialogResult.Yes)
                            {
                                // delete the IMAP folder if the folder was a user folder
                                minidlg.IsVisible = true;

                                // Remove folder
                                minidlg.ResetTextValue("Loading " + WC.EmailCommon.GetIMAPFolderFullname_From_Node(treenode) + "...", colorProgressBar1.Tag == "PURPLE");
                                // The folder is removed on the server first. Its node is then
                                // removed from the tree, and the tree state is saved so the
                                // removal persists.
                                WC.IMAPHelper.RemoveEmailFolder(Tree_GetIMAPFolderName(Conversions.ToLong(treenode.GetValue(colId))), Conversions.ToLong(treenode.GetValue(8)), Conversions.ToLong(treenode.GetValue(colId)));

                                treenode.ParentNode.Nodes.Remove(treenode);

                                // persist the structure change
                                SaveTreeListStateToDB();
                                minidlg.IsVisible = false; // disable progress bar
                            }
                            else
                            {
                                preview_refresher?.RefreshReadingControl();
                            }
                        }
                }
            }
            else
            {
                preview_refresher?.RefreshReadingControl();
            }
        }

        // assumes that the drop on an imap email folder is valid; this is error checked
        private void HandleDrop_DataRowsToIMAPFolder2(DataRow[] SrcRows, TreeListNode TargetNode)
        {
            // Splits the rows by internal_flag. IMAP rows (false) supply UIDs plus their
            // imap_flags. Offline rows (true) supply record IDs. Each group then takes its own
            // move path.
            long emailifolder_id;
            string FolderFullname;
            long EmailAccID;
            Tree_GetIMAPFolderNodeInfo(TargetNode, out emailifolder_id, out FolderFullname, out EmailAccID);

            // batch the ids together
            var uids = new List<long>();
            var ids = new List<long>();

            string src_imap_flags_list = "";

            // data stored in the tree node
            foreach (DataRow row in SrcRows)
            {
                if (Conversions.ToBoolean(row["internal_flag"].ToString()) == false)
                {
                    // imap item is the source
                    uids.Add((Conversions.ToLong(row["id"].ToString())));

                    // Flags are joined with ", ". For example, flags A and B become "A, B", which
                    // the later split on ',' turns into "A" and " B", keeping the leading space.
                    if (src_imap_flags_list.Length > 0)
                        src_imap_flags_list += ", ";

                    src_imap_flags_list += row["imap_flags"].ToString();
                }
                else
                {
                    // offline folder is the source
                    ids.Add((Conversions.ToLong(row["id"].ToString())));
                }
            }

            // move offline folder items to imap folder
            if (ids.Count > 0)
            {
                // Offline items dropped on the account's Junk folder go through spam processing
                // first. The background move then deletes the originals.
                ProcessOFFLINESpamEmail(
                    Tree_GetIMAPFolderFlags(emailifolder_id) == MailBee.ImapMail.FolderFlags.Junk,
                    ids,
                    ArchiveMode);

                // perform a normal refresh of the move of email data; gridview will be altered.
                WC.IMAPHelper.MoveImapSourceRecordsToMailboxBackground(ids, emailifolder_id, FolderFullname, EmailAccID, delete_original: true);
                foreach (long _id in ids)
                {
                    // Each moved item is marked read in _email, and its in-memory grid row gets
                    // Status 1 when it is still present in ds.
                    dd.DataOp_RunPreparedActionQuery("UPDATE _email SET email_read=1 WHERE id=@id", new SQLParam("@id", _id));
                    DataRow[] emailifolderRow = ds.Tables[0].Select("id=" + _id);
                    if (emailifolderRow.Count() > 0)
                        emailifolderRow[0]["Status"] = 1;
                }
            }

            // move imap items to imap folder
            if (uids.Count > 0)
            {
                // IMAP items are moved in the foreground, with the parsed source flags passed
                // along.
                WC.IMAPHelper.MoveImapSourceRecordsToMailboxForeground(
                    EmailCommon.FolderFlagsListToInteger(src_imap_flags_list.Split(',')),
                    uids,
                    emailifolder_id,
                    FolderFullname,
                    true);
            }
        }

        // assumes that the drop on an offline email folder is valid; this is error checked
        private void HandleDrop_DataRowsToOfflineFolder(DataRow[] SrcRows, TreeListNode TargetNode)
        {
            // determine new folder id
            long emailfolderid = Conversions.ToLong(TargetNode.GetValue(colId));

            // batch the ids together
            var ids = new List<long>();

            // data stored in the tree node
            foreach (DataRow row in SrcRows)
            {
                // gridview row is the source
                ids.Add((Conversions.ToLong(row["id"].ToString())));
            }

            // move items to emailfolder
            foreach (long id in ids)
                dd.DataOp_RunActionQuery("UPDATE _email SET emailfolder_id=@emailfolder_id WHERE id=@id",
                    new SQLParam("@emailfolder_id", emailfolderid),
                    new SQLParam("@id", id));

            // Were there any errors?
            if (dd.DataOp_Errors.HasErrors == true)
                Global.MyApp.PersistDialogClosedState("Offline", "Unable to move item(s); operation canceled.");
        }

        /// <summary>
        /// Builds one MailMessage from the dropped files and saves it into the target IMAP folder
        /// by emailifolders ID. Only the ID is taken from the node info. The progress dialog is
        /// shown while saving and hidden in the finally block on every path.
        /// </summary>
        private void HandleDrop_FilesToIMAPFolder(List<String> Files, TreeListNode TargetNode, bool DeleteOriginalFiles = false)
        {
            long emailifolder_id;
            Tree_GetIMAPFolderNodeInfo(TargetNode, out emailifolder_id, out _, out _);

            try
            {
                // init UI for working
                minidlg.IsVisible = true;
                minidlg.ResetTextValue("Saving record(s)...", colorProgressBar1.Tag == "PURPLE");

                var mm = new CO_Plugin.Email.MailMessage();

                // build the file list into an email message
                foreach (var strFile in Files)
                {
                    // FileInfo.Length throws for a missing file. The outer catch then shows the
                    // message and the whole drop is abandoned.
                    FileInfo fi = new FileInfo(strFile);

                    // Check against size and inform user of unsuccessful attachments
                    if (fi.Length >> 20 > CO_Plugin.Email.Constants.MAX_ATTACHMENT_SIZE_MB)
                    {
                        ToastNotification.Show(FindForm(), String.Concat(strFile, " was too large to attach."),
                                               Global.imgInformationIcon.Image, 4000);
                        continue;
                    } else if (fi.Length == 0)
                    {
                        ToastNotification.Show(FindForm(), String.Concat(strFile, " was too empty to attach."),
                                               Global.imgInformationIcon.Image, 4000);
                        continue;
                    }

                    mm.Attachments.Add(new CO_Plugin.Email.Attachment(strFile, Path.GetFileName(strFile)));
                }
                
                // If every file was skipped, nothing is saved and no log entry is written.
                if (mm.Attachments.Count == 0)
                {
                    // Nothing to save
                    minidlg.IsVisible = false;
                    return;
                }

                // The log text lists every dropped file, including any skipped above.
                LogEntry.SingleEntry log = new LogEntry.SingleEntry(Global.CurUserID, false, "Attaching file(s) " + string.Join(",", Files) + " to email id " + emailifolder_id + " (" + TargetNode.GetValue(colName).ToString() + ")", emailifolder_id, TransactionLogForm.enumKind.AttachedEmailFiles);

                bool IsKeyRecipientListUp2Date = true;

                // perform the save
                clsEmailUtils_Transactionless.SaveEmailGeneralRecipientKeyList(
                    mm,
                    emailifolder_id,
                    false,
                    TargetNode.GetValue(8).ToString() == "INBOX",
                    log: log,
                    IsKeyRecipientListUp2Date: ref IsKeyRecipientListUp2Date);

                Global.MyPlugin.SaveLog(log);

                // With alerts on, Sent Items, Outbox and Drafts play the send sound, and every
                // other folder plays the download sound.
                if (cbShowAlertSequence.Checked == true)
                {
                    // sounds
                    if (TargetNode.GetValue(8).ToString() == "Sent Items" || TargetNode.GetValue(8).ToString() == "Outbox" || TargetNode.GetValue(8).ToString() == "Drafts")
                        BuiltInSounds.PlaySend();
                    else
                        BuiltInSounds.PlayDownload();
                }

                // handle move
                if (DeleteOriginalFiles == true)
                    Files.ForEach(delegate (String strFile) { if (new FileInfo(strFile).Exists == true) System.IO.File.Delete(strFile); });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // clear the lights even if the save fails.
                minidlg.IsVisible = false;
            }
        }

        /// <summary>
        /// Offline counterpart of the IMAP file drop. Oversized and empty files are skipped
        /// silently, without toasts. Inbox handling is always false, and the download sound always
        /// plays.
        /// </summary>
        private void HandleDrop_FilesToOfflineFolder(List<String> Files, TreeListNode TargetNode, bool DeleteOriginalFiles = false)
        {
            // determine the target folder id
            long emailfolder_id = Conversions.ToLong(TargetNode.GetValue(colId));

            try
            {
                // init UI for import working
                minidlg.IsVisible = true;
                minidlg.ResetTextValue("Saving record(s)...", colorProgressBar1.Tag == "PURPLE");

                var mm = new CO_Plugin.Email.MailMessage();

                // build the file list into an email message
                foreach (var strFile in Files)
                {
                    FileInfo fi = new FileInfo(strFile);

                    // check file size again and skip files that can't be attached
                    if (fi.Length >> 20 > CO_Plugin.Email.Constants.MAX_ATTACHMENT_SIZE_MB)
                        continue;
                    else if (fi.Length == 0)
                        continue;

                    mm.Attachments.Add(new CO_Plugin.Email.Attachment(strFile, Path.GetFileName(strFile)));
                }

                // This early return still passes through the finally block, which hides the
                // progress dialog.
                if (mm.Attachments.Count == 0)
                    return;

                LogEntry.SingleEntry log = new LogEntry.SingleEntry(Global.CurUserID, false, "Attaching file(s) " + string.Join(",", Files) + " to email folder id " + emailfolder_id + " (" + TargetNode.GetValue(colName).ToString() + ")", emailfolder_id, TransactionLogForm.enumKind.AttachedEmailFiles);

                bool IsKeyRecipientListUp2Date = true;

                // perform the save
                clsEmailUtils_Transactionless.SaveEmailGeneralRecipientKeyList(
                    mm,
                    emailfolder_id,
                    false,
                    false,
                    log: log,
                    IsKeyRecipientListUp2Date: ref IsKeyRecipientListUp2Date);

                Global.MyPlugin.SaveLog(log);

                // sounds
                BuiltInSounds.PlayDownload();

                // handle move
                if (DeleteOriginalFiles == true)
                    Files.ForEach(delegate (String strFile) { if (new FileInfo(strFile).Exists == true) System.IO.File.Delete(strFile); });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // clear the lights even if the save fails.
                minidlg.IsVisible = false;
            }
        }

        #endregion

        #region preview control events and sql   

        // the delayed refresh function automatically checks sql data based on the current position
        private void TriggerUpdatePreviewEmail()
        {
            // compare the current row to any previous values
            if (m_PreviewCurrentRow == null)
                m_PreviewCurrentRow = ((DataRowView)gridView1.GetFocusedRow()).Row;

            // reset the timer to count down
            timerLoadFolder.Stop();
            // Restarting the timer on each call debounces preview loading. During rapid grid
            // navigation only the last change survives the plugin's UIDelayOnEmailPreview_ms
            // delay.
            timerLoadFolder.Interval = Global.MyPlugin.UIDelayOnEmailPreview_ms;
            timerLoadFolder.Start();
        }

        /// <summary>
        /// Does nothing unless this frame is the current one. IMAP rows lock the grid and show a
        /// "Fetching email..." header, which EnablePreviewGrid undoes later. Offline rows are
        /// loaded from _email, together with rows whose base_id points at them.
        /// </summary>
        private void LoadPreviewEmail()
        {
            if (Global.gblFramework.IsCurFrame(this) == false)
                return;

            if (Conversions.ToBoolean(((DataRowView)gridView1.GetFocusedRow()).Row["internal_flag"].ToString()) == false)
            {
                // fetching: the email must be downloaded from the server
                gridControl1.Enabled = false;
                gridControl1.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseUp);
                gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;

                SetupPreviewHeaderWithText("Fetching email...", "Get this email from the IMAP server.");
            }
            else
            {
                long _id = Conversions.ToLong(((DataRowView)gridView1.GetFocusedRow()).Row["id"]);
                // Rows with baseemailifolder_id -1 are skipped. When several rows match, each one
                // re-activates the preview, so the last row processed is the one shown.
                DataSet ret = Global.MyCon.ResultsetSelectEmpty("*", "_email", "WHERE id=" + _id + " OR base_id=" + _id);

                foreach (DataRow row in ret.Tables[0].Rows)
                {
                    // exclude this row
                    if (Conversions.ToLong(row["baseemailifolder_id"].ToString()) == -1)
                        continue;

                    CO_Plugin.Email.MailMessage mm2 = WC.EmailCommon.RowToCommunication(row, m_timerTasks, ArchiveMode);
                    WC.EmailCommon.UpdateCommunicationEntry(ref mm2, _id);

                    previewTextAndHtml.Activate(mm2);
                    previewTextAndHtml.RefreshWithNewReadingControl();

                    switch ((eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)(treeList1.FocusedNode.Tag)).NodeType)
                    {
                        case eEmailTreeNodeType.OFFLINE_FOLDER:
                        case eEmailTreeNodeType.OFFLINE_MAILBOX:
                            // The footer control is activated only when the focused tree node is
                            // an offline folder or mailbox.
                            previewFooterControl1.Activate(_id, mm2);
                            break;
                        default:
                            break;
                    }

                    // mark the email row as read
                    MarkFocusedAsRead(1);

                    // indicate the number of attachments of the email
                    if (((DataRowView)gridView1.GetFocusedRow()).Row.Table.Columns.Contains("attachment"))
                        ((DataRowView)gridView1.GetFocusedRow()).Row["attachment"] = mm2.Attachments.Count;
                }
            }
        }
        #endregion
    }
}
