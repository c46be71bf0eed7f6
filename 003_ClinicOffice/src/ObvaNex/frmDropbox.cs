/*
 * Lets the user browse a Dropbox account in a folder tree and file list, then either download
 * checked files to a local folder or return a chosen folder path. frmDropbox_Shown reads
 * AuthToken: an empty value goes straight to the web login prompt, "1" opens that prompt ready to
 * retry the stored UserOptions.DropboxToken, and any other value is tried directly through
 * InitDropbox. Once a DropboxClient exists, ShowFoldersAndFiles builds a top node and PopulateNode
 * fills its children from ListFolderAsync, tagging each with its Metadata. BeforeExpand loads
 * deeper levels when they are first opened, and FocusedNodeChanged fills the right-hand list
 * through LoadFilesForNode. The m_processingDropbox and re-entry flags stop tree events from
 * starting a listing while another is in progress.
 */
using Dropbox.Api;
using Dropbox.Api.Files;
using Dropbox.Api.Users;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using BrightIdeasSoftware;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using ZenleVo;
using Newtonsoft.Json.Linq;

namespace ObvaNex
{
    /// <summary>
    /// One row of the file list, filled by LoadFilesForNode from Dropbox Metadata; the list's
    /// columns bind to these fields by name. Folder rows get an empty FileType, zero Size and
    /// DateTime.MinValue, and DownloadSelected uses the empty FileType to skip them.
    /// </summary>
    public class cDropboxFileInfo
    {
        public string Name;
        public string FileType;
        public ulong Size;
        public DateTime LastModified;
    }

    public class frmDropbox : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Created by InitDropbox from a token; every listing and download goes through it.
        /// ShowLogin reuses it when the pasted code equals the stored token.
        /// </summary>
        private DropboxClient m_DropboxClient;
        /// <summary>
        /// Filled by the account lookup in InitDropbox; an invalid token makes that lookup throw,
        /// which is how a failed login is detected.
        /// </summary>
        private FullAccount m_DropboxAccount;
        /// <summary>
        /// Set while ShowFoldersAndFiles or BeforeExpand is listing folders, so that BeforeExpand
        /// returns at once instead of starting a second listing.
        /// </summary>
        private bool m_processingDropbox = false;
        /// <summary>
        /// Created on the first ShowFoldersAndFiles and bound to treeList1; PopulateNode uses it
        /// for folder and file icons, so it must exist before PopulateNode runs.
        /// </summary>
        private SysImageListHelper m_sysImageHelper;
        bool m_ignoreTreeEvents = false;
        /// <summary>
        /// Re-entry guard for FocusedNodeChanged; BeforeFocusNode also reads it, so Ctrl-click
        /// toggling is not applied while that handler is changing focus.
        /// </summary>
        bool m_in_treeList1_FocusedNodeChanged = false;
        bool m_in_treeList1_BeforeExpand = false;

        /// <summary>
        /// Passed with m_appKeyMask to ClinicOffice.MiscFunc.DecodeString to build the client_id of
        /// the authorize link that ShowLogin shows.
        /// </summary>
        private string m_appKeyData = "YOUR_DROPBOX_APP_KEY_DATA";
        private string m_appKeyMask = "YOUR_DROPBOX_APP_KEY_MASK";

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DraraTix.CaptionBar captionBar1;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlLogon;
        private System.Windows.Forms.Panel pnlFiles;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private BrightIdeasSoftware.ObjectListView listView1;
        private BrightIdeasSoftware.OLVColumn colName;
        private BrightIdeasSoftware.OLVColumn colLastModified;
        private BrightIdeasSoftware.OLVColumn colSize;
        private DevExpress.XtraEditors.LabelControl lbDocTitle;
        private DraraTix.HelpPanel HelpPanel1;
        private DraraTix.InfoPanel pnlError;
        private System.Windows.Forms.Panel pnlReadingDropbox;
        private DevExpress.XtraEditors.LabelControl lbReadingDropbox;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel2;
        private BrightIdeasSoftware.OLVColumn colFileType;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView2;

        /// <summary>
        /// Builds the designer controls first so webView2 exists. It then starts browser
        /// initialisation without awaiting it, so the constructor returns before the browser core
        /// is ready.
        /// </summary>
        public frmDropbox()
        {
            // For the new WebView2 control, define it and set Dock = Fill. In the 
            // initializer, call InitWebView2Async, which sets up the control.

            InitializeComponent();

            InitWebView2Async();
        }


        /// <summary>
        /// Creates a default WebView2 environment and binds webView2 to it. Being async void, it
        /// hands control back to the constructor at the first await and finishes later on the UI
        /// thread.
        /// </summary>
        private async void InitWebView2Async()
        {
            // Preload Environment variables---
            CoreWebView2Environment environment = await CoreWebView2Environment.CreateAsync();
            await webView2.EnsureCoreWebView2Async(environment);
        }

