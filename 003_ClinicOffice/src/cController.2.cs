/*
 * Declares the shared state of the application's IController: lists of all and open editors, the
 * last active editor, three WinForms timers, a queue of cFlag records, a name-keyed bitmap cache
 * and a list of temp file paths. In the code here, each method with a return type hands back a
 * fixed value whatever its arguments (true, null, 0 or eEditorType.UNKNOWN). Void methods return
 * without acting, except MergeDocumentModal, which sets its out flag to false. No call order is
 * needed, and repeated calls give the same answer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CO_Plugin;
using PSTaskDialog;
using System.Drawing;
using System.Threading;
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Media;
using Cassia;

namespace ClinicOffice
{
    public class cController : IController
    {
        /// <summary>
        /// Compile-time constant 3, inlined by the compiler wherever it is used.
        /// </summary>
        const int MAX_CACHED_EDITORS = 3;
        List<string> m_tempFiles;
        /// <summary>
        /// Public and not created by the constructor, so it stays null until outside code assigns a
        /// list.
        /// </summary>
        public List<IEditorBase> Editors;
        public List<IEditorBase> OpenEditors;
        public IEditorBase LastActiveEditor;
        System.Windows.Forms.Timer m_timerSystem;
        System.Windows.Forms.Timer m_timerFlash;
        System.Windows.Forms.Timer m_timerFlagAlert;
        /// <summary>
        /// A FIFO queue, so flags come out in the order they were enqueued.
        /// </summary>
        Queue<cFlag> m_queuedFlags;
        int m_lastLogonCheck;
        bool m_needsOnlineRegister;
        bool m_needsOnlineCheck;
        Dictionary<string, Bitmap> m_flashedImages;
        long m_lastAlert;
        int m_firstTick;
        bool m_suppressSystemTimer;
        /// <summary>
        /// The getter always yields true and the setter discards its value, so
        /// m_suppressSystemTimer is never read or written through this property; setting false
        /// still reads back as true.
        /// </summary>
        public bool SuppressSystemTimer
        {
            get { return true; }
            set { }
        }
        /// <summary>
        /// Leaves every field at its default: the lists, timers, queue and dictionary are null, the
        /// ints are 0 and the bools are false.
        /// </summary>
        public cController()
        {
        }
        public void StartSystemTimer()
        {
        }
        public void StartSystemTimer(int Interval)
        {
        }
        public void StopSystemTimer()
        {
        }
        /// <summary>
        /// Returns true without consulting m_lastLogonCheck or any timer.
        /// </summary>
        bool CheckLogoffTimeOut()
        {
            return true;
        }
        bool CheckStillLoggedOn()
        {
            return true;
        }
        /// <summary>
        /// Answers true for every call, so any caller's licence branch always takes the licensed
        /// path.
        /// </summary>
        public bool CheckPGSQLLicense()
        {
            return true;
        }
        public void CheckLocalLicense()
        {
        }
        void SetupOnlineChecks()
        {
        }
        /// <summary>
        /// Returns without acting on E, so the exception passed in is neither rethrown nor
        /// scheduled.
        /// </summary>
        public void ThrowDelayedException(Exception E)
        {
        }

        void exc_timer_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Returns null for any name; passing the result on to Path.Combine raises
        /// ArgumentNullException.
        /// </summary>
        public string GetLogFile(string LogFileName)
        {
            return null;
        }
        public string GetTempFile(string FileName)
        {
            return null;
        }
        /// <summary>
        /// EnsureUnused is not read, so both GetTempFile overloads behave the same and return null.
        /// </summary>
        public string GetTempFile(string FileName, bool EnsureUnused)
        {
            return null;
        }
        public void PurgeTempFiles()
        {
        }
        /// <summary>
        /// Neither name nor src is read, and m_flashedImages is not consulted; the result is null.
        /// </summary>
        public Bitmap GetFlashedImage(string name, System.Drawing.Image src)
        {
            return null;
        }

        #region preference checking

        public bool PrefsUserOverridden(string Section, string Name)
        {
            return true;
        }
        
        public string CheckOverride_PrefsDBUser(object sender, string Section, string Name)
        {
            return null;
        }
        #endregion

        #region helpers

        public string GetSOUNDFileName(string filename)
        {
            return null;
        }
        public void PlaySound(eSound Sound)
        {
        }
        #endregion

        #region CheckUpdate code

        public void CheckForUpdate(bool Silent)
        {
        }

        void OnDownloadUpdateFinished(object sender, EventArgs e)
        {
        }
        public void DownloadFullDotNet4Framework()
        {
        }
        void OnDownloadFullDotNet4FrameworkFinished(object sender, EventArgs e)
        {
        }
        #endregion

        #region timer code

        /// <summary>
        /// Reports true for any NumMins, including zero or a negative value, so every interval test
        /// counts as elapsed.
        /// </summary>
        bool HasElapsed(int NumMins)
        {
            return true;
        }
        void m_timerSystem_Tick(object sender, EventArgs e)
        {
        }
        #endregion

        #region flash timer code

        public void TriggerFlashTimer()
        {
        }
        public void CheckMessagesAndTasks()
        {
        }
        void m_timerFlash_Tick(object sender, EventArgs e)
        {
        }
        #endregion

        #region alert flag timer code
        void m_timerFlagAlert_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Reports true for any id, so a caller that enqueues only absent flags will enqueue none.
        /// </summary>
        bool IsFlagInQueue(long id)
        {
            return true;
        }
        /// <summary>
        /// Returns null rather than an empty list; a caller that loops over the result with foreach
        /// gets a NullReferenceException.
        /// </summary>
        public List<long> CheckFlagAlerts(cDBBaseRec Rec, string RecDesc, eFlagAlertType FlagAlertType)
        {
            return null;
        }
        public List<long> CheckFlagAlerts(string tablename, long id, string RecDesc, eFlagAlertType FlagAlertType)
        {
            return null;
        }
        public List<long> CheckFlagAlerts(System.Data.DataTable tbl, string RecDesc)
        {
            return null;
        }
        #endregion

        #region editor functions
        /// <summary>
        /// Always 0 here, whatever the contents of Editors.
        /// </summary>
        int GetHiddenEditorCount()
        {
            return 0;
        }
        public List<frmEditorBase> GetPurgeableHiddenEditors()
        {
            return null;
        }
        public void PurgeOldHiddenEditors()
        {
        }
        /// <summary>
        /// Gives null for any editor type, so callers must handle the no-editor-found case.
        /// </summary>
        public frmEditorBase FindHiddenEditor(eEditorType EditorType)
        {
            return null;
        }
        public frmEditorBase FindHiddenEditor(eRecordType RecordType)
        {
            return null;
        }
        public void RemoveHiddenEditor(eEditorType EditorType)
        {
        }
        public IEditorBase FindOnScreenEditor(eEditorType EditorType, long id)
        {
            return null;
        }
        public IEditorBase FindOnScreenEditor(eRecordType RecordType, long id)
        {
            return null;
        }
        public IEditorBase FindEditor(eEditorType EditorType, IEditorBase Excluding)
        {
            return null;
        }

        /// <summary>
        /// Reports true for either value of ForceClose.
        /// </summary>
        public bool CloseAllEditors(bool ForceClose)
        {
            return true;
        }

        /// <summary>
        /// Rates every pair as equal; List&lt;T&gt;.Sort is not stable, so sorting with this
        /// comparer does not promise to keep the original order.
        /// </summary>
        static int Editors_sort(frmEditorBase x, frmEditorBase y)
        {
            return 0;
        }

        public void ShowCorrectPerEditor(long per_id)
        {
        }
        public frmEditorBaseRec ShowCorrectPerEditorModal(long per_id)
        {
            return null;
        }

        /// <summary>
        /// Maps every record type to eEditorType.UNKNOWN.
        /// </summary>
        public eEditorType RecordToEditorType(eRecordType RecordType)
        {
            return eEditorType.UNKNOWN;
        }

        /// <summary>
        /// Yields 0 for any table and id; FindFormPerID below does the same for any form id.
        /// </summary>
        long GetRecordPerID(string tbl_name, long id)
        {
            return 0;
        }
        long FindFormPerID(long form_id)
        {
            return 0;
        }

        /// <summary>
        /// All three ShowCNEditor overloads return null whatever ids they get.
        /// </summary>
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
        public void DelayedShowEditor(eRecordType RecordType, long id)
        {
        }
        void delayed_showeditor1_Tick(object sender, EventArgs e)
        {
        }
        public void DelayedShowEditor(eRecordType RecordType, string Values)
        {
        }
        void delayed_showeditor2_Tick(object sender, EventArgs e)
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
        /// <summary>
        /// Each ShowEditorModal overload returns null, so a caller cannot tell a cancelled edit
        /// from a shown one.
        /// </summary>
        public IEditorBase ShowEditorModal(eRecordType RecordType)
        {
            return null;
        }
        public IEditorBase ShowEditorModal(eRecordType RecordType, long id)
        {
            return null;
        }
        public IEditorBase ShowEditorModal(eRecordType RecordType, long id, string Values)
        {
            return null;
        }
        public IEditorBase ShowEditorModal(eRecordType RecordType, string Values)
        {
            return null;
        }
        public IEditorBase ShowEditorModal(eRecordType RecordType, object CommandObj)
        {
            return null;
        }
        public IEditorBase ShowEditorModal(eRecordType RecordType, long id, string Values, object CommandObj)
        {
            return null;
        }

        public void ShowEditor(eRecordType RecordType)
        {
        }
        public void ShowEditor(eRecordType RecordType, long id)
        {
        }
        public void ShowEditor(eRecordType RecordType, long id, string Values)
        {
        }
        public void ShowEditor(eRecordType RecordType, string Values)
        {
        }
        public void ShowEditor(eRecordType RecordType, object CommandObj)
        {
        }
        public void ShowEditor(eRecordType RecordType, long id, string Values, object CommandObj)
        {
        }

        /// <summary>
        /// Each GetEditor overload returns null; AllowRecycled on the widest overload is not read.
        /// </summary>
        IEditorBase GetEditor(eRecordType RecordType)
        {
            return null;
        }
        IEditorBase GetEditor(eRecordType RecordType, long id)
        {
            return null;
        }
        IEditorBase GetEditor(eRecordType RecordType, long id, string Values)
        {
            return null;
        }
        IEditorBase GetEditor(eRecordType RecordType, string Values)
        {
            return null;
        }
        IEditorBase GetEditor(eRecordType RecordType, object CommandObj)
        {
            return null;
        }
        IEditorBase GetEditor(eRecordType RecordType, long id, string Values, object CommandObj, bool AllowRecycled)
        {
            return null;
        }

        #endregion

        #region utility methods

        public bool ShowTypesEditor()
        {
            return true;
        }
        public bool ShowTypesEditor(cCache.eCacheType CacheType)
        {
            return true;
        }
        public void ShowUserSessionManager()
        {
        }
        public void ShowProgramSettings()
        {
        }
        public void ShowRaiseInvoices()
        {
        }
        #endregion

        #region report functions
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
        void LaunchReport(cReport Report, string SearchFld, object SearchVal, string WhereSQL)
        {
        }
        public void MergeDocument(cReport Report, string SearchFld, object SearchVal, string WhereSQL)
        {
        }
        public void MergeDocumentModal(cReport Report, string WhereSQL)
        {
        }
        /// <summary>
        /// An out parameter must be assigned before the method returns, so Printed is always false
        /// here.
        /// </summary>
        public void MergeDocumentModal(cReport Report, string WhereSQL, out bool Printed)
        {
            Printed = false;
        }
        #endregion

        #region emailer methods
        public bool ShowEmailAccountsSetupForm()
        {
            return true;
        }
        public bool ShowEmailSMTPForm()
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
        #endregion

        #region sms methods
        public bool ShowSMSSetupForm()
        {
            return true;
        }
        #endregion

        #region postcode lookup methods
        public bool ShowPostcodeSetupForm()
        {
            return true;
        }
        #endregion

        #region stockmanager methods
        public void ShowStockManager()
        {
        }
        #endregion

        #region IController support methods
        /// <summary>
        /// Returns null, so callers using the result as a dialog owner get no owner form.
        /// </summary>
        public Form GetActiveForm()
        {
            return null;
        }
        public void PrintGrid(string Title, GridControl aGridControl)
        {
        }
        #endregion

        #region third-party methods
        /// <summary>
        /// Returns true and leaves all eight ref strings exactly as the caller passed them.
        /// </summary>
        public bool ShowPostcodeLookup(ref string company, ref string address1, ref string address2, ref string address3,
            ref string towncity, ref string county, ref string postcode, ref string country)
        {
            return true;
        }

        public void PlaySound(string Sound)
        {
        }
        #endregion
    }
}
