/*
 * Shows a patient's appointment-information HTML page in a web browser, or a generated placeholder
 * image when there is no page. RefreshData reads the display setting for the person and retrieves
 * the matching cHtml_DB record. With a record it navigates webBrowser1 to the record's file;
 * without one it renders a style image into ReportImagesPath, renames the .bmp to .png and loads
 * it into imgInfo. Resize renders that image again at the new width while the placeholder is
 * showing. webBrowser1_Navigating cancels link clicks and acts on them itself, using the m_per_id
 * and m_HTML that RefreshData stored.
 */
using System;
using System.Windows.Forms;

// Used for extracting logo image
using System.Xml;
using System.IO;
using System.Drawing;

using CyreVel.Report;
using CyreVel.Controls;
using CyreVel.IO;
using CyreVel.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;

namespace ClinicOffice
{
    public partial class ucDiaryPatientInfo : DevExpress.XtraEditors.XtraUserControl
    {
        public static int HEIGHT = 130;
        /// <summary>
        /// Person id from the last RefreshData call; the Navigating handler retrieves the record
        /// again by this id.
        /// </summary>
        private long m_per_id;
        /// <summary>
        /// Record shown by the last RefreshData, or null while the placeholder is showing; the
        /// Navigating handler reads its BravaLin_id to choose which form to open.
        /// </summary>
        private cHtml_DB m_HTML;
        /// <summary>
        /// True only after ReportStyle2Image succeeded in RefreshData, and Resize re-renders the
        /// image only then; loading a real page clears it.
        /// </summary>
        private bool m_imageVisible = false;

        public ucDiaryPatientInfo()
        {
            InitializeComponent();
        }


        private bool IsOnDockPanel
        {
            get { return this.Parent is System.Windows.Forms.Panel && (this.Parent as System.Windows.Forms.Panel).Parent is CyreVel.Forms.ucDockableUserControl; }
        }

        /// <summary>
        /// Dock panel of the hosting ucDockableUserControl when this control sits in a Panel inside
        /// one, otherwise null; RefreshData checks for null or uses ?. before using it.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockPanel ParentDockPanel
        {
            get { return this.Parent is System.Windows.Forms.Panel && (this.Parent as System.Windows.Forms.Panel).Parent is CyreVel.Forms.ucDockableUserControl ? 
                ((this.Parent as System.Windows.Forms.Panel).Parent as CyreVel.Forms.ucDockableUserControl).DockForm.DockPanel
                : null; }
        }

        /// <summary>
        /// Refreshes for person id 0 and forces navigation even when the content hash has not
        /// changed.
        /// </summary>
        public void RefreshData()
        {
            RefreshData(0, true);
        }

