/*
 * A Windows Forms dialog that signs in to Dropbox, shows the Dropbox folder tree on the left and
 * the focused folder's contents on the right, and then either downloads the selected files to a
 * local folder or hands back the focused Dropbox folder path. When the form is shown,
 * InitWebBrowser places a login browser in pnlLogon. Clicking the help link runs ShowLogin, which
 * reads a stored token, builds the client in InitDropbox and then fills the tree through
 * ShowFoldersAndFiles. Every tree node keeps its Dropbox path in Tag, with an empty string for the
 * root. PopulateNode adds child folder nodes the first time a node is filled, and LoadFilesForNode
 * fills the list. Several boolean flags keep the tree event handlers from loading the same node
 * twice while code moves focus or an await is still pending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Dropbox.Api;
using Dropbox.Api.Files;
using Dropbox.Api.Stone;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json;
using DraraTix;
using ZenleVo;

namespace ClinicOffice
{
    /// <summary>
    /// Used as a dialog: the caller reads DialogResult, and in folder mode also SaveToFolder, once
    /// the form has closed.
    /// </summary>
    public class frmDropbox_OLD : XtraForm
    {
        #region Private Members
        /// <summary>
        /// The one client that every listing and download call uses. InitDropbox replaces it and
        /// CleanupDropbox disposes it. While it is null the tree and list methods return at once.
        /// </summary>
        private DropboxClient m_DropboxClient = null;
        /// <summary>
        /// Filled by the account request in InitDropbox. That request succeeding is the test that
        /// the token works.
        /// </summary>
        private global::Dropbox.Api.Users.FullAccount m_DropboxAccount;
        private bool m_processingDropbox = false;
        private SysImageListHelper m_sysImageHelper;
        private WebBrowser m_std_webBrowser;
        private object m_chromiumBrowser;
        /// <summary>
        /// Set while code moves tree focus on its own, so that treeList1_BeforeFocusNode does not
        /// start a second file load.
        /// </summary>
        private bool m_ignoreTreeEvents = false;
        /// <summary>
        /// True while LoadFilesForNode is between its start and its finally block.
        /// treeList1_FocusedNodeChanged ignores focus changes during that time.
        /// </summary>
        private bool m_in_treeList1_FocusedNodeChanged = false;
        /// <summary>
        /// Stops treeList1_BeforeExpand from starting another PopulateNode while one expansion is
        /// still awaiting.
        /// </summary>
        private bool m_in_treeList1_BeforeExpand = false;
        private string m_styleSheetHref;
        private string m_styleSheet;
        /// <summary>
        /// Set by SwitchToFolderMode. Once it is set, double-clicking a folder row no longer moves
        /// the tree.
        /// </summary>
        private bool m_folderMode;

        private System.ComponentModel.IContainer components = null;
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
        #endregion Private Members

        #region Constructors/Destructors

        public frmDropbox_OLD()
        {
            InitializeComponent();
        }
        #endregion Constructors/Destructors
        #region Public Properties
        /// <summary>
        /// Used to build the login HTML in the standard browser, and by TrySelectFolder to
        /// reconnect when no client exists. ShowLogin declares a local variable with the same name
        /// and does not read this property.
        /// </summary>
        public string AuthToken { get; set; }
        /// <summary>
        /// On entry it is the Dropbox folder to select after login and the starting folder for the
        /// local download dialog. On OK with no rows selected it receives the focused tree path.
        /// </summary>
        public string SaveToFolder { get; set; }
        /// <summary>
        /// btOK_Click uses a count above zero to choose between downloading files and returning a
        /// folder.
        /// </summary>
        public int SelectedFileCount
        {
            get
            {
                int selectedRowCount = listView1.SelectedIndices.Count;
                return selectedRowCount;
            }
        }

        /// <summary>
        /// Returns an empty string for the root node, the lower-case Dropbox path for any other
        /// node, and null when no node has focus.
        /// </summary>
        public string SelectedFolderPath
        {
            get
            {
                return treeList1.FocusedNode?.Tag as string;
            }
        }
        #endregion Public Properties
        #region Private Properties
        /// <summary>
        /// Returns a constant true, so frmDropbox_OLD_Shown always takes the Chromium caption
        /// branch, whichever browser InitWebBrowser actually hosted.
        /// </summary>
        private bool UsingChromium
        {
            get
            {
                return true;
            }
        }

        #endregion Private Properties

        #region Private Methods
        /// <summary>
        /// Returns at once if a Chromium control already exists. pnlLogon stays hidden while the
        /// browser is built and is shown again at the end, on the error path too.
        /// </summary>
        private void InitWebBrowser()
        {
            if (m_chromiumBrowser != null)
                return;

            try
            {
                this.pnlLogon.Visible = false;

                Type m_chromeBrowserType;

                // Looks up the Chromium control first by assembly-qualified name, then by its bare
                // type name. If both lookups return null, the standard WebBrowser is used instead.
                m_chromeBrowserType = TypeAssistant.FindType("System.Windows.Forms.ChromiumWebBrowser, DropboxLoginBrowser");
                if (m_chromeBrowserType == null)
                    m_chromeBrowserType = TypeAssistant.FindType("System.Windows.Forms.ChromiumWebBrowser");

                if (m_chromeBrowserType != null)
                {
                    cDropboxAuthHelper_CEF dropboxAuth = new cDropboxAuthHelper_CEF();
                    // The control is created by reflection, with the initial HTML path as its only
                    // constructor argument. The later dynamic calls bind Parent, BringToFront and
                    // Dock at run time because the type is not known at compile time.
                    m_chromiumBrowser = Activator.CreateInstance(m_chromeBrowserType, dropboxAuth.GetInitialHTMLPath());

                    dynamic browser = m_chromiumBrowser;
                    browser.Parent = this.pnlLogon;
                    browser.BringToFront();
                    browser.Dock = DockStyle.Fill;
                }
                else
                {
                    m_std_webBrowser = new WebBrowser();
                    m_std_webBrowser.Visible = true;
                    pnlLogon.Controls.Add(m_std_webBrowser);
                    m_std_webBrowser.Dock = DockStyle.Fill;
                    // The handler is attached before Navigate so that the first completed page
                    // load already gets the login HTML.
                    m_std_webBrowser.DocumentCompleted += m_std_webBrowser_DocumentCompleted;
                    m_std_webBrowser.Navigate(DropboxAuth.CodeGenerateURL());
                }

            }
            catch (Exception ex)
            {
                string m_errorMessage = "Exception initializing browser.\r\n\r\nMessage = " + ex.Message;
                string m_debugMessage = "";

                // Try to find embedded exceptions.
                while (ex.InnerException != null)
                {
                    // Each inner exception adds its message to the user text and its stack trace
                    // to the debug part. The outermost stack trace is not included.
                    ex = ex.InnerException;
                    m_errorMessage += "\r\n\r\nMessage = " + ex.Message;
                    m_debugMessage += "\r\n\r\nStack Trace = " + ex.StackTrace;
                }

                // Retry queues InitWebBrowser through BeginInvoke, so it runs after this handler
                // has returned and the message box is gone. Cancel closes the form.
                if (MessageBox.Show(m_errorMessage + "\r\n\r\n" + m_debugMessage, "Error Loading Browser Host", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == System.Windows.Forms.DialogResult.Retry)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        InitWebBrowser();
                    }));
                } else
                    Close();

            }
            this.pnlLogon.Visible = true;
        }

        /// <summary>
        /// Runs on every completed navigation of the standard browser. It replaces the page body
        /// with the HTML from GetLoginHTML(AuthToken), passing it to eval as the contents of a
        /// double-quoted JavaScript string.
        /// </summary>
        private void m_std_webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            cDropboxAuthHelper_CEF dropboxAuth = new cDropboxAuthHelper_CEF();

            var localScript =
$"var body = document.getElementsByTagName('body')[0]; body.innerHTML = \"" + dropboxAuth.GetLoginHTML(AuthToken) + "\";";

            m_std_webBrowser.Document.InvokeScript("eval", new object[] { localScript });

            return;
        }

        /// <summary>
        /// The browser is created first. Then the stylesheet link and text are read into fields,
        /// and the caption is set.
        /// </summary>
        private void frmDropbox_OLD_Shown(object sender, EventArgs e)
        {
            InitWebBrowser();

            m_styleSheetHref = WebAssistant.HREF("StdClinic.css");
            m_styleSheet = WebAssistant.StyleSheet("StdClinic.css");

            // Test if we are using CEF or the standard IE Libraries.
            if (UsingChromium)
            {
                this.Text = "Dropbox Integration (Chromium)";

            }
            else
            {
                this.Text = "Dropbox Integration (MSIE)";
            }
        }

        /// <summary>
        /// The list is emptied before the client is disposed.
        /// </summary>
        private void frmDropbox_OLD_FormClosed(object sender, FormClosedEventArgs e)
        {
            listView1.SetObjects(null);

            CleanupDropbox();
        }

        /// <summary>
        /// Declared async void, so the link click that calls it does not wait for login or tree
        /// loading. A non-empty stored token leads to InitDropbox and then the tree. A failed
        /// InitDropbox disposes any client.
        /// </summary>
        private async void ShowLogin(bool TryLastLogin)
        {
            string AuthToken = "";
            if (TryLastLogin)
            {
                cDropboxAuthHelper_CEF dropboxAuth = new cDropboxAuthHelper_CEF();
                AuthToken = dropboxAuth.GetAuthToken();
            }

            if (TryLastLogin)
            { 
                if (!String.IsNullOrEmpty(AuthToken))
                {
                    if (InitDropbox(AuthToken))
                        await ShowFoldersAndFiles(SaveToFolder);
                    else
                        CleanupDropbox();
                }
                else
                    ShowLogin(false);
                return;
            }
        }

        private void HelpPanel1_OnLinkClicked(object sender, string LinkText)
        {
            ShowLogin(true);
        }

        /// <summary>
        /// Rebuilds the tree from scratch under a single "Dropbox" root whose Tag is an empty
        /// string, the path the Dropbox API uses for the root. It fills and expands the root, then
        /// walks toward InitialFolder.
        /// </summary>
        private async Task ShowFoldersAndFiles(string InitialFolder = "")
        {
            treeList1.ClearNodes();
            TreeListNode aNode = treeList1.AppendNode(new object[] { "Dropbox" }, null);
            aNode.Tag = string.Empty;

            await PopulateNode(aNode);
            aNode.Expanded = true;

            await TrySelectFolder(InitialFolder);
        }

        /// <summary>
        /// When called off the UI thread, it re-runs itself there through Invoke. It replaces the
        /// help panel with the error panel and resets the cursor.
        /// </summary>
        private void SetError(string ErrorMsg, string ToolTip = "")
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => SetError(ErrorMsg, ToolTip)));
                return;
            }

            this.SetWaitCursor(false);
            this.HelpPanel1.Visible = false;
            this.pnlError.Visible = true;
            this.pnlError.Text = ErrorMsg;
        }

        private void SetWaitCursor(bool Value)
        {
            if (Value)
                this.Cursor = Cursors.WaitCursor;
            else
                this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Returns true only when a client was built and the current-account request succeeded.
        /// Every failure is shown through SetError.
        /// </summary>
        private bool InitDropbox(string AuthToken, string ErrorMsg = "")
        {
            string Token = string.Empty;

            ErrorMsg = "";
            this.pnlLogon.Visible = false;

            //  The AccessToken is stored along with the ApplicationKey.
            string separ = ", ";

            // Splitting on the characters ", " splits on each comma and each space separately. For
            // example, "abc, key" gives ["abc", "", "key"], which has length 3, so Token is "abc".
            // A string with no comma or space gives one piece, and Token stays empty.
            string[] strlist = AuthToken.Split(separ.ToCharArray());

            if (strlist.Length >= 2)
                Token = strlist[0];

            // Any earlier client is disposed first, so at most one client is alive at a time.
            if (m_DropboxClient != null)
            {
                m_DropboxClient.Dispose();
                m_DropboxClient = null;
            }

            try
            {
                m_DropboxClient = new DropboxClient(Token);
                try
                {
                    // Blocks the UI thread until the account call finishes. Running the async call
                    // on the thread pool keeps its continuation off the UI synchronization context
                    // that Wait is blocking.
                    Task.Run(async () =>
                    {
                        m_DropboxAccount = await m_DropboxClient.Users.GetCurrentAccountAsync();
                    }).Wait();
                }
                catch (Exception ex)
                {
                    // Something went wrong while logging in; display an error and quit
                    ErrorMsg = "Encountered the following error while attempting to login:\r\n" + ex.Message;
                    SetError(ErrorMsg);
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMsg = "Encountered the following exception while initializing session:\r\n" + ex.Message;
                SetError(ErrorMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Calling it again does nothing, because the field is null after the first call.
        /// </summary>
        private void CleanupDropbox()
        {
            if (m_DropboxClient != null)
            {
                m_DropboxClient.Dispose();
                m_DropboxClient = null;
            }
        }

        /// <summary>
        /// Walks Path one segment at a time from the root, filling each level and matching children
        /// case-insensitively on the accumulated path. For example, "/Docs/Scans" is matched first
        /// against "/docs" and then against "/docs/scans". If Scans is missing, the walk stops and
        /// focus goes to the "/docs" node.
        /// </summary>
        private async Task TrySelectFolder(string Path)
        {
            if ((m_DropboxClient == null) && (!String.IsNullOrEmpty(AuthToken)))
                InitDropbox(AuthToken);

            if (m_DropboxClient != null)
            {
                TreeListNode aNode = treeList1.Nodes.FirstNode;
                if (aNode == null)
                    return;

                var root = string.IsNullOrEmpty(Path);
                Path = root ? string.Empty : Path;

                // Select the node that equals Path.
                this.m_ignoreTreeEvents = true;
                string xPath = "";
                string[] aPath = Path.Split('/');
                foreach (var s in aPath)
                {
                    if (s == "")
                        continue;
                    xPath += "/" + s;

                    await PopulateNode(aNode);

                    bool Found = false;
                    TreeListNode aChild = aNode.FirstNode;
                    while (aChild != null)
                    {
                        if (String.Equals(aChild.Tag as string, xPath, StringComparison.OrdinalIgnoreCase))
                        {
                            aNode = aChild;
                            Found = true;
                            break;
                        }
                        aChild = aChild.NextNode;
                    }
                    if (!Found)
                        break;
                }
                // Cleared before SetFocusedNode so that the final focus change loads the file list
                // through treeList1_BeforeFocusNode.
                this.m_ignoreTreeEvents = false;

                treeList1.SetFocusedNode(aNode);
            }
        }

        /// <summary>
        /// This handler does not check m_ignoreTreeEvents, so focus changes made by code still load
        /// files here unless a load is already running.
        /// </summary>
        private void treeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (this.m_in_treeList1_FocusedNodeChanged)
                return;

            m_ignoreTreeEvents = true;
            LoadFilesForNode(e.Node);
            m_ignoreTreeEvents = false;
        }

        /// <summary>
        /// Async void, so callers that set m_ignoreTreeEvents around it clear the flag at its first
        /// await, before the listing has arrived.
        /// </summary>
        private async void LoadFilesForNode(TreeListNode aNode)
        {
            if (aNode is null)
                return;
            if (m_DropboxClient == null)
                return;

            this.lbReadingDropbox.Visible = true;
            this.m_in_treeList1_FocusedNodeChanged = true;
            try
            {
                string Path = aNode.Tag as string;
                // A node whose Tag is null is listed as the root.
                var list = await m_DropboxClient.Files.ListFolderAsync(Path ?? string.Empty);

                List<cDropboxFileInfo> items = new List<cDropboxFileInfo>();
                // Folders come first and files second, each group ordered by name.
                foreach (var item in list.Entries.Where(x => x.IsFolder).OrderBy(x => x.Name))
                    items.Add(new cDropboxFileInfo(item));
                foreach (var item in list.Entries.Where(x => x.IsFile).OrderBy(x => x.Name))
                    items.Add(new cDropboxFileInfo(item));

                listView1.SetObjects(items);

                // Also fills the node's tree children. PopulateNode sends its own listing request
                // for the same folder.
                await PopulateNode(aNode);
            }
            catch (Exception ex)
            {
                SetError("Encountered the following error while reading Dropbox:\r\n" + ex.Message);
            }
            finally
            {
                this.lbReadingDropbox.Visible = false;
                this.m_in_treeList1_FocusedNodeChanged = false;
            }
        }

        /// <summary>
        /// Runs before focus moves, and loads the target node's files unless code is the one moving
        /// focus.
        /// </summary>
        private void treeList1_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            if (!this.m_ignoreTreeEvents)
            {
                m_ignoreTreeEvents = true;
                LoadFilesForNode(e.Node);
                m_ignoreTreeEvents = false;
            }
        }

        /// <summary>
        /// Only folder entries become child nodes. Tag holds PathLower, and HasChildren is set to
        /// true so the expand button shows before the children are known.
        /// </summary>
        private async Task PopulateNode(TreeListNode aNode)
        {
            if (aNode is null)
                return;
            if (m_DropboxClient == null)
                return;

            string Path = aNode.Tag as string;
            var root = string.IsNullOrEmpty(Path);
            Path = root ? string.Empty : Path;

            var list = await m_DropboxClient.Files.ListFolderAsync(Path);

            // Children are added only on the first call for a node. Later calls still send the
            // listing request but discard the result.
            if (aNode.Nodes.Count > 0)
                return;

            foreach (var item in list.Entries)
            {
                if (item.IsFolder)
                {
                    TreeListNode ChildNode = treeList1.AppendNode(new object[] { item.Name }, aNode);
                    ChildNode.Tag = item.PathLower;
                    ChildNode.HasChildren = true;
                }
            }
        }

        /// <summary>
        /// Async void, so the expansion itself can go ahead before the awaited children arrive.
        /// They are appended when the await completes.
        /// </summary>
        async private void treeList1_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            if (this.m_in_treeList1_BeforeExpand)
                return;

            this.m_in_treeList1_BeforeExpand = true;

            this.lbReadingDropbox.Visible = true;
            try
            {
                await PopulateNode(e.Node);
            }
            finally
            {
                this.lbReadingDropbox.Visible = false;
                this.m_in_treeList1_BeforeExpand = false;
            }
        }

        /// <summary>
        /// Meant to be called before the dialog is shown. It hides the name and type columns,
        /// widens Last Modified by the list width, sets the form to half the standard screen width,
        /// and hides pnlFiles, which contains both the tree and the list.
        /// </summary>
        public void SwitchToFolderMode()
        {
            this.Text = Translate.Text("Select Save To Folder");
            this.lbDocTitle.Text = Translate.Text("Select Save To Folder");
            colName.IsVisible = false;
            colFileType.IsVisible = false;
            listView1.CheckBoxes = false;
            listView1.GroupImageList = null;
            this.colLastModified.Width += listView1.Width;
            m_folderMode = true;
            listView1.LargeImageList = null;
            this.Width = SharedVariables.StandardScreen.Width / 2;
            this.pnlFiles.Visible = false;
        }

        /// <summary>
        /// Only child nodes already present under the focused node are searched, matching on
        /// PathLower. The m_ignoreTreeEvents flag stops treeList1_BeforeFocusNode from loading
        /// files, and treeList1_FocusedNodeChanged loads the new folder instead.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            cDropboxFileInfo item = this.listView1.SelectedObject as cDropboxFileInfo;
            if (item != null && item.IsDirectory && !this.m_folderMode)
            {
                m_ignoreTreeEvents = true;

                if (treeList1.FocusedNode.HasChildren)
                {
                    Metadata client = item.CloudItem as Metadata;
                    TreeListNode aNode = treeList1.FocusedNode.FirstNode;
                    while (aNode != null)
                    {
                        if (client != null && (aNode.Tag as string) == client.PathLower)
                        {
                            treeList1.SetFocusedNode(aNode);
                            break;
                        }

                        aNode = aNode.NextNode;
                    }
                }


                m_ignoreTreeEvents = false;
            }
        }

        /// <summary>
        /// With rows selected, the form closes only if DownloadSelected returns true. With no rows
        /// selected, the focused tree path becomes SaveToFolder.
        /// </summary>
        private async void btOK_Click(object sender, EventArgs e)
        {
            if (this.SelectedFileCount > 0)
            {
                if (await this.DownloadSelected())
                {
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
                return;
            }

            this.SaveToFolder = this.SelectedFolderPath;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The local folder picker starts at SaveToFolder. For each existing target file the user
        /// can overwrite it, save under a numbered name, or cancel the whole batch, which returns
        /// false.
        /// </summary>
        private async Task<bool> DownloadSelected()
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.SelectedPath = SaveToFolder;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                FileStream the_file = null;

                SetWaitCursor(true);
                try
                {
                    foreach (cDropboxFileInfo dItem in this.listView1.SelectedObjects)
                    {
                        Metadata item = (Metadata)dItem.CloudItem;
                        // Test to see if the file already exists.
                        string the_filename = dlg.SelectedPath + @"\" + item.Name;
                        FileInfo FileExists = new FileInfo(the_filename);
                        if (FileExists.Exists)
                        {
                            System.Windows.Forms.DialogResult Buttons = MessageBox.Show("The file: " + the_filename + "\r\n\r\nalready exists.\r\n\r\nClick Yes to Overwite, No to Rename or Cancel to abort this download", "HI3 Pro", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button3);
                            if (Buttons == System.Windows.Forms.DialogResult.No)
                            {
                                string FileName = item.Name;
                                string Ext = Path.GetExtension(FileName);
                                string NewName = Path.GetFileNameWithoutExtension(FileName) + "-" + item.Name;

                                string NewFile = dlg.SelectedPath + @"\" + NewName;
                                // Takes the first free numbered name. For example, if "report.pdf"
                                // exists, it tries "report-001.pdf", then "report-002.pdf", and so
                                // on. D3 pads the number to at least three digits, so 1000 becomes
                                // "1000".
                                for (int i = 1; i < Int32.MaxValue; i++)
                                {
                                    NewName = Path.GetFileNameWithoutExtension(FileName) + "-" + i.ToString("D3") + Ext;
                                    NewFile = dlg.SelectedPath + @"\" + NewName;
                                    FileInfo FileNameExists = new FileInfo(NewFile);
                                    if (!FileNameExists.Exists)
                                        break;
                                }

                                the_filename = NewFile;
                            }
                            else if (Buttons == System.Windows.Forms.DialogResult.Cancel)
                                return false;
                        }

                        // FileMode.Create truncates an existing file, which is how the overwrite
                        // choice takes effect.
                        the_file = new FileStream(the_filename, FileMode.Create, FileAccess.Write);

                        var response = await m_DropboxClient.Files.DownloadAsync(item.PathLower);

                        // The whole file is read into memory before it is written.
                        byte[] bytes = await response.GetContentAsByteArrayAsync();
                        the_file.Write(bytes, 0, bytes.Length);
                        the_file.Close();
                        the_file = null;
                    }
                }
                catch (OperationCanceledException)
                {
                    return false;
                }
                catch (Exception ex)
                {
                    string Error = "Exception encountered downloading file %s. (" + ex.Message + ")";

                    MessageBox.Show(Error);
                }
                finally
                {
                    // Closes a stream that an exception left open partway through a download.
                    if (the_file != null)
                        the_file.Close();
                    SetWaitCursor(false);
                }
            }

            return true;
        }

        /// <summary>
        /// Closing is cancelled whenever lbReadingDropbox reports itself as visible.
        /// </summary>
        private void frmDropbox_OLD_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.lbReadingDropbox is null)
            {
            }
            else
            {
                if (this.lbReadingDropbox.Visible)
                    e.Cancel = true;
            }
        }
#endregion

#region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here. The Dropbox client is released in
            // frmDropbox_OLD_FormClosed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btOK has DialogResult None, so the form closes only through btOK_Click, while btCancel
        /// closes it directly as the CancelButton. The Last Modified converter shows a FileMetadata
        /// value as its short date and time. The size converter formats with "#,#", so 1234567
        /// becomes "1,234,567" and 0 becomes an empty string. The type column shows "File Folder"
        /// for folders and the upper-case extension plus " File" for files, so "scan.pdf" shows
        /// "PDF File".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.HelpPanel1 = new DraraTix.HelpPanel();
            this.pnlError = new DraraTix.InfoPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlLogon = new System.Windows.Forms.Panel();
            this.pnlFiles = new System.Windows.Forms.Panel();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.lbDocTitle = new DevExpress.XtraEditors.LabelControl();
            this.pnlReadingDropbox = new System.Windows.Forms.Panel();
            this.lbReadingDropbox = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.listView1 = new BrightIdeasSoftware.ObjectListView();
            this.colName = new BrightIdeasSoftware.OLVColumn();
            this.colLastModified = new BrightIdeasSoftware.OLVColumn();
            this.colSize = new BrightIdeasSoftware.OLVColumn();
            this.colFileType = new BrightIdeasSoftware.OLVColumn();
            this.progressPanel2 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.pnlBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.pnlReadingDropbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btOK.Location = new System.Drawing.Point(642, 11);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 5;
            this.btOK.Text = "&OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(735, 11);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 6;
            this.btCancel.Text = "&Cancel";
            // 
            // captionBar1
            // 
            this.captionBar1.BackColor = System.Drawing.Color.Transparent;
            this.captionBar1.CaptionFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionBar1.Image = null;
            this.captionBar1.Location = new System.Drawing.Point(0, 0);
            this.captionBar1.Name = "captionBar1";
            this.captionBar1.ShowImage = false;
            this.captionBar1.Size = new System.Drawing.Size(834, 30);
            this.captionBar1.TabIndex = 1;
            this.captionBar1.Text = "Dropbox Navigator";
            this.captionBar1.TextIndent = 10;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.HelpPanel1);
            this.pnlBottom.Controls.Add(this.pnlError);
            this.pnlBottom.Controls.Add(this.panel1);
            this.pnlBottom.Controls.Add(this.btCancel);
            this.pnlBottom.Controls.Add(this.btOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 327);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(834, 40);
            this.pnlBottom.TabIndex = 2;
            // 
            // HelpPanel1
            // 
            this.HelpPanel1.ActionDescLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.HelpPanel1.ActionDescLinkHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.HelpPanel1.ActionDescLinkTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(89)))), ((int)(((byte)(255)))));
            this.HelpPanel1.ActionDescTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.HelpPanel1.ActionLinkColor = System.Drawing.Color.Empty;
            this.HelpPanel1.ActionLinkCursor = System.Windows.Forms.Cursors.Hand;
            this.HelpPanel1.ActionLinkHoverColor = System.Drawing.Color.Empty;
            this.HelpPanel1.ActionLinkText = "Click here to manage your Dropbox login options";
            this.HelpPanel1.ActionText = "First, you need to login into Dropbox";
            this.HelpPanel1.ActionTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.HelpPanel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.HelpPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelpPanel1.Image = null;
            this.HelpPanel1.ImageMargin = 0;
            this.HelpPanel1.ImageMarginColor = System.Drawing.Color.Empty;
            this.HelpPanel1.ImageVAlignment = DraraTix.VAlignment.Top;
            this.HelpPanel1.LineColor = System.Drawing.Color.Gainsboro;
            this.HelpPanel1.LinkCursor = System.Windows.Forms.Cursors.Hand;
            this.HelpPanel1.Location = new System.Drawing.Point(0, 0);
            this.HelpPanel1.MessageIndent = 0;
            this.HelpPanel1.MessageText = null;
            this.HelpPanel1.MessageTextColor = System.Drawing.Color.Empty;
            this.HelpPanel1.MessageTextFont = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpPanel1.Name = "HelpPanel1";
            this.HelpPanel1.NoImage = false;
            this.HelpPanel1.NoLinks = false;
            this.HelpPanel1.Padding = new System.Windows.Forms.Padding(7);
            this.HelpPanel1.ShowImageOnActionLink = false;
            this.HelpPanel1.Size = new System.Drawing.Size(610, 40);
            this.HelpPanel1.TabIndex = 106;
            this.HelpPanel1.TextIndent = 0;
            this.HelpPanel1.OnLinkClicked += new DraraTix.OnLinkClickeventHandler(this.HelpPanel1_OnLinkClicked);
            // 
            // pnlError
            // 
            this.pnlError.ActionDescLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.pnlError.ActionDescLinkHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.pnlError.ActionDescLinkTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(89)))), ((int)(((byte)(255)))));
            this.pnlError.ActionDescTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.pnlError.ActionLinkColor = System.Drawing.Color.Empty;
            this.pnlError.ActionLinkCursor = System.Windows.Forms.Cursors.Hand;
            this.pnlError.ActionLinkHoverColor = System.Drawing.Color.Empty;
            this.pnlError.ActionText = "";
            this.pnlError.ActionTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.pnlError.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlError.Image = null;
            this.pnlError.ImageMargin = 0;
            this.pnlError.ImageMarginColor = System.Drawing.Color.Empty;
            this.pnlError.ImageVAlignment = DraraTix.VAlignment.Top;
            this.pnlError.LineColor = System.Drawing.Color.Gainsboro;
            this.pnlError.LinkCursor = System.Windows.Forms.Cursors.Hand;
            this.pnlError.Location = new System.Drawing.Point(0, 0);
            this.pnlError.MessageIndent = 0;
            this.pnlError.MessageText = null;
            this.pnlError.MessageTextColor = System.Drawing.Color.Empty;
            this.pnlError.MessageTextFont = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlError.Name = "pnlError";
            this.pnlError.NoImage = true;
            this.pnlError.NoLinks = false;
            this.pnlError.Padding = new System.Windows.Forms.Padding(7);
            this.pnlError.ShowImageOnActionLink = false;
            this.pnlError.Size = new System.Drawing.Size(610, 40);
            this.pnlError.TabIndex = 105;
            this.pnlError.TextIndent = 0;
            this.pnlError.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlLogon);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(610, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(224, 40);
            this.panel1.TabIndex = 104;
            // 
            // pnlLogon
            // 
            this.pnlLogon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLogon.Location = new System.Drawing.Point(0, 0);
            this.pnlLogon.Name = "pnlLogon";
            this.pnlLogon.Size = new System.Drawing.Size(224, 40);
            this.pnlLogon.TabIndex = 0;
            // 
            // pnlFiles
            // 
            this.pnlFiles.Controls.Add(this.splitContainerControl1);
            this.pnlFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiles.Location = new System.Drawing.Point(0, 30);
            this.pnlFiles.Name = "pnlFiles";
            this.pnlFiles.Size = new System.Drawing.Size(834, 297);
            this.pnlFiles.TabIndex = 107;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel1;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.treeList1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.lbDocTitle);
            this.splitContainerControl1.Panel2.Controls.Add(this.pnlReadingDropbox);
            this.splitContainerControl1.Panel2.Controls.Add(this.labelControl1);
            this.splitContainerControl1.Panel2.Controls.Add(this.listView1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(834, 297);
            this.splitContainerControl1.SplitterPosition = 191;
            this.splitContainerControl1.TabIndex = 95;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // treeList1
            // 
            this.treeList1.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(0, 0);
            this.treeList1.Name = "treeList1";
            this.treeList1.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeView;
            this.treeList1.Size = new System.Drawing.Size(191, 297);
            this.treeList1.TabIndex = 91;
            this.treeList1.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.treeList1_BeforeExpand);
            this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
            this.treeList1.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.treeList1_BeforeFocusNode);
            // 
            // lbDocTitle
            // 
            this.lbDocTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbDocTitle.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lbDocTitle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lbDocTitle.Location = new System.Drawing.Point(94, 9);
            this.lbDocTitle.Name = "lbDocTitle";
            this.lbDocTitle.Size = new System.Drawing.Size(69, 13);
            this.lbDocTitle.TabIndex = 98;
            this.lbDocTitle.Text = "Select File";
            // 
            // pnlReadingDropbox
            // 
            this.pnlReadingDropbox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pnlReadingDropbox.Controls.Add(this.lbReadingDropbox);
            this.pnlReadingDropbox.Controls.Add(this.progressPanel2);
            this.pnlReadingDropbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReadingDropbox.Location = new System.Drawing.Point(0, 0);
            this.pnlReadingDropbox.Name = "pnlReadingDropbox";
            this.pnlReadingDropbox.Size = new System.Drawing.Size(637, 292);
            this.pnlReadingDropbox.TabIndex = 99;
            this.pnlReadingDropbox.Visible = false;
            // 
            // lbReadingDropbox
            // 
            this.lbReadingDropbox.Location = new System.Drawing.Point(249, 172);
            this.lbReadingDropbox.Name = "lbReadingDropbox";
            this.lbReadingDropbox.Size = new System.Drawing.Size(157, 13);
            this.lbReadingDropbox.TabIndex = 6;
            this.lbReadingDropbox.Text = "Reading Information from Dropbox";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(8, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(63, 21);
            this.labelControl1.TabIndex = 96;
            this.labelControl1.Text = "Files in";
            // 
            // listView1
            // 
            this.listView1.AllColumns.Add(this.colName);
            this.listView1.AllColumns.Add(this.colLastModified);
            this.listView1.AllColumns.Add(this.colSize);
            this.listView1.AllColumns.Add(this.colFileType);
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colFileType,
            this.colLastModified,
            this.colSize});
            this.listView1.Cursor = System.Windows.Forms.Cursors.Default;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.Location = new System.Drawing.Point(0, 29);
            this.listView1.Name = "listView1";
            this.listView1.OwnerDraw = true;
            this.listView1.SelectAllOnControlA = false;
            this.listView1.ShowCommandMenuOnRightClick = true;
            this.listView1.ShowItemCountOnGroups = true;
            this.listView1.Size = new System.Drawing.Size(639, 260);
            this.listView1.TabIndex = 97;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.UseFilterIndicator = true;
            this.listView1.UseFiltering = true;
            this.listView1.UseNotifyPropertyChanged = true;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // colName
            // 
            this.colName.AspectName = "Name";
            this.colName.Text = "Name";
            this.colName.Width = 339;
            // 
            // colLastModified
            // 
            this.colLastModified.AspectName = "FolderInfo";
            this.colLastModified.AspectToStringConverter = new BrightIdeasSoftware.AspectToStringConverterDelegate(delegate (object o)
            {
                string aValue = (o == null) ? "" : o.ToString();
                if (o is global::Dropbox.Api.Files.FileMetadata)
                {
                    global::Dropbox.Api.Files.FileMetadata File = (global::Dropbox.Api.Files.FileMetadata)o;
                    aValue = File.ServerModified.ToShortDateString() + " " + File.ServerModified.ToShortTimeString();
                }
                return aValue;
            });
            this.colLastModified.Text = "Last Modified";
            this.colLastModified.Width = 148;
            // 
            // colSize
            // 
            this.colSize.AspectName = "XFileSize";
            this.colSize.AspectToStringConverter = new BrightIdeasSoftware.AspectToStringConverterDelegate(delegate (object o)
            {
                string aValue = (o == null) ? "" : o.ToString();
                if (o is global::Dropbox.Api.Files.FileMetadata)
                {
                    global::Dropbox.Api.Files.FileMetadata File = (global::Dropbox.Api.Files.FileMetadata)o;
                    aValue = File.Size.ToString("#,#");
                }
                return aValue;
            });
            this.colSize.Text = "File Size";
            this.colSize.Width = 109;
            // 
            // colFileType
            // 
            this.colFileType.AspectGetter = new BrightIdeasSoftware.AspectGetterDelegate(delegate (object o)
            {
                cDropboxFileInfo item = o as cDropboxFileInfo;
                if (item == null)
                    return "";
                if (item.IsDirectory)
                    return "File Folder";
                Metadata client = item.CloudItem as Metadata;
                FileInfo fInfo = new FileInfo(client.Name);
                return fInfo.Extension.Trim('.').ToUpper() + " File";
            });
            this.colFileType.Text = "File Type";
            this.colFileType.Width = 60;
            // 
            // progressPanel2
            // 
            this.progressPanel2.Appearance.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.progressPanel2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(81)))), ((int)(((byte)(158)))));
            this.progressPanel2.Appearance.Options.UseBackColor = true;
            this.progressPanel2.Appearance.Options.UseForeColor = true;
            this.progressPanel2.Location = new System.Drawing.Point(317, 146);
            this.progressPanel2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            this.progressPanel2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.progressPanel2.Name = "progressPanel2";
            this.progressPanel2.Size = new System.Drawing.Size(31, 70);
            this.progressPanel2.TabIndex = 5;
            this.progressPanel2.Text = "progressPanel2";
            // 
            // frmDropbox_OLD
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(834, 367);
            this.Controls.Add(this.pnlFiles);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.captionBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDropbox_OLD";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDropbox_OLD_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDropbox_OLD_FormClosed);
            this.Shown += new System.EventHandler(this.frmDropbox_OLD_Shown);
            this.pnlBottom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.pnlReadingDropbox.ResumeLayout(false);
            this.pnlReadingDropbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
            this.ResumeLayout(false);

        }
#endregion
    } // End Class
} // End Namespace
