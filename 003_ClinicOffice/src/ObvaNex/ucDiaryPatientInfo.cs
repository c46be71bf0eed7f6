/*
 * Shows a patient summary as HTML in a browser control. RefreshData builds the page with cHtml_DB
 * in a fixed order: notes, patient information, medical information, then appointment history.
 * Each section is filled from doctor-note filters or CClinicUtils. The last patient id is kept so
 * that a repeat call without force skips the rebuild. Extra breaks are added only when the control
 * is not hosted inside a DockPanel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraBars.Docking;
using DevExpress.XtraNavBar;

using ZenleVo;
using cnt;
using cHtml_DB = ClinicOffice.cHtml_DB;

namespace ObvaNex
{
    public partial class ucDiaryPatientInfo : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ContextMenuStrip cmsListView;
        private System.Windows.Forms.ToolStripMenuItem miEditRule;
        private System.Windows.Forms.ToolStripMenuItem miRunRule;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem miCopyRule;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miView;
        private System.Windows.Forms.ToolStripMenuItem miTiles;
        private System.Windows.Forms.ToolStripMenuItem miLargeIcons;
        private System.Windows.Forms.ToolStripMenuItem miSmallIcons;
        private System.Windows.Forms.ToolStripMenuItem miListView;
        private System.Windows.Forms.ToolStripMenuItem miDetails;
        private System.Windows.Forms.Label lbHeader;
        private System.Windows.Forms.ToolStripMenuItem miPreviewRule;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.PictureBox imgInfo;

        public static int HEIGHT = 130;

        private long m_per_id;
        /// <summary>
        /// The page is built in this one cHtml_DB object, which is restarted on every refresh.
        /// </summary>
        private cHtml_DB m_HTML;
        private bool m_imageVisible;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        public ucDiaryPatientInfo()
        {
            InitializeComponent();
            m_HTML = new cHtml_DB("patient.html");
            m_per_id = 0L;
        }

        /// <summary>
        /// Walks up the parent chain and returns the first DockPanel, or null once the top is
        /// reached.
        /// </summary>
        DockPanel ParentDockPanel
        {
            get
            {
                Control ctrl = Parent;
                while (true)
                {
                    if (ctrl is DockPanel) return ctrl as DockPanel;
                    if (ctrl == null) return null;
                    ctrl = ctrl.Parent;
                }
            }
        }

        public void RefreshData()
        {
            // Forces a rebuild for the patient already shown.
            RefreshData(m_per_id, true);
        }

        public void RefreshData(long per_id, bool ForceRefresh)
        {
            // Visibility is updated even when the rebuild is skipped below.
            imgInfo.Visible = imgInfo.Image != null;
            webBrowser1.Visible = webBrowser1.Document != null;

            // A second call with the same patient and no force, for example RefreshData(5, false)
            // twice, returns here.
            if (!ForceRefresh && per_id == m_per_id) return;
            m_per_id = per_id;

            m_HTML.Start();
            m_HTML.WrapFormat_Multiple("<b>", "</b>", new string[] { "PATIENT DETAILS", "Interesting Patient Information", "Medical Info", "Notes", "Name" });
            if (ParentDockPanel == null) m_HTML.WrapFormat("<br><BR>", new string[] { "Medical Info", "Notes", "Interesting Patient Information", "Appointment History" });
            m_HTML.WrapFormat("<b><font size=1>", "</font></b>", "Notes");
            // Clinic notes come first, with a break and the non-alert notes after them. Without
            // clinic notes, the overload that takes no m_HTML is called and, when it returns true,
            // only a break is written.
            if (CDoctorNoteEngine.GetHTMLForFilterID(m_HTML, (long)ccNoteExprFilter.CLINIC_NOTES, m_per_id, false))
            {
                m_HTML.Format("<BR>");
                CDoctorNoteEngine.GetHTMLForFilterID(m_HTML, (long)ccNoteExprFilter.NonAlert, m_per_id, false);
            }
            else if (CDoctorNoteEngine.GetHTMLForFilterID((long)ccNoteExprFilter.NonAlert, m_per_id, false))
                m_HTML.Format("<BR> ");

            m_HTML.WrapFormat("<b><font size=1>", "</font></b>", "Interesting Patient Information");
            // Warnings are added only when some template note was written.
            if (CDoctorNoteEngine.GetHTMLForFilterID(m_HTML, (long)ccNoteExprFilter.Templates, m_per_id, false))
            {
                m_HTML.Format("<BR>");
                CDoctorNoteEngine.GetHTMLForFilterID(m_HTML, (long)ccNoteExprFilter.Warnings, m_per_id, false);
            }

            m_HTML.WrapFormat("<b><font size=1>", "</font></b>", "Medical Info");
            // Without medications, the overload that takes no m_HTML checks allergies, and if they
            // exist a break and the medical warnings are written.
            if (CDoctorNoteEngine.GetHTMLForFilterID(m_HTML, (long)ccNoteExprFilter.Medications, m_per_id, false))
            {
                m_HTML.Format("<BR>");
                CDoctorNoteEngine.GetHTMLForFilterID(m_HTML, (long)ccNoteExprFilter.Allergies, m_per_id, false);
            }
            else if (CDoctorNoteEngine.GetHTMLForFilterID((long)ccNoteExprFilter.Allergies, m_per_id, false))
            {
                m_HTML.Format("<BR>");
                CDoctorNoteEngine.GetHTMLForFilterID(m_HTML, (long)ccNoteExprFilter.MedicalWarnings, m_per_id, false);
            }

            m_HTML.WrapFormat("<b><font size=1>", "</font></b>", "Appointment History");
            // Uses the per_id argument, which at this point equals m_per_id.
            m_HTML.Format(CClinicUtils.GetPatientSummaryHtml(per_id));

            webBrowser1.DocumentText = m_HTML.Finish();
            // Sized to its parent, so the browser must have a parent when the page is built.
            webBrowser1.Size = webBrowser1.Parent.Size;
        }

        private void ucDiaryPatientInfo_Resize(object sender, EventArgs e)
        {
            webBrowser1.Visible = webBrowser1.Document != null;
        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
        }
    }
}
