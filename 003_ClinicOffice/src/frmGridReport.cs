/*
 * Hosts one grid report inside a dockable ribbon window and forwards its ribbon buttons and search
 * calls to the embedded grid control. Each public setup overload funnels into one private method,
 * which records the report, sets the window title and prepares the grid control. It can then queue
 * a first search, either as a raw SQL where-clause or as a field and value pair. The search itself
 * is run only from the Shown handler, after a short delay, using the grid's current where-clause
 * and the shared flag that marks an initial filter. A static list tracks open forms: Load adds
 * each form and Dispose removes it, while FormClosed detaches the grid-event handlers the
 * constructor attached.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static CO.c_dx_cnsts;
using static ZenleVo.c_IO;
using static ZenleVo.c_ui_cnsts;
using static ZenleVo.c_utils;
using static ZenleVo.c_utils2;
using static ZenleVo.c_var;
using static ZenleVo.c_var_set;
using static UIUtils.popups.c_msgbox_shortcuts;
using static UIUtils.popups.c_msgbox_shortcuts_dev;

namespace ClinicOffice
{
    public partial class frmGridReport : DevExpress.XtraBars.Ribbon.RibbonForm, IDockableHost
    {
        #region fields
        private cDockHostHelper m_dockHostHelper;
        private cReport m_report;
        /// <summary>
        /// Becomes true once setup or a search has supplied a non-blank filter, and nothing here
        /// resets it; the Shown handler passes it to the grid's run step.
        /// </summary>
        private bool m_usingInitialWhereSQL;
        #endregion
        #region properties
        public cDockHostHelper DockHostHelper => m_dockHostHelper;
        public ucGridBase GridFrame => ucGridReport;
        public cReport Report => m_report;
        #endregion
        #region static
        /// <summary>
        /// Every form that has loaded is added here and is removed again when it is disposed.
        /// </summary>
        public static List<frmGridReport> GridReportForms = new List<frmGridReport>();

        public static bool IsGridReportShowing(long report_id)
        {
            return true;
        }
        public static frmGridReport FindGridReportForm(long report_id)
        {
            return null;
        }
        public static void EnableAll()
        {
        }
        public static void CleanUp()
        {
        }
        #endregion

        #region constructors
        public frmGridReport()
        {
            InitializeComponent();
            // Removal is tied to Disposed rather than FormClosed, so a form that is closed but not
            // yet disposed stays in the list.
            Disposed += (s, e) => GridReportForms.Remove(this);
            Programs.InitializeGripPoints(gpResize);
            m_dockHostHelper = new cDockHostHelper(this, dockManager1, gpMove);
            m_dockHostHelper.EnableDockingForTryOrAllDockPanels(TabbedPanel.Layout);
            ucGridReport.OnSearchModified += GridFrame_OnSearchModified;
            ucGridReport.OnSearchLinkActivated += GridFrame_OnSearchLinkActivated;
            ucGridReport.OnPrintPreview += GridFrame_OnPrintPreview;
            ucGridReport.OnClose += GridFrame_OnClose;
            ucGridReport.OnGridRecordSelected += GridFrame_OnGridRecordSelected;
            ucGridReport.OnGridRecordUnSelected += GridFrame_OnGridRecordUnSelected;
        }
        private void frmGridReport_Load(object sender, EventArgs e)
        {
            GridReportForms.Add(this);
        }
        #endregion
        #region setup
        public void SetupGridReport(cReport Report)
        {
            SetupGridReport(Report, "", null, null);
        }
        public void SetupGridReport(cReport Report, string SearchFld, object SearchVal)
        {
            SetupGridReport(Report, SearchFld, SearchVal, null);
        }
        public void SetupGridReport(cReport Report, string WhereSQL)
        {
            SetupGridReport(Report, "", null, WhereSQL);
        }
        /// <summary>
        /// A non-null WhereSQL takes precedence over SearchFld; with neither given, only the report
        /// and title are set and no initial search is queued.
        /// </summary>
        private void SetupGridReport(cReport Report, string SearchFld, object SearchVal, string WhereSQL)
        {
            m_report = Report;
            Text = Report.short_name;

            ucGridReport.SetupGridReport(Report);
            // Even an empty WhereSQL string enters this branch: the flag is set here, although the
            // private PerformGridSearch then treats "" as blank and leaves the flag alone.
            if (WhereSQL != null)
            {
                m_usingInitialWhereSQL = true;
                PerformGridSearch(WhereSQL);
            }
            else if (!string.IsNullOrWhiteSpace(SearchFld))
            {
                m_usingInitialWhereSQL = true;
                PerformGridSearch(SearchFld, SearchVal);
            }
        }

        public void PerformGridSearch() => PerformGridSearch("", null, null);

        public void PerformGridSearch(string SearchFld, object SearchVal) => PerformGridSearch(SearchFld, SearchVal, null);

        public void PerformGridSearch(string WhereSQL) => PerformGridSearch("", null, WhereSQL);

        /// <summary>
        /// The flag is only ever raised, never cleared: a call with WhereSQL "x = 1" sets it, and
        /// later calls with a blank clause keep it true.
        /// </summary>
        private void PerformGridSearch(string SearchFld, object SearchVal, string WhereSQL)
        {
            if (!string.IsNullOrWhiteSpace(WhereSQL))
                m_usingInitialWhereSQL = m_usingInitialWhereSQL || WhereSQL.Length > 0;
            // Only the control's init step is called here, with -1 as its first argument; the run
            // step is made from the Shown handler.
            GridFrame.PerformGridSearch_Init(-1, SearchFld, SearchVal, WhereSQL);
        }
        private void frmGridReport_Shown(object sender, EventArgs e)
        {
            // The 50 ms delay runs the search after the form is visible, reading GridWhereSQL at
            // that moment rather than when setup was called.
            ZenleVo.c_utils.Delay(50, delegate {
                GridFrame.PerformGridSearch_Run(GridFrame.GridWhereSQL, m_usingInitialWhereSQL);
            });
        }
        #endregion
        #region search link
        private void frmGridReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            // These detach exactly the handlers the constructor attached, so the grid control
            // keeps no references back to a closed form.
            ucGridReport.OnSearchModified -= GridFrame_OnSearchModified;
            ucGridReport.OnSearchLinkActivated -= GridFrame_OnSearchLinkActivated;
            ucGridReport.OnPrintPreview -= GridFrame_OnPrintPreview;
            ucGridReport.OnClose -= GridFrame_OnClose;
            ucGridReport.OnGridRecordSelected -= GridFrame_OnGridRecordSelected;
            ucGridReport.OnGridRecordUnSelected -= GridFrame_OnGridRecordUnSelected;
        }
        #endregion
        #region button actions
        private void bbiSearchCriteria_ItemClick(object sender, ItemClickEventArgs e)
        {
            GridFrame.ShowSearchCriteria();
        }
        private void bbiEditGridReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (c_db_yn.IsAdmin)
                TODO();
        }
        private void bbiPrintPreview_ItemClick(object sender, ItemClickEventArgs e)
        {
            GridFrame.PrintPreview(m_report);
        }
        private void bbiClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            GridFrame.CloseGridForm();
        }
        #endregion
        #region form events
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Each button image comes from the form's resources when present and otherwise falls back
        /// to img with a named icon. The only ribbon page is hidden, so Print Preview and Close are
        /// also reachable from the application menu and the status bar.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGridReport));
            ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            bbiSearchCriteria = new DevExpress.XtraBars.BarButtonItem();
            bbiReportSource = new DevExpress.XtraBars.BarButtonItem();
            bbiPrintPreview = new DevExpress.XtraBars.BarButtonItem();
            bbiClose = new DevExpress.XtraBars.BarButtonItem();
            images32 = new System.Windows.Forms.ImageList(components);
            images16 = new System.Windows.Forms.ImageList(components);
            applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(components);
            ribbonPageGridReport = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            dockManager1 = new DevExpress.XtraBars.Docking.DockManager(components);
            ((System.ComponentModel.ISupportInitialize)ribbonControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)applicationMenu1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dockManager1).BeginInit();
            SuspendLayout();
            // ribbonControl1
            ribbonControl1.Alignment = DevExpress.XtraBars.Ribbon.RibbonQATAlignment.Left;
            ribbonControl1.ApplicationButtonDropDownControl = applicationMenu1;
            ribbonControl1.ExpandCollapseItem.Id = 0;
            ribbonControl1.Images = images32;
            ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbonControl1.ExpandCollapseItem, bbiSearchCriteria, bbiReportSource, bbiPrintPreview, bbiClose });
            ribbonControl1.LargeImages = images32;
            ribbonControl1.Location = new System.Drawing.Point(4, 4);
            ribbonControl1.MaxItemId = 4;
            ribbonControl1.Name = "ribbonControl1";
            ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { ribbonPageGridReport });
            ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl1.ShowUnderlineInCaption = DevExpress.Utils.DefaultBoolean.True;
            ribbonControl1.Size = new System.Drawing.Size(918, 131);
            ribbonControl1.SmallImages = images16;
            ribbonControl1.StatusBar = ribbonStatusBar;
            // bbiSearchCriteria
            bbiSearchCriteria.Caption = "Criteria >>";
            bbiSearchCriteria.Id = 1;
            bbiSearchCriteria.ImageOptions.ImageIndex = 3;
            bbiSearchCriteria.ImageOptions.Image = resources.GetObject("bbiSearchCriteria.ImageOptions.Image") == null ? img("bookmark_16x16") : (Image)resources.GetObject("bbiSearchCriteria.ImageOptions.Image");
            bbiSearchCriteria.ImageOptions.LargeImage = resources.GetObject("bbiSearchCriteria.ImageOptions.LargeImage") == null ? img("bookmark_32x32") : (Image)resources.GetObject("bbiSearchCriteria.ImageOptions.LargeImage");
            bbiSearchCriteria.Name = "bbiSearchCriteria";
            bbiSearchCriteria.ItemClick += bbiSearchCriteria_ItemClick;
            // bbiReportSource
            bbiReportSource.Caption = "Edit ...";
            bbiReportSource.Id = 3;
            bbiReportSource.ImageOptions.ImageIndex = 27;
            bbiReportSource.ImageOptions.Image = resources.GetObject("bbiReportSource.ImageOptions.Image") == null ? img("action_edit_16x16") : (Image)resources.GetObject("bbiReportSource.ImageOptions.Image");
            bbiReportSource.ImageOptions.LargeImage = resources.GetObject("bbiReportSource.ImageOptions.LargeImage") == null ? img("action_edit_32x32") : (Image)resources.GetObject("bbiReportSource.ImageOptions.LargeImage");
            bbiReportSource.Name = "bbiReportSource";
            bbiReportSource.ItemClick += bbiEditGridReport_ItemClick;
            // bbiPrintPreview
            bbiPrintPreview.Caption = "P&rint Preview";
            bbiPrintPreview.Id = 1;
            bbiPrintPreview.ImageOptions.ImageIndex = 17;
            bbiPrintPreview.ImageOptions.Image = resources.GetObject("bbiPrintPreview.ImageOptions.Image") == null ? img("print_preview_16x16") : (Image)resources.GetObject("bbiPrintPreview.ImageOptions.Image");
            bbiPrintPreview.ImageOptions.LargeImage = resources.GetObject("bbiPrintPreview.ImageOptions.LargeImage") == null ? img("print_preview_32x32") : (Image)resources.GetObject("bbiPrintPreview.ImageOptions.LargeImage");
            bbiPrintPreview.Name = "bbiPrintPreview";
            bbiPrintPreview.ItemClick += bbiPrintPreview_ItemClick;
            // bbiClose
            bbiClose.Caption = "C&lose";
            bbiClose.Id = 1;
            bbiClose.ImageOptions.ImageIndex = 1;
            bbiClose.ImageOptions.Image = resources.GetObject("bbiClose.ImageOptions.Image") == null ? img("actions_close2_16x16") : (Image)resources.GetObject("bbiClose.ImageOptions.Image");
            bbiClose.ImageOptions.LargeImage = resources.GetObject("bbiClose.ImageOptions.LargeImage") == null ? img("actions_close2_32x32") : (Image)resources.GetObject("bbiClose.ImageOptions.LargeImage");
            bbiClose.Name = "bbiClose";
            bbiClose.ItemClick += bbiClose_ItemClick;
            // images32
            images32.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            images32.ImageSize = new System.Drawing.Size(32, 32);
            images32.TransparentColor = System.Drawing.Color.Transparent;
            // images16
            images16.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            images16.ImageSize = new System.Drawing.Size(16, 16);
            images16.TransparentColor = System.Drawing.Color.Transparent;
            // applicationMenu1
            applicationMenu1.ItemLinks.Add(bbiPrintPreview);
            applicationMenu1.ItemLinks.Add(bbiClose, true);
            applicationMenu1.Name = "applicationMenu1";
            applicationMenu1.Ribbon = ribbonControl1;
            // ribbonPageGridReport
            ribbonPageGridReport.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup1 });
            ribbonPageGridReport.Name = "ribbonPageGridReport";
            ribbonPageGridReport.PageVisible = false;
            ribbonPageGridReport.Text = "Grid Report";
            // ribbonPageGroup1
            ribbonPageGroup1.ItemLinks.Add(bbiSearchCriteria);
            ribbonPageGroup1.ItemLinks.Add(bbiReportSource);
            ribbonPageGroup1.ItemLinks.Add(bbiPrintPreview);
            ribbonPageGroup1.ItemLinks.Add(bbiClose);
            ribbonPageGroup1.Name = "ribbonPageGroup1";
            // ribbonStatusBar
            ribbonStatusBar.ItemLinks.Add(bbiPrintPreview);
            ribbonStatusBar.ItemLinks.Add(bbiClose);
            ribbonStatusBar.Location = new System.Drawing.Point(4, 464);
            ribbonStatusBar.Name = "ribbonStatusBar";
            ribbonStatusBar.Ribbon = ribbonControl1;
            ribbonStatusBar.Size = new System.Drawing.Size(918, 23);
            // dockManager1
            dockManager1.DockingOptions.ShowCloseButton = false;
            dockManager1.DockingOptions.ShowMaximizeButton = false;
            dockManager1.Form = this;
            dockManager1.FormKind = DevExpress.XtraBars.Docking.DockFormKind.MdiChild;
            // frmGridReport
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(926, 491);
            Controls.Add(ribbonStatusBar);
            Controls.Add(ribbonControl1);
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            Margin = new System.Windows.Forms.Padding(1);
            Name = "frmGridReport";
            Padding = new System.Windows.Forms.Padding(4);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Load += frmGridReport_Load;
            Shown += frmGridReport_Shown;
            FormClosed += frmGridReport_FormClosed;
            Controls.SetChildIndex(ribbonControl1, 0);
            Controls.SetChildIndex(ribbonStatusBar, 0);
            Controls.SetChildIndex(gpMove, 0);
            Controls.SetChildIndex(gpResize, 0);
            ((System.ComponentModel.ISupportInitialize)ribbonControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)applicationMenu1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dockManager1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageGridReport;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.BarButtonItem bbiSearchCriteria;
        private System.Windows.Forms.ImageList images16;
        private System.Windows.Forms.ImageList images32;
        private DevExpress.XtraBars.BarButtonItem bbiReportSource;
        private DevExpress.XtraBars.BarButtonItem bbiClose;
        private DevExpress.XtraBars.BarButtonItem bbiPrintPreview;
        #endregion
    }
}