        /// <summary>
        /// The scalar from cShowInAppointmentBook_DB chooses the lookup key: either clinic-wide
        /// setting retrieves by the office clinic id with person 0, any other value by per_id with
        /// clinic 0, and null or DBNull leaves html null. With ForceRefresh false, the browser
        /// navigates only when the record's MD5Hash differs from the stored one.
        /// </summary>
        public void RefreshData(long per_id, bool ForceRefresh)
        {
            cHtml_DB html = null;

            cShowInAppointmentBook_DB sib = new cShowInAppointmentBook_DB();
            sib.addParameter("@per_id", per_id);
            object ret = sib.execScalar();

            if ((ret == null) || (ret == DBNull.Value))
                this.m_HTML = null;
            else if (((ShowInAppointmentBook)(long)ret == ShowInAppointmentBook.ForAllDoctorsAllClinics) || ((ShowInAppointmentBook)(long)ret == ShowInAppointmentBook.ForCurrentClinicAllDoctors))
                html = cHtml_DB.retrieve(0, cOfficeSettings.OfficeSettings.Clinic_id, (long)HtmlType.AppointmentInfo);
            else
                html = cHtml_DB.retrieve(per_id, 0, (long)HtmlType.AppointmentInfo);

            // A record whose text is exactly 23 characters long is dropped, so it takes the same
            // no-content branch as a missing record.
            if (html != null)
            {
                if (html.Text.Length == 23) // The text is empty
                    html = null;
            }

            if (html == null)
            {
                // When the dock panel's active child is some other panel, this panel is hidden and
                // floating on double click is turned off; otherwise the header shows a prompt to
                // add information.
                if ((this.ParentDockPanel?.ActiveChild != null) && (this.ParentDockPanel?.ActiveChild != this.ParentDockPanel))
                {
                    this.ParentDockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                    this.ParentDockPanel.Options.FloatOnDblClick = false;
                }
                else
                    this.lbHeader.Text = "<i><b>Click to add patient's information</b></i>";

                this.webBrowser1.Visible = false;
                this.m_imageVisible = false;
                // The style XML is loaded once and its first node is cached; Resize loads it the
                // same lazy way.
                if (this.m_xmlImageStyle == null)
                {
                    XmlDocument xmlDoc = new XmlDocument();

                    xmlDoc.Load(cHtml_DB.XMLImagePath + "\\style.xml");
                    this.m_xmlImageStyle = xmlDoc.FirstChild;
                }
                // Renders at 559 by 157, the designer size of imgInfo. m_initialRefresh is raised
                // around Navigate so the Navigating handler returns before its URL checks and lets
                // this navigation through.
                if (cReportUtilities.ReportStyle2Image(new System.IO.DirectoryInfo(Paths.ReportImagesPath), this.m_xmlImageStyle, 559, 157, out this.m_imageFullFileName))
                {
                    this.m_initialRefresh = true;
                    this.webBrowser1.Navigate(this.m_imageFullFileName);
                    this.m_initialRefresh = false;
                    this.m_imageVisible = true;
                }
                else
                {
                    Application.DoEvents();
                    this.imgInfo.Visible = true;
                }
                // ReportStyle2Image returns a base name, which is turned into a full path here.
                // For a base name n, ReportImagesPath\n.png.bmp is moved to
                // ReportImagesPath\n.png.
                this.m_imageFullFileName = CyreVel.IO.Paths.ReportImagesPath + "\\" + this.m_imageFullFileName + ".png";
                if (System.IO.File.Exists(this.m_imageFullFileName))
                {
                    // Image.FromFile keeps its file open, so the old image is disposed before the
                    // file is deleted.
                    this.imgInfo.Image?.Dispose();
                    System.IO.File.Delete(this.m_imageFullFileName);
                }
                System.IO.File.Move(this.m_imageFullFileName + ".bmp", this.m_imageFullFileName);
                this.imgInfo.Image = Image.FromFile(this.m_imageFullFileName);

                this.m_HTML = null;
            }
            else
            {
                if (!this.Visible)
                    this.Visible = true;
                // Shows a hidden dock panel again and turns floating on double click back on,
                // undoing the no-content branch.
                if (this.ParentDockPanel != null && this.ParentDockPanel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Visible)
                {
                    // auto only the first time
                    this.ParentDockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                    this.ParentDockPanel.Options.FloatOnDblClick = true;
                    this.imgInfo.Visible = false;
                }
                // m_imageFullFileName holds either an image path or the last MD5Hash. After the
                // placeholder has been shown it holds a path, so the hashes differ and the page
                // loads.
                if ((this.m_imageFullFileName != html.MD5Hash) || ForceRefresh)
                {
                    string path = cHtml_DB.FilesSyncPath + "\\" + html.pathFileName;

                    // A pathFileName that starts with "documents", in any case, resolves against
                    // LocalDataStore instead of FilesSyncPath.
                    if (html.pathFileName.ToLower().StartsWith("documents"))
                        path = Paths.LocalDataStore + "\\" + html.pathFileName;

                    this.imgInfo.Visible = false;
                    this.webBrowser1.Navigate(path);
                    this.m_imageVisible = false;
                    this.webBrowser1.Visible = true;

                    // Lets queued messages run before the new hash is recorded.
                    Application.DoEvents();
                    this.m_imageFullFileName = html.MD5Hash;
                }
                this.m_HTML = html;
            }
            // The dock panel caption copies lbHeader, whose text changes only in the no-content
            // branch.
            if (this.ParentDockPanel != null)
            {
                this.ParentDockPanel.Text = this.lbHeader.Text;
                this.ParentDockPanel.Update();
            }

            this.m_per_id = per_id;
        }

        String m_imageFullFileName = "";
        XmlNode m_xmlImageStyle = null;
        Boolean m_initialRefresh = false;

