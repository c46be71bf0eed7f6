/*
 * Opens and tracks the program's record editors and its setup screens. ShowEditor first looks for
 * an editor already on screen for the record in OpenEditors. If there is none, GetEditor finds the
 * editor class by name, creates it and loads or starts the record. ShowForm then adds the editor
 * to OpenEditors and removes it when the form closes. The modal path, ShowEditorModal and
 * ShowModal, creates a fresh editor every time and never enters it in OpenEditors. The other
 * screens are dialogs built on demand, such as the payment terminal, chosen from an option in the
 * database.
 */
using DevExpress.XtraGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// The program's IController: opens the record editors (one on screen a record) and the
    /// program's screens. Members that no job reaches yet still return a fixed value.
    /// </summary>
    public class cController : CO_Plugin.IController
    {
        private System.Collections.Generic.List<string> m_tempFiles;
        private System.Collections.Generic.List<string> m_tempFolders;
        /// <summary>
        /// Filled only by ShowForm and emptied as each of those forms closes; modal editors are
        /// never added, so FindOnScreenEditor and CloseAllEditors see only modeless ones.
        /// </summary>
        public System.Collections.Generic.List<IEditorBase> OpenEditors;
        /// <summary>
        /// Set by ShowModal and ShowForm to the editor they show, and not cleared when that editor
        /// closes.
        /// </summary>
        public IEditorBase LastActiveEditor;

        private bool m_suppressSystemTimer;

        private Timer m_timerSystem;
        private Timer m_timerFlash;

        private bool m_needsOnlineRegister;
        private bool m_needsOnlineCheck;

        public bool SuppressSystemTimer { get => true; set { } }

        private System.DateTime m_lastLogonCheck;

        private string m_webView2_Folder;

        /// <summary>
        /// OpenEditors is created here, so the lookup and close methods can use it without a null
        /// check.
        /// </summary>
        public cController()
        {
            OpenEditors = new List<IEditorBase>();
        }
        public bool CheckPGSQLLicense()
        {
            return true;
        }

        public void CheckLocalLicense()
        {
        }
        private void SetupOnlineChecks()
        {
        }

        public void StartSystemTimer()
        {
        }

        public void StopSystemTimer()
        {
        }

        private void m_timerSystem_Tick(object sender, EventArgs e)
        {
        }

        private void OnFirstSystemTick()
        {
        }

        private void OnSystemTick()
        {
        }

        private bool CheckUserLogon()
        {
            return true;
        }

        private bool CheckLogonRecord()
        {
            return true;
        }

        private bool CheckAppIdleTimeOut()
        {
            return true;
        }


        public void TriggerFlashTimer()
        {
        }

        public void CheckMessagesAndTasks()
        {
            return;
        }


        private void m_timerFlash_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Both overloads return the open editor of that type and id, or null when none is on
        /// screen.
        /// </summary>
        public IEditorBase FindOnScreenEditor(eEditorType EditorType, long id)
        {
            // When several editors match, the one opened earliest that is still in the list is
            // returned.
            return OpenEditors.FirstOrDefault(e => e.EditorType == EditorType && e.id == id);
        }

        public IEditorBase FindOnScreenEditor(eRecordType RecordType, long id)
        {
            return OpenEditors.FirstOrDefault(e => e.RecordType == RecordType && e.id == id);
        }

        /// <summary>
        /// Closes every open editor with aCloseMode; true only when none is left open, so a caller
        /// deciding whether to carry on closing stops when an editor stays.
        /// </summary>
        public bool CloseAllEditors(eFormCloseMode aCloseMode)
        {
            // Loops over a copy, because a closing editor removes itself from OpenEditors through
            // the FormClosed handler that ShowForm adds. Changing the list while looping over it
            // would throw InvalidOperationException.
            foreach (IEditorBase ed in OpenEditors.ToList())
                ed.MyClose(aCloseMode);
            // An editor that is still open after MyClose keeps its entry, since only FormClosed
            // removes it, so the count stays above zero.
            return OpenEditors.Count == 0;
        }

        public void ShowCorrectPerEditor(long per_id, object CommandObj = null)
        {
            // The kind query runs even when an editor for per_id is already open; ShowEditor then
            // brings that editor forward.
            ShowEditor(PerRecordType(per_id), per_id, "", CommandObj);
        }

        /// <summary>
        /// Shows the person's editor (contact or patient) modally; null when there is none.
        /// </summary>
        public frmEditorBaseRec ShowCorrectPerEditorModal(long per_id)
        {
            // The as cast also gives null when the editor shown is not a frmEditorBaseRec.
            return ShowEditorModal(PerRecordType(per_id), per_id) as frmEditorBaseRec;
        }

        /// <summary>
        /// The eEditorType of the same name as RecordType; Unknown when there is none.
        /// </summary>
        public eEditorType RecordToEditorType(eRecordType RecordType)
        {
            // Matches by name, so a record type Patient maps to an eEditorType member named
            // Patient. A RecordType value with no name gives its number as text, which TryParse
            // accepts, so that number is returned as an eEditorType instead of Unknown.
            return Enum.TryParse(RecordType.ToString(), out eEditorType EditorType) ? EditorType : eEditorType.Unknown;
        }

        private long GetRecordPerID(string tbl_name, long id)
        {
            return 0;
        }

        /// <summary>A person's editor: the contact editor for a contact, else the patient editor.</summary>
        private eRecordType PerRecordType(long per_id)
        {
            // per_id goes in as the {0} parameter. Kind "C" gives Contact; any other kind, or
            // whatever Str returns when no row matches, gives Patient.
            return CO_DB.SQL.Str("SELECT kind FROM per WHERE id = {0}", CO_DB.CommandFlags.Parameters, per_id) == "C" ? eRecordType.Contact : eRecordType.Patient;
        }

        private long FindFormPerID(long form_id)
        {
            return 0;
        }

        public frmEditorBase ShowCNEditor(long per_id)
        {
            return null;
        }

        public frmEditorBase ShowCNEditor(eRecordType RecordType, long rec_id)
        {
            return null;
        }

        public frmEditorBase ShowCNEditor(eRecordType RecordType, long rec_id, long per_id)
        {
            return null;
        }

        public void DelayedShowEditor(eRecordType RecordType, long id = -1, string Values = "", string CommandObj = "")
        {
        }

        private void delayed_showeditor_Tick(object sender, EventArgs e)
        {

        }

        public bool PluginShowEditorModal(string RecordType)
        {
            return true;
        }
        public bool PluginShowEditorModal(string RecordType, long id)
        {
            return true;
        }

        private void ShowModal(IEditorBase frm)
        {
            // LastActiveEditor is set before ShowDialog, which blocks until the editor closes. The
            // owner from GetActiveForm keeps the dialog above the form in use.
            LastActiveEditor = frm;
            ((Form)frm).ShowDialog(GetActiveForm());
        }

        /// <summary>
        /// Every ShowEditorModal overload shows the record type's editor modally and hands it back;
        /// null when the program has no editor for the type.
        /// </summary>
        public IEditorBase ShowEditorModal(eRecordType RecordType)
        {
            return ShowEditorModal(RecordType, -1, "", null);
        }
        public IEditorBase ShowEditorModal(eRecordType RecordType, long id)
        {
            return ShowEditorModal(RecordType, id, "", null);
        }
        public IEditorBase ShowEditorModal(eRecordType RecordType, long id, string Values)
        {
            return ShowEditorModal(RecordType, id, Values, null);
        }
        public IEditorBase ShowEditorModal(eRecordType RecordType, string Values)
        {
            return ShowEditorModal(RecordType, -1, Values, null);
        }
        public IEditorBase ShowEditorModal(eRecordType RecordType, object CommandObj)
        {
            return ShowEditorModal(RecordType, -1, "", CommandObj);
        }
        public IEditorBase ShowEditorModal(eRecordType RecordType, long id, string Values, object CommandObj)
        {
            // The modal path never looks in OpenEditors, so it can open a second editor on a
            // record that is already open.
            IEditorBase ed = GetEditor(RecordType, id, Values, CommandObj);
            if (ed != null)
                ShowModal(ed);
            return ed;
        }

        private void ShowForm(IEditorBase frm)
        {
            Form form = (Form)frm;
            // ShowEditor can pass in an editor it found in OpenEditors; adding it again would give
            // a duplicate entry and a second FormClosed handler.
            if (!OpenEditors.Contains(frm))
            {
                OpenEditors.Add(frm);
                // Removal is tied to FormClosed, so a form that is only hidden stays in the list.
                form.FormClosed += (s, e) => OpenEditors.Remove(frm);
            }
            LastActiveEditor = frm;
            // Show on its own does not bring a form that is already visible to the front, so
            // Activate follows it.
            form.Show();
            form.Activate();
        }

        /// <summary>
        /// Every ShowEditor overload shows the record type's editor, or brings forward the one open
        /// on the record, and hands it back; null when the program has no editor for the type.
        /// </summary>
        public IEditorBase ShowEditor(eRecordType RecordType)
        {
            return ShowEditor(RecordType, -1, "", null);
        }

        public IEditorBase ShowEditor(eRecordType RecordType, long id)
        {
            return ShowEditor(RecordType, id, "", null);
        }

        public IEditorBase ShowEditor(eRecordType RecordType, long id, string Values)
        {
            return ShowEditor(RecordType, id, Values, null);
        }

        public IEditorBase ShowEditor(eRecordType RecordType, string Values)
        {
            return ShowEditor(RecordType, -1, Values, null);
        }

        public IEditorBase ShowEditor(eRecordType RecordType, object CommandObj)
        {
            return ShowEditor(RecordType, -1, "", CommandObj);
        }

        public IEditorBase ShowEditor(eRecordType RecordType, long id, string Values, object CommandObj)
        {
            // A record already open in an editor is brought forward rather than opened twice.
            IEditorBase ed = id > 0 ? FindOnScreenEditor(RecordType, id) : null;
            // For an editor already open, Values is ignored and only CommandObj is passed on. An
            // id of zero or less never matches, so a new record always gets a fresh editor.
            if (ed != null)
            {
                if (CommandObj != null)
                    ed.ExecuteCommand(CommandObj);
            }
            else
                ed = GetEditor(RecordType, id, Values, CommandObj);
            // ed is null here only when GetEditor found no editor class.
            if (ed != null)
                ShowForm(ed);
            return ed;
        }

        private IEditorBase GetEditor(eRecordType RecordType)
        {
            return GetEditor(RecordType, -1, "", null);
        }

        private IEditorBase GetEditor(eRecordType RecordType, long id)
        {
            return GetEditor(RecordType, id, "", null);
        }

        private IEditorBase GetEditor(eRecordType RecordType, long id, string Values)
        {
            return GetEditor(RecordType, id, Values, null);
        }

        private IEditorBase GetEditor(eRecordType RecordType, string Values)
        {
            return GetEditor(RecordType, -1, Values, null);
        }

        private IEditorBase GetEditor(eRecordType RecordType, object CommandObj)
        {
            return GetEditor(RecordType, -1, "", CommandObj);
        }

        private IEditorBase GetEditor(eRecordType RecordType, long id, string Values, object CommandObj)
        {
            // Each record type's editor is the program's class frmEditor<RecordType> (frmEditorPatient, ObvaNex.frmEditorPayment...);
            // a type whose editor is not in the program gets none.
            Type type = typeof(cController).Assembly.GetTypes().FirstOrDefault(t => t.Name == "frmEditor" + RecordType);
            // The class must also implement IEditorBase. Matching is by simple Name across every
            // type in the assembly, so if two namespaces both have the name, the first in GetTypes
            // order wins. The scan runs on every call.
            if (type == null || !typeof(IEditorBase).IsAssignableFrom(type))
                return null;
            // Needs a public parameterless constructor; without one, Activator.CreateInstance
            // throws MissingMethodException.
            IEditorBase ed = (IEditorBase)Activator.CreateInstance(type);
            // id 0 and the default -1 both start a new record.
            if (id > 0)
                ed.LoadRecord(id);
            else
                ed.NewRecord();
            // Values go in after LoadRecord or NewRecord and the command after the values, so each
            // step works on the record the previous step set up.
            if (!string.IsNullOrEmpty(Values))
                ed.SetupValuesFromString(Values);
            if (CommandObj != null)
                ed.ExecuteCommand(CommandObj);
            return ed;
        }

        /// <summary>
        /// The types and categories editor (frmTypeEditor), on the page of the cache type when one is given.
        /// </summary>
        public bool ShowTypesEditor()
        {
            // With unknown no page is selected, so the editor opens on its own starting page.
            return ShowTypesEditor(cCache.eCacheType.unknown);
        }

        public bool ShowTypesEditor(cCache.eCacheType CacheType)
        {
            using (var frm = new frmTypeEditor())
            {
                if (CacheType != cCache.eCacheType.unknown)
                    frm.SelectPageFromCacheType(CacheType);
                // ShowDialog blocks, so Modified is read after the user closes the editor but
                // before using disposes it.
                frm.ShowDialog(cGlobals.MainForm);
                return frm.Modified;
            }
        }

        public void ShowUserSessionManager()
        {
        }

        public void ShowProgramSettings()
        {
            COLib.CO.LoadDialogOnce("sys_options");
        }

        /// <summary>
        /// The "sys_options" screen: the system's admin forms (ucAdminFormAdapter with no contact) in a window.
        /// </summary>
        public static Form CreateSystemOptions()
        {
            // Dock Fill gives the control the window's whole client area.
            var options = new ucAdminFormAdapter { Dock = DockStyle.Fill };
            // ClientSize is taken from the control's own size, so the window opens fitted to it.
            var frm = new DevExpress.XtraEditors.XtraForm { Text = "System Options", ClientSize = options.Size, StartPosition = FormStartPosition.CenterScreen };
            frm.Controls.Add(options);
            // Data is loaded when the window is first shown, not when the form is built; Shown
            // fires once per form.
            frm.Shown += (s, e) => options.RefreshData();
            return frm;
        }

        public void ShowVOIPSetup()
        {
        }

        public void ShowDocStoreSetup()
        {
        }

        public void ShowRaiseInvoices()
        {
        }

        public void ShowHealthcodeSetup(string InitialCommand = "")
        {
        }

        public void ShowZoomSetup()
        {
        }

        public void ShowAuditSettings()
        {
            // Owned by the main form, not the active form, and disposed when the dialog returns.
            using (var frm = new frmAuditSettings())
                frm.ShowDialog(cGlobals.MainForm);
        }

        public void LaunchReport(long report_id)
        {
        }

        public void LaunchReport(long report_id, string SearchFld, object SearchVal)
        {
        }

        public void LaunchReport(long report_id, string WhereSQL)
        {
        }

        public void LaunchReport(cReport Report)
        {
        }

        public void LaunchReport(cReport Report, string SearchFld, object SearchVal)
        {
        }

        public void LaunchReport(cReport Report, string WhereSQL)
        {
        }

        private void LaunchReport(cReport Report, string SearchFld, object SearchVal, string WhereSQL)
        {
        }

        public void MergeDocument(cReport Report, string SearchFld, object SearchVal, string WhereSQL)
        {
        }

        public void MergeDocumentModal(cReport Report, string WhereSQL, bool ShowSignAndSave, out bool Printed)
        {
            Printed = false;
        }

        public bool ShowEmailAccountsSetupForm()
        {
            return true;
        }

        public bool ShowEmailSpamOptionsForm()
        {
            return true;
        }

        public bool ShowEmailBlackListForm()
        {
            return true;
        }

        public bool ShowEmailWhiteListForm()
        {
            return true;
        }

        public bool ShowEmailRulesForm()
        {
            return true;
        }

        public void ShowEmailLogForm()
        {
        }

        public bool ShowEmailArchiveOptionsForm()
        {
            return true;
        }

        public void ShowProxySetupForm()
        {
        }

        public bool ShowSMSSetupForm()
        {
            return true;
        }

        public bool ShowLoqateSetupForm()
        {
            return true;
        }

        public void ShowStockManager()
        {
            // No owner is passed, so WinForms uses the currently active window as the owner.
            using (frmStockManager frm = new frmStockManager())
                frm.ShowDialog();
        }

        /// <summary>
        /// The card terminal screen of the provider that the option CardTerminal names ("Worldpay",
        /// "CardSave"; Paydoo's when it names none). The terminals implement IPayTerminal, through which
        /// the caller sets them up and reads the result; CardSave's card screen takes only the person.
        /// </summary>
        public Form GetPaymentTerminalForm(IWin32Window Owner = null)
        {
            // Read from the database on every call and matched exactly, so a value that differs in
            // case falls through. "DOJO" gives the DOJO terminal. Any other value, or no option at
            // all, gives Paydoo's.
            switch (CO_DB.SQL.Str("select value from options where name = {0}", CO_DB.CommandFlags.Parameters, "CardTerminal"))
            {
                case "Worldpay": return new frmWorldpayTerminal();
                case "CardSave": return new frmCardSaveTerminal();
                case "DOJO": return new frmDOJOCardTerminal();
                default: return new frmPaydooTerminal();
            }
        }

        public void ShowPaymentTerminal(IWin32Window Owner, long? ClinicID, long? PerID = null)
        {
            using (Form frm = GetPaymentTerminalForm(Owner))
            {
                IPayTerminal terminal = frm as IPayTerminal;
                // Only CardSave's screen goes this way; the cast throws InvalidCastException for
                // any other form that lacks IPayTerminal.
                if (terminal == null)
                    ((frmCardSaveTerminal)frm).PerID = PerID;
                else
                {
                    terminal.ClinicID = ClinicID;
                    terminal.PerID = PerID;
                }
                // Blocks until the terminal closes; using then disposes it, and nothing is passed
                // back to the caller here.
                frm.ShowDialog(Owner);
            }
        }

        public void ShowFormManager(IWin32Window Owner)
        {
        }

        public void LaunchFile(string fn)
        {
            return;
        }

        public void ThrowDelayedException(Exception E)
        {
        }

        private void exc_timer_Tick(object sender, EventArgs e)
        {
        }

        public string GetLogFile(string LogName, bool IncludeDT)
        {
            return null;
        }

        public string GetTempFile(string FileName, bool EnsureUnused = false)
        {
            return null;
        }

        public string GetTempFolder(string DesiredFolderPath)
        {
            return null;
        }

        public string GetWebView2Folder()
        {
            return null;
        }
        

        public void PurgeTempFilesAndFolders()
        {
        }

        private Dictionary<string, Bitmap> m_flashedImages;

        public Bitmap GetFlashedImage(string name, Image src)
        {
            return null;
        }

        public bool PrefsUserOverridden(string Section, string Name)
        {
            return true;
        }


        public string CheckOverride_PrefsDBUser(object sender, string Section, string Name)
        {
            return null;
        }

        private DateTime m_lastAlert;


        public string GetSOUNDFileName(string filename)
        {
            return null;
        }

        public void PlaySound(eSound Sound)
        {
        }



        public void CheckForUpdate(bool Silent)
        {
        }

        private List<string> ProcessedDialogTypes = new List<string>();

        private void CheckForUpdate2(bool Silent)
        {
        }
        private void OnDownloadUpdateFinished(object sender, EventArgs e)
        {

        }

        public string GetInitialDir(string DialogType)
        {
            return default;
        }

        /// <summary>
        /// The form the user works in (a closed one no longer counts), else the main form.
        /// </summary>
        public Form GetActiveForm()
        {
            // Form.ActiveForm is null when the application is not in the foreground, so the main
            // form is used then.
            Form active = Form.ActiveForm;
            return active != null && !active.IsDisposed ? active : cGlobals.MainForm;
        }

        public void PrintGrid(string Title, GridControl aGridControl)
        {
            // The title is handed on with the grid to the preview.
            cPrintPreview.PreviewGrid(Title, aGridControl);
        }

        public bool ShowPostcodeLookup(ref string company, ref string address1, ref string address2, ref string address3, ref string towncity, ref string county, ref string postcode, ref string country)
        {
            return true;
        }

        public void PlaySound(string Sound)
        {
        }
    }
}
