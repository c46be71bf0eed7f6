/*
 * Shows one patient's record as HTML in an embedded browser and turns clicks in that page into
 * actions. LoadRecord loads the patient and builds its HTML, then sets the browser's document
 * text. The browser events queue the after-render step through SubProcess and intercept navigation
 * to image and widget links, so the page itself never leaves.
 */
using System;
using System.Linq;
using DraraTixUserControl;
using DevExpress.XtraEditors;
using CO_DB;
using ObvaNex;

namespace ClinicOffice
{
    public partial class ucClinicalPatient : ucClinicalBase
    {
        private cPer m_per = null;
        public cPer Per { get { return m_per; } }
        private cHtml_DB m_HTML = null;

        public ucClinicalPatient()
        {
            if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return; //the designer will crash if the below executes.

            InitializeComponent();
            
            //registers events
            webBrowser1.DocumentText = "";
            
            // Each completed document dispatches the after-render step, waiting if an earlier run
            // is still going.
            webBrowser1.DocumentCompleted += delegate(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
            {
                DispatchUniqueAction(spAfterPageRendered, SubProcess.eSubProcessLogic.WaitIfRunning);
            };
            // Setting DocumentText navigates through about:blank, which queues the after-render
            // step. Links under the image path are cancelled and opened outside the control, and
            // links carrying widgetID are cancelled and opened as a widget pop-out instead.
            webBrowser1.Navigating += delegate(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
            {
                if (e.Url.ToString() == "about:blank")
                {
                    SubProcess.AddProcess(spAfterPageRendered, Guid.Empty);
                }
                else if (e.Url.ToString().StartsWith(this.HTML.ImageAbsolutePath))
                {
                    e.Cancel = true;
                    System.Diagnostics.Process.Start(e.Url.ToString());
                }
                else if (e.Url.ToString().Contains("widgetID") && e.Url.ToString().Contains("resolutionID"))
                {
                    e.Cancel = true;
                    Guid widgetID;
                    Guid resolutionID;
                    // GetIDs parses both IDs from the URL. A pop-out happens only for a non-empty
                    // widgetID, and the resolution is passed only when it is non-empty as well.
                    GetIDs(out widgetID, out resolutionID, e.Url.ToString());
                    if (widgetID != Guid.Empty)
                    {
                        if (resolutionID != Guid.Empty)
                            PopOutDiagnosticWidget(widgetID, null, resolutionID);
                        else
                            PopOutDiagnosticWidget(widgetID, null, null);
                    }
                        
                }
                else if (e.Url.ToString().Contains("widgetID"))
                {
                    e.Cancel = true;
                    Guid widgetID;
                    Guid resolutionID;
                    GetIDs(out widgetID, out resolutionID, e.Url.ToString());
                    PopOutDiagnosticWidget(widgetID, null, null);
                }
            };
            webBrowser1.ProgressChanged += delegate(object sender, System.Windows.Forms.WebBrowserProgressChangedEventArgs e)
            {
                // The after-render step is also queued once loading progress reaches its maximum.
                if (e.CurrentProgress == e.MaximumProgress)
                    SubProcess.AddProcess(spAfterPageRendered);
            };
        }

        #region RecordName
        public override string RecordName
        {
            get { return null; }
        }
        #endregion RecordName

        #region LoadRecord(long id)
        public override void LoadRecord(long id)
        {
            // An id of zero or less means no patient is loaded.
            m_per = id > 0 ? new cPer(id) : null;
            // HTML is built only for a patient that actually loaded; otherwise the browser shows a
            // placeholder page with STR_NO_PATIENT.
            m_HTML = m_per != null && m_per.IsLoaded ? new cHtml_DB(m_per) : null;
            webBrowser1.DocumentText = m_HTML != null ? m_HTML.Html : "<html><body><p>" + STR_NO_PATIENT + "</p></body></html>";
        }
        #endregion LoadRecord(long id)
    }
}