        /// <summary>
        /// Only when the control is wider than 500 and the placeholder is active. The image is
        /// rendered at Width - 68 by 157, so a width of 800 gives 732. Afterwards
        /// m_imageFullFileName holds the base name, not the full path.
        /// </summary>
        private void ucDiaryPatientInfo_Resize(Object sender, System.EventArgs e)
        {
            if (this.Width > 500 && this.m_imageVisible)
            {
                if (this.m_xmlImageStyle == null)
                {
                    XmlDocument xmlDoc = new XmlDocument();

                    xmlDoc.Load(cHtml_DB.XMLImagePath + "\\style.xml");
                    this.m_xmlImageStyle = xmlDoc.FirstChild;
                }

                cReportUtilities.ReportStyle2Image(new System.IO.DirectoryInfo(Paths.ReportImagesPath), this.m_xmlImageStyle, this.Width - 68, 157, out this.m_imageFullFileName);
                String newFileName = CyreVel.IO.Paths.ReportImagesPath + "\\" + this.m_imageFullFileName + ".png";
                if (System.IO.File.Exists(newFileName))
                {
                    this.imgInfo.Image?.Dispose();
                    System.IO.File.Delete(newFileName);
                }
                System.IO.File.Move(newFileName + ".bmp", newFileName);
                this.imgInfo.Image = Image.FromFile(newFileName);
            }
        }



        /// <summary>
        /// Only the placeholder navigation, about:blank and file: URLs go through; every other URL
        /// is cancelled. An http or https URL that differs from the record's ExternalLink, compared
        /// without case, opens through Process.Start. A URL equal to ExternalLink opens a chart
        /// form.
        /// </summary>
        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (m_initialRefresh)
                return; // Let navigation start

            if (e.Url.ToString() == "about:blank")
                return;
            if (e.Url.ToString().StartsWith("file:"))
                return;

            e.Cancel = true;

            cHtml_DB html = cHtml_DB.retrieve(this.m_per_id);

            if ((html == null) || (html.ExternalLink.Length == 0))
                return;

            if (e.Url.ToString().ToLower() != html.ExternalLink.ToLower())
            {
                // Launched a WebLink
                if (e.Url.Scheme == Uri.UriSchemeHttp || e.Url.Scheme == Uri.UriSchemeHttps)
                    System.Diagnostics.Process.Start(e.Url.ToString());
            }
            else
            {
                // The record is flagged as scanned. It is saved only when an MDI child of type
                // MiteNor edited by the current AppUser_id exists; that child is then refreshed
                // and its name is remembered.
                if (!html.Scanned)
                    html.Scanned = true;

                MiteNor Last = null;
                foreach (object pieObj in cApplication.Application.MdiChildren)
                {
                    if (pieObj is MiteNor)
                    {
                        if (((MiteNor)pieObj).EditingUser == cOfficeSettings.OfficeSettings.AppUser_id)
                        {
                            Last = (MiteNor)pieObj;
                            break;
                        }
                    }
                }
                String ActivePieName = "";

                if (Last != null)
                {
                    html.save();
                    Last.RefreshPatientInfo();
                    ActivePieName = Last.Name;
                }
                // A nonzero BravaLin_id opens ucShellPieChart with ucPieShell, and zero opens
                // ucPieChart for both type arguments. The form's Tag is saved as text with the
                // current user and its Pat_id.
                MiteNor piechart = (MiteNor)cApplication.Application.OpenForm(this.m_HTML.BravaLin_id != 0 ? typeof(ucShellPieChart) : typeof(ucPieChart), null, this.m_HTML.BravaLin_id != 0
                    ? typeof(ucPieShell) : typeof(ucPieChart), false, true, false, 0);
                object tag = piechart.Tag;
                cUserPatient_DB.save(cUser_DB.CURRENT_USER.User_id, piechart.Pat_id, tag.ToString(), false, false, 0, false);
                piechart.SetEditing();
                piechart.RefreshPatientInfo(true, true);

                // The remembered form is activated again. The new chart is then placed at the top
                // left at half the primary working area, so 1920 by 1040 gives 960 by 520.
                if (ActivePieName.Length > 0)
                {
                    foreach (object pieObj in cApplication.Application.MdiChildren)
                    {
                        if (!(pieObj is MiteNor))
                            continue;

                        if (((MiteNor)pieObj).Name == ActivePieName)
                        {
                            ((Form)pieObj).Activate();
                            break;
                        }
                    }
                }
                ((Form)piechart).WindowState = FormWindowState.Normal;
                ((Form)piechart).Left = 0;
                ((Form)piechart).Top = 0;
                ((Form)piechart).Width = Screen.PrimaryScreen.WorkingArea.Width / 2;
                ((Form)piechart).Height = Screen.PrimaryScreen.WorkingArea.Height / 2;
            }
        }

    }
}