        private void frmDropbox_Shown(object sender, EventArgs e)
        {
            switch (AuthToken)
            {
                // No token: nothing is tried and the login page opens with an empty code field.
                case "":
                    // Login to an account
                    ShowLogin(false);
                    break;
                // ShowLogin(true) pre-fills the code field only when UserOptions.DropboxToken is
                // non-empty; otherwise the field is blank.
                case "1":
                    // Try existing credentials
                    ShowLogin(true);
                    break;
                default:
                    // Use the token
                    if (!InitDropbox(AuthToken))
                    {
                        ShowLogin(false);
                        return;
                    }
                    // Swaps panels: the logon panel is docked to the bottom and hidden, and the
                    // file panel fills the form.
                    pnlLogon.Dock = DockStyle.Bottom;
                    pnlFiles.Visible = true;
                    pnlFiles.Dock = DockStyle.Fill;
                    pnlLogon.Visible = false;

                    // In file mode the tree starts at the account root. In folder mode it starts
                    // at the first entry returned by HelpPanel1.GetHistory and opens down to it.
                    if (!m_folderMode)
                    {
                        treeList1.Nodes.Clear();
                        labelControl1.Text = "";
                        listView1.ClearObjects();
                        lbDocTitle.Text = "";
                        btOK.Enabled = false;

                        pnlError.Clear();
                        pnlError.Visible = false;

                        // Not awaited, so Shown returns while the listing continues;
                        // m_processingDropbox stays set until the listing finishes.
                        ShowFoldersAndFiles();
                    }
                    else
                    {
                        treeList1.Nodes.Clear();
                        labelControl1.Text = "";
                        listView1.ClearObjects();
                        lbDocTitle.Text = "";
                        btOK.Enabled = false;

                        // First() throws InvalidOperationException when the history is empty, so
                        // folder mode needs at least one history entry here.
                        ShowFoldersAndFiles(HelpPanel1.GetHistory().First());
                    }
                    break;
            }

        }

        /// <summary>
        /// Frees the browser control as soon as the form closes.
        /// </summary>
        private void frmDropbox_FormClosed(object sender, FormClosedEventArgs e)
        {
            webView2.Dispose();
        }

