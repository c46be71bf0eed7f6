using System;
using System.Text.RegularExpressions;
using DraraTixUserControl;
using ObvaNex;

namespace ClinicOffice
{
    /// <summary>
    /// The clinical notes frame (eFrameType.Clinical_Notes): the active patient's clinical record as a page; a case
    /// on it (a widget) pops out in its own window to be edited.
    /// </summary>
    public partial class ucClinicalPatient
    {
        private const string STR_NO_PATIENT = "No active patient is selected. Choose one with Active Patient to see their clinical notes.";
        private bool m_actionRunning;
        private Action m_actionWaiting;

        /// <summary>The page shown, or null when no patient is.</summary>
        public cHtml_DB HTML { get { return m_HTML; } }

        public override void OnActivated()
        {
            LoadRecord(ActivePatientID);
        }

        public override void OnActivePatientChanged()
        {
            if (Parent != null)
                LoadRecord(ActivePatientID);
        }

        private static long ActivePatientID
        {
            get { return cGlobals.MainForm != null && cGlobals.MainForm.ActivePatientID.HasValue ? cGlobals.MainForm.ActivePatientID.Value : 0; }
        }

        /// <summary>
        /// Runs the action unless it is running already; then WaitIfRunning runs it once more when it is done,
        /// SkipIfRunning drops it.
        /// </summary>
        private void DispatchUniqueAction(Action Work, SubProcess.eSubProcessLogic Logic)
        {
            if (m_actionRunning)
            {
                if (Logic == SubProcess.eSubProcessLogic.WaitIfRunning)
                    m_actionWaiting = Work;
                return;
            }
            m_actionRunning = true;
            try { Work(); }
            finally { m_actionRunning = false; }
            Action next = m_actionWaiting;
            m_actionWaiting = null;
            if (next != null)
                DispatchUniqueAction(next, Logic);
        }

        /// <summary>Once the page is shown: the frame's tab and the status bar name the patient.</summary>
        private void spAfterPageRendered()
        {
            if (m_per != null && CO_Client.gUser.CaptionBarText != null)
            {
                CO_Client.gUser.CaptionBarText = m_per.Description;
                CO_Client.gUser.DisplayStatus(m_per);
            }
        }

        /// <summary>The widgetID and resolutionID of a link's address; Guid.Empty for one it does not hold.</summary>
        private static void GetIDs(out Guid widgetID, out Guid resolutionID, string Url)
        {
            widgetID = Find(Url, "widgetID");
            resolutionID = Find(Url, "resolutionID");
        }

        private static Guid Find(string Url, string Name)
        {
            Match m = Regex.Match(Url, "[?&]" + Name + "=([^&#]+)");
            Guid id;
            return m.Success && Guid.TryParse(m.Groups[1].Value, out id) ? id : Guid.Empty;
        }

        /// <summary>
        /// Pops the case the widget stands for out in a window of its own (frmClinicalNotes); the page shows the
        /// case as saved when the window closes. A case has no resolutions, so resolutionID picks nothing.
        /// </summary>
        public void PopOutDiagnosticWidget(Guid widgetID, System.Windows.Forms.IWin32Window Owner, Guid? resolutionID)
        {
            long case_id = Convert.ToInt64(CO_DB.SQL.Scalar("SELECT COALESCE(MAX(id), 0) FROM cn_case WHERE uuid = {0}", CO_DB.CommandFlags.Parameters, widgetID));
            if (case_id == 0)
                return;
            var ctl = new ucClinicalCase();
            ctl.LoadRecord(case_id);
            using (var frm = new frmClinicalNotes(ctl))
                frm.ShowDialog(Owner ?? FindForm());
            LoadRecord(m_per == null ? 0 : m_per.ID);
        }
    }
}