        /// <summary>
        /// Shows the authorize link and a code field in a web dialog hosted by the main form, then
        /// loops until InitDropbox accepts a pasted code or the user cancels. Cancelling sets
        /// DialogResult to Cancel. An accepted code is stored in UserOptions.DropboxToken before
        /// the tree is listed. Because this is async void, callers such as the Shown handler and
        /// the help-panel link handler carry on before it finishes.
        /// </summary>
        private async void ShowLogin(bool TryLastLogin)
        {

            // Perform Authorisation with Dropbox (Oauth implicit admin flow)
            if (UserOptions.DropboxToken.Length == 0)
            {
                TryLastLogin = false;       // no point trying last time without a token
            }

            // Retrieve existing token
            pnlLogon.Dock = DockStyle.Fill;
            // The dialog is built on the main form's browser and carries the stored token. Its
            // Text is the HTML page whose form posts edToken and a hidden field n.
            tloginMessage show = new tloginMessage(FrmMain.instance.MailBeeWebBrowser1, UserOptions.DropboxToken);
            show.Text = @"
<div class=""intro"">
To access Dropbox, please use the link below.<br><br>
<a href=""https://www.dropbox.com/oauth2/authorize?client_id=" + ClinicOffice.MiscFunc.DecodeString(m_appKeyData, m_appKeyMask) + "&response_type=token\">" +
"https://www.dropbox.com/oauth2/authorize?client_id=" + ClinicOffice.MiscFunc.DecodeString(m_appKeyData, m_appKeyMask) + "&response_type=token" + @"</a>
<br><br>

<form name = ""input"" action = ""#"" method = ""POST"">
Paste your Dropbox security code here:<br>
<input type = ""text"" class=""f1"" name = ""edToken"" value = """ + (TryLastLogin ? @"IgnoreMe" : "") + @""">
<br>
<br>
<input type = ""text"" style=""display:none"" name = ""n"" value = ""1"">
<input type = ""submit"" value = ""Continue""> <a href=""#"" class=""details rev-link"" style=""margin-top: 18px; float: right;"">How do I find it?</a>
</form>
</div>
";
            show.SetSize(400, 32);
            FrmMain.instance.ShowWebDialog(ref show, "https://obvanex/dropbox");
            // Anything other than OK from the first prompt closes this form as cancelled.
            if (show.ShowAsDialog(true) != DialogResult.OK)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            // If a client already exists and the returned code equals the stored token, the
            // connection is reused without calling InitDropbox, and the root is listed.
            if ((m_DropboxClient != null) && (UserOptions.DropboxToken == show.ResultValue[0]))
            {
                // Credentials not changed, keep using existing connection
                pnlLogon.Dock = DockStyle.Bottom;
                pnlFiles.Visible = true;
                pnlFiles.Dock = DockStyle.Fill;
                pnlLogon.Visible = false;
                treeList1.Nodes.Clear();
                labelControl1.Text = "";
                listView1.ClearObjects();
                lbDocTitle.Text = "";
                btOK.Enabled = false;

                pnlError.Clear();
                pnlError.Visible = false;

                ShowFoldersAndFiles();
                return;
            }

            // User cancelled
            if (show.ResultValue == null)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            string ErrorMsg;

            // SetError shows status text in pnlError; it does nothing while pnlBottom is hidden.
            SetError("Connecting to Dropbox...");
            SetWaitCursor(true);
            // Also set directly, because SetWaitCursor only queues the change when it is called
            // off the UI thread.
            UseWaitCursor = true;

            // The loop exits only when InitDropbox succeeds. Each failure clears the stored token,
            // shows the logon panel again and prompts once more; a non-OK answer cancels the form.
            do
            {
                if (InitDropbox(show.ResultValue[0], ErrorMsg = ""))
                    break;

                // Failed so set security code in web browser
                UserOptions.DropboxToken = "";
                pnlLogon.Dock = DockStyle.Fill;
                pnlFiles.Visible = false;

                // Second prompt: the same page with a failure heading and an empty code field.
                tloginMessage show1 = new tloginMessage(FrmMain.instance.MailBeeWebBrowser1, UserOptions.DropboxToken, @"
<div class=""intro"">
<strong>Failed to login:</strong><br>"
+ ErrorMsg +
@"<br><br>"
+ @"
To access Dropbox, please use the link below.<br><br>
<a href=""https://www.dropbox.com/oauth2/authorize?client_id=" + ClinicOffice.MiscFunc.DecodeString(m_appKeyData, m_appKeyMask) + "&response_type=token\">" +
"https://www.dropbox.com/oauth2/authorize?client_id=" + ClinicOffice.MiscFunc.DecodeString(m_appKeyData, m_appKeyMask) + "&response_type=token" + @"</a>
<br><br>

<form name = ""input"" action = ""#"" method = ""POST"">
Paste your Dropbox security code here:<br>
<input type = ""text"" class=""f1"" name = ""edToken"" value = """ + @"""""" + @""">
<br>
<br>
<input type = ""text"" style=""display:none"" name = ""n"" value = ""1"">
<input type = ""submit"" value = ""Continue""> <a href=""#"" class=""details rev-link"" style=""margin-top: 18px; float: right;"">How do I find it?</a>
</form>
</div>
");
                show1.SetSize(410, 32);
                FrmMain.instance.ShowWebDialog(ref show1, "https://obvanex/dropbox");                   // prompt again
                if (show1.ShowAsDialog(true) != DialogResult.OK)
                {
                    DialogResult = DialogResult.Cancel;
                    return;
                }
                // The new dialog replaces show, so the next InitDropbox call and the final save
                // both read the newly pasted code.
                show = show1;
                SetError("Connecting to Dropbox...");
                // and try the new one...

            } while (true);

            // save new token
            UserOptions.DropboxToken = show.ResultValue[0];

            pnlLogon.Dock = DockStyle.Bottom;
            pnlFiles.Visible = true;
            pnlFiles.Dock = DockStyle.Fill;
            pnlLogon.Visible = false;

            // Same panel reset as in the Shown handler, but here the listing is awaited.
            if (!m_folderMode)
            {
                treeList1.Nodes.Clear();
                labelControl1.Text = "";
                listView1.ClearObjects();
                lbDocTitle.Text = "";
                btOK.Enabled = false;

                pnlError.Clear();
                pnlError.Visible = false;

                await ShowFoldersAndFiles("");
            }
            else
            {
                treeList1.Nodes.Clear();
                labelControl1.Text = "";
                listView1.ClearObjects();
                lbDocTitle.Text = "";
                btOK.Enabled = false;

                await ShowFoldersAndFiles(HelpPanel1.GetHistory().First());
            }

        }

        /// <summary>
        /// Adds one top-level node for InitialFolder, labelled "(root)" when it is empty and shown
        /// as a loading placeholder otherwise, and tags it with that path string. PopulateNode then
        /// lists its children. For a non-empty folder it goes on to descend the path with
        /// TrySelectFolder and expand the tree. Nodes are only ever added here, so callers clear
        /// treeList1 first. m_processingDropbox is cleared in finally even when a listing throws.
        /// </summary>
        private async Task ShowFoldersAndFiles(string InitialFolder = "")
        {

            DevExpress.XtraTreeList.Nodes.TreeListNode aNode = null;
            try
            {
                // The two columns are created once. Column 0 holds the display name, and hidden
                // column 1 holds a state string that BeforeExpand and TrySelectFolder compare with
                // "empty".
                if (treeList1.Columns.Count == 0)
                {
                    TreeListColumn nameCol = treeList1.Columns.Add();
                    nameCol.FieldName = "Name";
                    nameCol.Visible = true;

                    TreeListColumn col = treeList1.Columns.Add();
                    col.FieldName = "Data";
                    col.Visible = false;
                }

                if (InitialFolder == "")
                    aNode = treeList1.Nodes.Add(new object[] { "(root)", "" });
                else
                {
                    // The placeholder uses image index 7 for both its normal and selected images,
                    // and OK stays disabled until the folder has been listed.
                    aNode = treeList1.Nodes.Add(new object[] { "...loading " + InitialFolder + " folder", "progress" });
                    aNode.ImageIndex = 7;
                    aNode.SelectImageIndex = 7;
                    btOK.Enabled = false;
                }

                // The top node's Tag is a path string, while child nodes carry Metadata; every
                // handler checks which one it has.
                aNode.Tag = InitialFolder;

                if (m_sysImageHelper == null)
                    m_sysImageHelper = new SysImageListHelper(treeList1);

                aNode.StateImageIndex = 0;

                // Blocks BeforeExpand while this method lists folders, so the expansions it
                // triggers do not list nodes a second time.
                m_processingDropbox = true;

                await PopulateNode(aNode);

                // Only for a named folder: OK is enabled, then TrySelectFolder descends through
                // the path segments from the first top-level node.
                if (InitialFolder != "")
                {
                    btOK.Enabled = true;
                    await TrySelectFolder(InitialFolder);       // will also expand the node

                    treeList1.RefreshNode(aNode);
                    treeList1.FocusedNode = aNode;
                    treeList1.ExpandAll();
                    treeList1.LeftCoord = 0;                    // start at the left of the tree
                }

                // confirm each expansion to clear the flag if the expanded node is really empty (has no children).

                treeList1.OptionsBehavior.KeepSelectedOnClick = false;

                // Takes every node and selects and refreshes each folder node that already has
                // children.
                List<TreeListNode> nodes = treeList1.GetNodeList();

                m_ignoreTreeEvents = true;

                foreach (TreeListNode n in nodes)
                {
                    if ((n.Tag is Metadata) && (((Metadata)(n.Tag)).IsFolder) && n.HasChildren)
                    {
                        // click on checkbox which does ExpandAll()
                        treeList1.RefreshNode(n);               // call the BeforeExpand on this one...
                        (n.Selected) = true;
                    }
                }
            }
            finally
            {
                m_processingDropbox = false;
            }
        }
        /// <summary>
        /// Shows ErrorMsg in pnlError and hides the panel when the text is empty. A call from a
        /// worker thread is posted back to the UI thread with BeginInvoke.
        /// </summary>
        private void SetError(string ErrorMsg, string ToolTip = "")
        {

            if (!pnlBottom.Visible)
                return;     // if the form is not visible, we are either in teh process of showing it or hiding it and we would get an error

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => SetError(ErrorMsg, ToolTip)));
                return;
            }

            if (pnlError.Text != ErrorMsg)
                pnlError.Text = ErrorMsg;

            pnlError.SetTip(ToolTip);
            pnlError.Visible = ErrorMsg.Length != 0;
        }

        /// <summary>
        /// Sets UseWaitCursor. When called from another thread the change is posted, so it takes
        /// effect after this method returns.
        /// </summary>
        private void SetWaitCursor(bool Value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(SetWaitCursor), Value);
                return;
            }

            UseWaitCursor = Value;
        }

        /// <summary>
        /// Creates a client for AuthToken and blocks until GetCurrentAccountAsync completes, so an
        /// invalid token surfaces as an exception here and the method returns false. The account
        /// call runs on a thread-pool task while the UI thread waits for it.
        /// </summary>
        private bool InitDropbox(string AuthToken, string ErrorMsg = "")
        {
            try
            {
                // Replaces any earlier client before the token has been checked.
                m_DropboxClient = new DropboxClient(AuthToken);

                // Wait() rethrows a failure wrapped in an AggregateException, which the catch
                // below handles.
                Task.Run(async () =>
                {
                    m_DropboxAccount = await m_DropboxClient.Users.GetCurrentAccountAsync();
                }).Wait();

                return true;
            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;

                // return to dialog...
                return false;
            }

        }

        private void CleanupDropbox()
        {

        }

        /// <summary>
        /// Descends from the first top-level node through each non-empty segment of Path, matching
        /// child names without regard to case. A level is listed first when its column 1 is not
        /// "empty", and each matched folder's files are loaded into the list. It stops at the first
        /// segment with no matching child and focuses the deepest node reached. Example:
        /// "/Reports/Letters" splits into "", "Reports" and "Letters", and the empty part is
        /// skipped.
        /// </summary>
        private async Task TrySelectFolder(string Path)
        {
            string[] PathParts = Path.Split('/');

            DevExpress.XtraTreeList.Nodes.TreeListNode aNode;

            // An empty tree has nothing to descend into.
            if (treeList1.Nodes.Count == 0)
                return;

            aNode = treeList1.Nodes[0];

            foreach (string p in PathParts)
            {
                if (p == "")
                    continue;

                // Column 1 set to "empty" marks a node as already listed; any other value causes
                // its children to be cleared and fetched again.
                if (aNode.GetValue(1) == null || aNode.GetValue(1).ToString() != "empty")
                {
                    aNode.Nodes.Clear();
                    await PopulateNode(aNode);
                    aNode.SetValue(1, "empty");
                }

                DevExpress.XtraTreeList.Nodes.TreeListNode childNode = null;
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode n in aNode.Nodes)
                {
                    if ((n.Tag is Metadata) && string.Equals(((Metadata)(n.Tag)).Name, p, StringComparison.OrdinalIgnoreCase))
                    {
                        childNode = n;
                        break;
                    }
                }
                // No child matches this segment: stop, and focus the last node that did match.
                if (childNode == null)
                    break;

                aNode = childNode;
                // LoadFilesForNode is async void, so the loop moves on before the file list is
                // filled.
                LoadFilesForNode(aNode);
            }

            // Setting FocusedNode raises FocusedNodeChanged, which updates the labels and history
            // for the final node.
            treeList1.OptionsNavigation.AutoMoveRowFocus = true;
            treeList1.OptionsNavigation.EnterMoveNextColumn = true;

            treeList1.FocusedNode = aNode;


        }

        /// <summary>
        /// Updates the OK button, node images, history, path labels and file list for the newly
        /// focused node. The flag stops focus changes made inside this handler from running it
        /// again, and exceptions are shown in the main form's status text.
        /// </summary>
        private void treeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (m_in_treeList1_FocusedNodeChanged)
                return;
            m_in_treeList1_FocusedNodeChanged = true;
            try
            {
                // Initial OK state: always on in folder mode, otherwise only for a checked node.
                // It is overwritten below unless the early return is taken.
                btOK.Enabled = (m_folderMode) || e.Node.Checked;

                if (e.OldNode != null)
                    if (e.OldNode.ImageIndex == 4) // open
                        e.OldNode.ImageIndex = 5;     //closed
                e.Node.ImageIndex = 4; // open

                if (e.Node.Checked && !e.Node.Expanded)
                    return;                 // don't inspect deeper because we have selected the root of this subtree

                // A Metadata node adds its PathDisplay to the history; a top node adds its path
                // string, which is empty for the root.
                if (e.Node.Tag is Metadata)
                    HelpPanel1.AddHistory(((Metadata)(e.Node.Tag)).PathDisplay);
                else
                    HelpPanel1.AddHistory(((String)(e.Node.Tag)));

                lbDocTitle.Text = labelControl1.Text = (e.Node.Tag is Metadata) ? ((Metadata)(e.Node.Tag)).PathDisplay : ((String)(e.Node.Tag));

                // In folder mode, OK is enabled only for a Metadata folder node. In file mode it
                // is always enabled at this point.
                if ((m_folderMode) && (!(e.Node.Tag is Metadata) || (!((Metadata)(e.Node.Tag)).IsFolder)))
                    btOK.Enabled = false;
                else
                    btOK.Enabled = true;

                if ((e.Node.Tag is Metadata) && (((Metadata)(e.Node.Tag)).IsFolder))
                {
                    // clear previous files
                    listView1.ClearObjects();

                    // populate files
                    LoadFilesForNode(e.Node);
                }
            }
            catch (Exception ex)
            {
                FrmMain.instance.ShowStatusText(ex.Message);
            }
            finally
            {
                m_in_treeList1_FocusedNodeChanged = false;
            }
        }
        /// <summary>
        /// Lists aNode's folder and replaces the file list with one cDropboxFileInfo per entry. The
        /// entry count, or any error, is reported on the main form's status bar. Because this is
        /// async void, callers carry on before the list is filled.
        /// </summary>
        private async void LoadFilesForNode(DevExpress.XtraTreeList.Nodes.TreeListNode aNode)
        {

            try
            {
            // load all files and sub-folders into the file list
            ListFolderResult result = await m_DropboxClient.Files.ListFolderAsync(((Metadata)(aNode.Tag)).PathDisplay);

            FrmMain.instance.ShowStatusText(result.Entries.Count.ToString() + " item(s)");

            List<cDropboxFileInfo> folderItems = new List<cDropboxFileInfo>();

            foreach (Metadata item in result.Entries)
            {
                cDropboxFileInfo finfo = new cDropboxFileInfo();

                finfo.Name = item.Name;

                // FileType is the extension including its dot; for example, "report.pdf" gives
                // ".pdf".
                if (item.IsFile)
                {
                    finfo.FileType = System.IO.Path.GetExtension(item.Name);
                    finfo.Size = item.AsFile.Size;
                    finfo.LastModified = item.AsFile.ServerModified;
                }
                else
                {
                    finfo.FileType = "";
                    finfo.Size = 0;
                    finfo.LastModified = DateTime.MinValue;
                }

                folderItems.Add(finfo);
            }

            // Replaces the previous rows with the new ones.
            listView1.SetObjects(folderItems);
            listView1.AutoResizeColumns();
            listView1.Refresh();
            }
            catch (Exception ex)
            {
                FrmMain.instance.ShowStatusText(ex.Message);
            }
        }


        /// <summary>
        /// Ctrl-click toggles the node's check mark. In folder mode it also refuses the focus move,
        /// so the check mark changes but the focused node does not. The toggle is skipped while
        /// FocusedNodeChanged is running.
        /// </summary>
        private void treeList1_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            if ((!m_in_treeList1_FocusedNodeChanged) && (ModifierKeys & Keys.Control) == Keys.Control)
            {
                e.CanFocus = !m_folderMode;
                e.Node.Checked = !e.Node.Checked;
            }
        }

        /// <summary>
        /// Appends one child per entry in the folder's listing, tags it with its Metadata and picks
        /// a shell icon. Folders use the icon for the current directory and are marked HasChildren,
        /// so they show an expander before they are listed; files get the icon for their name.
        /// Existing children are kept, so callers clear them first when listing again. The path
        /// comes from PathDisplay or from the string tag, and "" lists the account root.
        /// </summary>
        private async Task PopulateNode(DevExpress.XtraTreeList.Nodes.TreeListNode aNode)
        {
            string path = (aNode.Tag is Metadata) ? ((Metadata)(aNode.Tag)).PathDisplay : (string)(aNode.Tag);

            ListFolderResult result = await m_DropboxClient.Files.ListFolderAsync(path);

            foreach (Metadata item in result.Entries)
            {
                // Column 1 starts as "folder" for every entry, which differs from "empty", so the
                // first expansion lists the node.
                DevExpress.XtraTreeList.Nodes.TreeListNode n = treeList1.AppendNode(new object[] { item.Name, "folder" }, aNode);
                if (item.IsFolder)
                {
                    n.ImageIndex = m_sysImageHelper.GetImageListIndex(Directory.GetCurrentDirectory(), FileAttributes.Directory, false);
                    n.SelectImageIndex = n.ImageIndex;
                    n.HasChildren = true;
                }
                else
                {
                    n.ImageIndex = m_sysImageHelper.GetImageListIndex(item.Name, FileAttributes.Normal, false);
                    n.SelectImageIndex = n.ImageIndex;
                }

                n.Tag = item;
            }
        }

        /// <summary>
        /// Lists a node's children the first time it expands, then writes "empty" into column 1 so
        /// later expansions reuse them. It does nothing while m_processingDropbox is set. Because
        /// this is async void, the expansion goes ahead before the listing returns.
        /// </summary>
        private async void treeList1_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            if (m_processingDropbox)
                return;

            m_processingDropbox = true;
            try
            {
                // Column 1 is set on every node this form creates, either by ShowFoldersAndFiles
                // or by PopulateNode.
                if (e.Node.GetValue(1).ToString() != "empty")
                {
                    e.Node.Nodes.Clear();                           // clean in case we are doing refresh

                    await PopulateNode(e.Node);
                    e.Node.SetValue(1, "empty");

                    e.Node.Checked = true;      // forces descendant checks to clear

                    await Task.Delay(100);
                    treeList1.RefreshNode(e.Node);                  // ensure its accepts the input state
                }
            }
            catch (Exception ex)
            {
                FrmMain.instance.ShowStatusText(ex.Message);
            }
            finally
            {
                m_processingDropbox = false;
            }
        }

        // Authorisation Support

        public string AuthToken { get; set; }

        /// <summary>
        /// A non-empty value means OK downloads the checked files. btOK_Click first lets the user
        /// pick a local folder, starting from UserOptions.BasePath, and replaces this value with
        /// the chosen path.
        /// </summary>
        public string SaveToFolder { get; set; } = "";
        /// <summary>
        /// Counts the checked rows in the file list, including checked folder rows that
        /// DownloadSelected skips.
        /// </summary>
        public int SelectedFileCount
        {
            get
            {
                return (listView1.CheckedObjects != null) ? listView1.CheckedObjects.Count : 0;
            }
        }

        /// <summary>
        /// Reads labelControl1, which the FormClosing handler blanks on any close other than OK, so
        /// callers get "" after Cancel.
        /// </summary>
        public string SelectedFolderPath    // Folder only mode
        {
            get
            {
                return labelControl1.Text;
            }
        }

        /// <summary>
        /// Call before the form is shown. It sets m_folderMode, which the Shown, focus and OK
        /// handlers read, hides the file panel until a listing is shown, and relabels OK as Select.
        /// </summary>
        public void SwitchToFolderMode()
        {
            m_folderMode = true;
            this.Text = "Select Dropbox folder";
            HelpPanel1.SetItems(new List<cHyperLink>() { });
            pnlFiles.Visible = false;
            pnlLogon.Dock = DockStyle.Fill;
            btOK.Text = "Select";
            btOK.Enabled = false;
        }

        /// <summary>
        /// Folder mode: OK returns a folder path instead of downloading files.
        /// </summary>
        bool m_folderMode = false;

        /// <summary>
        /// Handles a history link. With no stored token it starts login; in folder mode it rebuilds
        /// the tree from that path; when UserOptions.InsightEmail differs from DropboxEmail it goes
        /// through login again. Otherwise it turns the link text into a Dropbox path and descends
        /// to it. Example: "(root)" becomes "" and "/Letters/" becomes "/Letters".
        /// </summary>
        private void HelpPanel1_OnLinkClicked(object sender, string LinkText)
        {
            if (UserOptions.DropboxToken == "")
            {
                // prompt user for token
                ShowLogin(false);
                return;
            }

            if (m_folderMode)
            {
                // go back to the folder...
                ShowFoldersAndFiles(LinkText);
                return;
            }

            // redisplay the page if login used a different user account
            if (UserOptions.InsightEmail != UserOptions.DropboxEmail)
            {
                ShowLogin(true);
                return;
            }

            string pathDisplay;

            if (LinkText == "(root)")
                pathDisplay = "";
            else if (LinkText.EndsWith("/"))
                pathDisplay = LinkText.Substring(0, LinkText.Length - 1);
            else
                pathDisplay = LinkText;

            // Not awaited, so OK is disabled below before the descent finishes.
            TrySelectFolder(pathDisplay);       // will also expand the node

            this.btOK.Enabled = false;
        }

        /// <summary>
        /// Double-clicking a row acts like pressing OK, but only while a row is selected.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (listView1.SelectedObjects == null || listView1.SelectedObjects.Count == 0)
                return;
            btOK.PerformClick();
        }

        /// <summary>
        /// With SaveToFolder set, asks for a local target folder and stops if that dialog is
        /// cancelled. In folder mode, or with no target, it closes with OK at once; otherwise it
        /// closes with OK only after every checked file has downloaded.
        /// </summary>
        private async void btOK_Click(object sender, EventArgs e)
        {
            if (SaveToFolder != "")
            {
                // caller wants to browse for a folder...
                var dialog = new System.Windows.Forms.FolderBrowserDialog();

                // Called before UserOptions.BasePath is read for the dialog's starting folder.
                UserOptions.GetDefaultDocPaths();

                dialog.SelectedPath = UserOptions.BasePath + @"\";
                dialog.ShowNewFolderButton = true;
                dialog.Description = "Save Dropbox files to...";

                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;        // ignore click
                SaveToFolder = dialog.SelectedPath;
            }

            if (m_folderMode || (SaveToFolder == ""))
            {
                DialogResult = DialogResult.OK;
                return;
            }

            if (await DownloadSelected())
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Creates SaveToFolder if needed, then downloads each checked row from the folder named in
        /// labelControl1 and writes it under SaveToFolder with the same name. Rows with an empty
        /// FileType are skipped. The first failure stops the loop, shows its message in pnlError
        /// and returns false, leaving the form open; files already written stay on disk.
        /// </summary>
        private async Task<bool> DownloadSelected()
        {
            if (!Directory.Exists(SaveToFolder))
                Directory.CreateDirectory(SaveToFolder);

            // Example: label "/Letters" and item "a.pdf" give the Dropbox path "/Letters/a.pdf".
            string FolderName = labelControl1.Text;

            SetWaitCursor(true);
            SetError("Downloading " + SelectedFileCount.ToString() + " documents from Dropbox, please wait...");

            try
            {
            foreach (cDropboxFileInfo item in listView1.CheckedObjects)
            {
                if (item.FileType == "") // if this is a folder...
                    continue;

                using (var response = await m_DropboxClient.Files.DownloadAsync(FolderName + "/" + item.Name))
                using (var fileStream = File.Create(Path.Combine(SaveToFolder, item.Name)))
                {
                    // The whole file is read into memory before it is written.
                    byte[] content = await response.GetContentAsByteArrayAsync();
                    fileStream.Write(content, 0, content.Length);
                }
            }
            }
            catch (Exception ex)
            {
                SetWaitCursor(false);
                SetError(ex.Message);
                return false;
            }

            SetWaitCursor(false);

            return true;
        }

        /// <summary>
        /// Any close without OK blanks labelControl1, so SelectedFolderPath reads "" after Cancel
        /// or the window's close box.
        /// </summary>
        private void frmDropbox_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                labelControl1.Text = "";        // cancelled
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlError = new DraraTix.InfoPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlLogon = new System.Windows.Forms.Panel();
            this.webView2 = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.pnlReadingDropbox = new System.Windows.Forms.Panel();
            this.lbReadingDropbox = new DevExpress.XtraEditors.LabelControl();
            this.progressPanel2 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.pnlFiles = new System.Windows.Forms.Panel();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.listView1 = new BrightIdeasSoftware.ObjectListView();
            this.colName = new BrightIdeasSoftware.OLVColumn();
            this.colFileType = new BrightIdeasSoftware.OLVColumn();
            this.colSize = new BrightIdeasSoftware.OLVColumn();
            this.colLastModified = new BrightIdeasSoftware.OLVColumn();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lbDocTitle = new DevExpress.XtraEditors.LabelControl();
            this.HelpPanel1 = new DraraTix.HelpPanel();
            this.pnlBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlLogon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webView2)).BeginInit();
            this.pnlReadingDropbox.SuspendLayout();
            this.pnlFiles.SuspendLayout();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
            this.SuspendLayout();
            // 
            // captionBar1
            // 
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Location = new System.Drawing.Point(0, 0);
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.Size = new System.Drawing.Size(800, 40);
            this.captionBar1.TabIndex = 0;
            this.captionBar1.Text = "Dropbox";
            // 
            // HelpPanel1
            // 
            this.HelpPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.HelpPanel1.Location = new System.Drawing.Point(0, 40);
            this.HelpPanel1.Name = "HelpPanel1";
            this.HelpPanel1.Size = new System.Drawing.Size(800, 42);
            this.HelpPanel1.TabIndex = 1;
            this.HelpPanel1.OnLinkClicked += this.HelpPanel1_OnLinkClicked;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Enabled = false;
            this.btOK.Location = new System.Drawing.Point(612, 10);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(82, 34);
            this.btOK.TabIndex = 1;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(706, 10);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(82, 34);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Cancel";
            // 
            // pnlError
            // 
            this.pnlError.Location = new System.Drawing.Point(12, 10);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(588, 34);
            this.pnlError.TabIndex = 0;
            this.pnlError.Visible = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlError);
            this.pnlBottom.Controls.Add(this.btOK);
            this.pnlBottom.Controls.Add(this.btCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 506);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(800, 54);
            this.pnlBottom.TabIndex = 3;
            // 
            // lbReadingDropbox
            // 
            this.lbReadingDropbox.Location = new System.Drawing.Point(60, 16);
            this.lbReadingDropbox.Name = "lbReadingDropbox";
            this.lbReadingDropbox.Size = new System.Drawing.Size(160, 13);
            this.lbReadingDropbox.TabIndex = 1;
            this.lbReadingDropbox.Text = "Reading Dropbox, please wait...";
            // 
            // progressPanel2
            // 
            this.progressPanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel2.Appearance.Options.UseBackColor = true;
            this.progressPanel2.Caption = "";
            this.progressPanel2.Description = "";
            this.progressPanel2.Location = new System.Drawing.Point(12, 6);
            this.progressPanel2.Name = "progressPanel2";
            this.progressPanel2.Size = new System.Drawing.Size(40, 34);
            this.progressPanel2.TabIndex = 0;
            // 
            // pnlReadingDropbox
            // 
            this.pnlReadingDropbox.Controls.Add(this.lbReadingDropbox);
            this.pnlReadingDropbox.Controls.Add(this.progressPanel2);
            this.pnlReadingDropbox.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlReadingDropbox.Location = new System.Drawing.Point(0, 0);
            this.pnlReadingDropbox.Name = "pnlReadingDropbox";
            this.pnlReadingDropbox.Size = new System.Drawing.Size(800, 46);
            this.pnlReadingDropbox.TabIndex = 1;
            this.pnlReadingDropbox.Visible = false;
            // 
            // webView2
            // 
            this.webView2.CreationProperties = null;
            this.webView2.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView2.Location = new System.Drawing.Point(0, 46);
            this.webView2.Name = "webView2";
            this.webView2.Size = new System.Drawing.Size(800, 378);
            this.webView2.TabIndex = 0;
            this.webView2.ZoomFactor = 1D;
            // 
            // pnlLogon
            // 
            this.pnlLogon.Controls.Add(this.webView2);
            this.pnlLogon.Controls.Add(this.pnlReadingDropbox);
            this.pnlLogon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLogon.Location = new System.Drawing.Point(0, 0);
            this.pnlLogon.Name = "pnlLogon";
            this.pnlLogon.Size = new System.Drawing.Size(800, 424);
            this.pnlLogon.TabIndex = 0;
            // 
            // treeList1
            // 
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(0, 0);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsView.ShowColumns = false;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.Size = new System.Drawing.Size(260, 400);
            this.treeList1.TabIndex = 0;
            this.treeList1.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.treeList1_BeforeExpand);
            this.treeList1.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.treeList1_BeforeFocusNode);
            this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
            // 
            // colName
            // 
            this.colName.AspectName = "Name";
            this.colName.Text = "Name";
            this.colName.Width = 240;
            // 
            // colFileType
            // 
            this.colFileType.AspectName = "FileType";
            this.colFileType.Text = "Type";
            this.colFileType.Width = 60;
            // 
            // colSize
            // 
            this.colSize.AspectName = "Size";
            this.colSize.Text = "Size";
            this.colSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colSize.Width = 80;
            // 
            // colLastModified
            // 
            this.colLastModified.AspectName = "LastModified";
            this.colLastModified.Text = "Last Modified";
            this.colLastModified.Width = 120;
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.Location = new System.Drawing.Point(0, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(530, 20);
            this.labelControl1.TabIndex = 1;
            // 
            // listView1
            // 
            this.listView1.AllColumns.Add(this.colName);
            this.listView1.AllColumns.Add(this.colFileType);
            this.listView1.AllColumns.Add(this.colSize);
            this.listView1.AllColumns.Add(this.colLastModified);
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colFileType,
            this.colSize,
            this.colLastModified});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 20);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(530, 380);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 24);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.treeList1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.listView1);
            this.splitContainerControl1.Panel2.Controls.Add(this.labelControl1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(800, 400);
            this.splitContainerControl1.SplitterPosition = 260;
            this.splitContainerControl1.TabIndex = 1;
            // 
            // lbDocTitle
            // 
            this.lbDocTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbDocTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbDocTitle.Location = new System.Drawing.Point(0, 0);
            this.lbDocTitle.Name = "lbDocTitle";
            this.lbDocTitle.Padding = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.lbDocTitle.Size = new System.Drawing.Size(800, 24);
            this.lbDocTitle.TabIndex = 0;
            // 
            // pnlFiles
            // 
            this.pnlFiles.Controls.Add(this.splitContainerControl1);
            this.pnlFiles.Controls.Add(this.lbDocTitle);
            this.pnlFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiles.Location = new System.Drawing.Point(0, 0);
            this.pnlFiles.Name = "pnlFiles";
            this.pnlFiles.Size = new System.Drawing.Size(800, 424);
            this.pnlFiles.TabIndex = 1;
            this.pnlFiles.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlFiles);
            this.panel1.Controls.Add(this.pnlLogon);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 82);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 424);
            this.panel1.TabIndex = 2;
            // 
            // frmDropbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.HelpPanel1);
            this.Controls.Add(this.captionBar1);
            this.MinimizeBox = false;
            this.Name = "frmDropbox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dropbox";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDropbox_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDropbox_FormClosed);
            this.Shown += new System.EventHandler(this.frmDropbox_Shown);
            this.pnlBottom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlLogon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webView2)).EndInit();
            this.pnlReadingDropbox.ResumeLayout(false);
            this.pnlReadingDropbox.PerformLayout();
            this.pnlFiles.ResumeLayout(false);
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
