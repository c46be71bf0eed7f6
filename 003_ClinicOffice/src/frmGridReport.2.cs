/*
 * A ribbon form that shows one report as a grid inside a ucGrid2Base frame. Every instance enters
 * the static GridReportForms list in its constructor and leaves it in FormClosed; the static
 * helpers search that list, re-enable its forms or shut down their plug-ins. SetupGridReport
 * builds the frame, docking and title and then runs the first search. PerformGridSearch drives the
 * frame's search criteria either by field and value or by a WHERE clause. The ribbon buttons hand
 * their work to GridFrame, so they assume setup has run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PCS;
using COv4_Skin;
using CO_DB;
using CO_Plugin;
using CloseIxmezo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Docking;
using DevExpress.Data.Filtering;
using PSExc;
using ZenleVo;
using DevExpress.XtraPivotGrid;


namespace ClinicOffice
{
	public class frmGridReport : RibbonForm, IDockableHost
	{
		private IContainer components = null;
		private RibbonControl ribbonControl1;
		private RibbonStatusBar ribbonStatusBar;
		private ApplicationMenu applicationMenu1;
		private RibbonPage ribbonPageGridReport;
		private RibbonPageGroup ribbonPageGroup1;
		private DockManager dockManager1;
		private BarButtonItem bbiSearchCriteria;
		private ImageList images16;
		private ImageList images32;
		private BarButtonItem bbiReportSource;
		private BarButtonItem bbiClose;
		private BarButtonItem bbiPrintPreview;
		private BarButtonItem bbiPivotGrid;


		// global report form + storage methods
		public static List<frmGridReport> GridReportForms = new List<frmGridReport>();

		private cDockHostHelper m_dockHostHelper = null;
		public cDockHostHelper DockHostHelper
		{
			get { return m_dockHostHelper; }
		}

		/// <summary>
		/// Returns the first ucGrid2Base among the form's direct controls, or null before
		/// SetupGridReport has added one.
		/// </summary>
		public ucGrid2Base GridFrame
		{
			get
			{
				foreach (Control ctrl in Controls)
				{
					if (ctrl is ucGrid2Base)
					{
						return (ucGrid2Base)ctrl;
					}
				}
				return null;
			}
		}

		private cReport m_report;
		public cReport Report
		{
			get { return m_report; }
		}

		private bool m_usingInitialWhereSQL;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGridReport));
			this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.bbiClose = new DevExpress.XtraBars.BarButtonItem();
			this.bbiSearchCriteria = new DevExpress.XtraBars.BarButtonItem();
			this.bbiReportSource = new DevExpress.XtraBars.BarButtonItem();
			this.bbiPrintPreview = new DevExpress.XtraBars.BarButtonItem();
			this.bbiPivotGrid = new DevExpress.XtraBars.BarButtonItem();
			this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
			this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
			this.ribbonPageGridReport = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
			this.images16 = new System.Windows.Forms.ImageList(this.components);
			this.images32 = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// ribbonControl1
			// 
			this.ribbonControl1.ExpandCollapseItem.Id = 0;
			this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.bbiClose,
            this.bbiSearchCriteria,
            this.bbiReportSource,
            this.bbiPrintPreview,
            this.bbiPivotGrid});
			this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
			this.ribbonControl1.MaxItemId = 13;
			this.ribbonControl1.Name = "ribbonControl1";
			this.ribbonControl1.PageHeaderItemLinks.Add(this.bbiClose);
			this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageGridReport});
			this.ribbonControl1.Size = new System.Drawing.Size(624, 143);
			this.ribbonControl1.StatusBar = this.ribbonStatusBar;
			this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Below;
			// 
			// bbiClose
			// 
			this.bbiClose.Caption = "Close";
			this.bbiClose.Id = 1;
			this.bbiClose.Name = "bbiClose";
			this.bbiClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiClose_ItemClick);
			// 
			// bbiSearchCriteria
			// 
			this.bbiSearchCriteria.Caption = "Search Criteria";
			this.bbiSearchCriteria.Id = 5;
			this.bbiSearchCriteria.Name = "bbiSearchCriteria";
			this.bbiSearchCriteria.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSearchCriteria_ItemClick);
			// 
			// bbiReportSource
			// 
			this.bbiReportSource.Caption = "Report Source";
			this.bbiReportSource.Id = 8;
			this.bbiReportSource.Name = "bbiReportSource";
			this.bbiReportSource.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEditGridReport_ItemClick);
			// 
			// bbiPrintPreview
			// 
			this.bbiPrintPreview.Caption = "Print Preview";
			this.bbiPrintPreview.Id = 10;
			this.bbiPrintPreview.Name = "bbiPrintPreview";
			this.bbiPrintPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrintPreview_ItemClick);
			// 
			// bbiPivotGrid
			// 
			this.bbiPivotGrid.Caption = "Pivot";
			this.bbiPivotGrid.Id = 12;
			this.bbiPivotGrid.Name = "bbiPivotGrid";
			this.bbiPivotGrid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPivotGrid_ItemClick);
			// 
			// ribbonStatusBar
			// 
			this.ribbonStatusBar.Location = new System.Drawing.Point(0, 384);
			this.ribbonStatusBar.Name = "ribbonStatusBar";
			this.ribbonStatusBar.Ribbon = this.ribbonControl1;
			this.ribbonStatusBar.Size = new System.Drawing.Size(624, 31);
			// 
			// applicationMenu1
			// 
			this.applicationMenu1.Name = "applicationMenu1";
			this.applicationMenu1.Ribbon = this.ribbonControl1;
			// 
			// ribbonPageGridReport
			// 
			this.ribbonPageGridReport.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
			this.ribbonPageGridReport.Name = "ribbonPageGridReport";
			this.ribbonPageGridReport.Text = "Grid Report";
			// 
			// ribbonPageGroup1
			// 
			this.ribbonPageGroup1.ItemLinks.Add(this.bbiSearchCriteria);
			this.ribbonPageGroup1.ItemLinks.Add(this.bbiReportSource);
			this.ribbonPageGroup1.ItemLinks.Add(this.bbiPrintPreview);
			this.ribbonPageGroup1.ItemLinks.Add(this.bbiPivotGrid);
			this.ribbonPageGroup1.Name = "ribbonPageGroup1";
			this.ribbonPageGroup1.Text = "Options";
			// 
			// dockManager1
			// 
			this.dockManager1.Form = this;
			// 
			// images16
			// 
			this.images16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images16.ImageStream")));
			this.images16.TransparentColor = System.Drawing.Color.Black;
			this.images16.Images.SetKeyName(0, "blank_16x16.ico");
			this.images16.Images.SetKeyName(1, "edit_16x16.gif");
			this.images16.Images.SetKeyName(2, "close_16x16.gif");
			this.images16.Images.SetKeyName(3, "find_16x16.gif");
			this.images16.Images.SetKeyName(4, "refresh_16x16.gif");
			this.images16.Images.SetKeyName(5, "check_16x16.gif");
			this.images16.Images.SetKeyName(6, "print_16x16.gif");
			this.images16.Images.SetKeyName(7, "print_preview_16x16.gif");
			this.images16.Images.SetKeyName(8, "execute_16x16.gif");
			this.images16.Images.SetKeyName(9, "exit_16x16.gif");
			this.images16.Images.SetKeyName(10, "preferences_16x16.gif");
			this.images16.Images.SetKeyName(11, "back_16x16.gif");
			this.images16.Images.SetKeyName(12, "pivot_16x16.png");
			// 
			// images32
			// 
			this.images32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images32.ImageStream")));
			this.images32.TransparentColor = System.Drawing.Color.Black;
			this.images32.Images.SetKeyName(0, "blank_32x32.ico");
			this.images32.Images.SetKeyName(1, "edit_16x16.ico");
			this.images32.Images.SetKeyName(2, "close_16x16.ico");
			this.images32.Images.SetKeyName(3, "find_16x16.ico");
			this.images32.Images.SetKeyName(4, "find_32x32.ico");
			this.images32.Images.SetKeyName(5, "settings_32x32.ico");
			this.images32.Images.SetKeyName(6, "refresh_16x16.ico");
			this.images32.Images.SetKeyName(7, "refresh_32x32.ico");
			this.images32.Images.SetKeyName(8, "print_16x16.ico");
			this.images32.Images.SetKeyName(9, "print_32x32.ico");
			this.images32.Images.SetKeyName(10, "print_preview_16x16.ico");
			this.images32.Images.SetKeyName(11, "print_preview_32x32.ico");
			this.images32.Images.SetKeyName(12, "execute_16x16.ico");
			this.images32.Images.SetKeyName(13, "execute_32x32.ico");
			this.images32.Images.SetKeyName(14, "exit_16x16.ico");
			this.images32.Images.SetKeyName(15, "exit_32x32.ico");
			this.images32.Images.SetKeyName(16, "bullet_ball_glass_blue_16x16.png");
			this.images32.Images.SetKeyName(17, "bullet_ball_glass_blue_32x32.png");
			this.images32.Images.SetKeyName(18, "pivot_16x16.png");
			this.images32.Images.SetKeyName(19, "pivot_32x32.png");
			// 
			// frmGridReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(624, 415);
			this.Controls.Add(this.ribbonStatusBar);
			this.Controls.Add(this.ribbonControl1);
			this.Ribbon = this.ribbonControl1;
			this.Icon = IxmezoIcon.Icon;
			this.MinimumSize = new System.Drawing.Size(620, 256);
			this.Name = "frmGridReport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.StatusBar = this.ribbonStatusBar;
			this.Text = "frmGridReport";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGridReport_FormClosed);
			this.Shown += new System.EventHandler(this.frmGridReport_Shown);
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public static bool IsGridReportShowing(long report_id)
		{
			return FindGridReportForm(report_id) != null;
		}

		/// <summary>
		/// A linear scan that returns the first form whose report has the given ID; forms without a
		/// report are passed over.
		/// </summary>
		public static frmGridReport FindGridReportForm(long report_id)
		{
			foreach (frmGridReport frm in GridReportForms)
			{
				if (frm.m_report != null && frm.m_report.ReportID == report_id)
				{
					return frm;
				}
			}
			return null;
		}

		/// <summary>
		/// Turns every listed form back on and resets its cursor to the arrow.
		/// </summary>
		public static void EnableAll()
		{
			foreach (frmGridReport frm in GridReportForms)
			{
				frm.Enabled = true;
				frm.Cursor = Cursors.Arrow;
			}
		}

		public static void CleanUp()
		{
			foreach (frmGridReport frm in GridReportForms)
			{
				// Only forms with a report and a matching plug-in descriptor are touched; the
				// plug-in is shut down, then disposed, then cleared from the descriptor.
				cPluginDescriptor PD = frm.m_report == null ? null : PIS.GetPD_By_ReportID(frm.m_report.ReportID);
				if (PD != null)
				{
					IPEmbedded plugin = (IPEmbedded)PM.PluginToType(PD.Plugin);
					plugin.Shutdown();
					plugin.Dispose();
					PD.Plugin = null;
				}
			}
		}

		public frmGridReport()
		{
			InitializeComponent();

			GridReportForms.Add(this);
		}

		// public API

		public void SetupGridReport(cReport Report)
		{
            SetupGridReport(Report, "", null, "");
		}

		public void SetupGridReport(cReport Report, string SearchFld, object SearchVal)
		{
			SetupGridReport(Report, SearchFld, SearchVal, "");
		}

		public void SetupGridReport(cReport Report, string WhereSQL)
		{
			SetupGridReport(Report, "", null, WhereSQL);
		}

		private void SetupGridReport(cReport Report, string SearchFld, object SearchVal, string WhereSQL)
		{
			SuspendLayout();
			m_usingInitialWhereSQL = false;

			// Works on Report.Clone() with OutputFormat forced to "Grid"; the title's name and ID
			// come from it.
			m_report = (cReport)Report.Clone();
			m_report.OutputFormat = "Grid";
			
			ucGrid2Base crf = new ucGrid2Base();
			crf.GridReportForm = this;
			crf.Dock = DockStyle.Fill;
			crf.LoadReport(m_report);

			PanelControl panel = new PanelControl();
			panel.AutoSize = true;
			panel.Dock = DockStyle.Top;

			crf.Controls.Add(panel);
			Controls.Add(crf);

			// The dock helper is created before SetupInputHostedControls, which reaches it through
			// DockHostHelper.
			m_dockHostHelper = new cDockHostHelper(this);
			crf.SetupDockPanel(dockManager1);

			DockHostHelper.SetupInputHostedControls(crf.ucSearchCriteria1);

			dockManager1.DockController.EnterAnimationSpeed = DockingAnimationSpeed.Fast;
			dockManager1.DockController.LeaveAnimationSpeed = DockingAnimationSpeed.Fast;

			Text = m_report.ReportName + " (" + m_report.ReportID.ToString() + ")";

			// A non-empty WhereSQL wins, and SearchFld and SearchVal are then ignored.
			if (WhereSQL != "")
			{
				PerformGridSearch(WhereSQL);
			}
			else
			{
				PerformGridSearch(SearchFld, SearchVal);
			}

			ResumeLayout();
		}

		public void PerformGridSearch()
		{
			PerformGridSearch("", null, "");
		}

		public void PerformGridSearch(string SearchFld, object SearchVal)
		{
			PerformGridSearch(SearchFld, SearchVal, "");
		}

		public void PerformGridSearch(string WhereSQL)
		{
			PerformGridSearch("", null, WhereSQL);
		}

		private void PerformGridSearch(string SearchFld, object SearchVal, string WhereSQL)
		{
			// no init? setup now
			if (m_report == null)
			{
				SetupGridReport(new cReport());
			}

			SuspendLayout();

			ucGrid2Base crf = GridFrame;

			// An empty WhereSQL searches by field and value; otherwise the WHERE clause is set on
			// the criteria control and searched.
			if (WhereSQL == "")
			{
				crf.ucSearchCriteria1.SearchFieldDisplay = SearchFld;
				crf.ucSearchCriteria1.SearchValue = SearchVal;
				crf.ucSearchCriteria1.PerformSearch();
			}
			else
			{
				// used by update trigger to force refresh my grid, that may or may not have an envelope
				crf.ucSearchCriteria1.WhereClause = WhereSQL;
				crf.ucSearchCriteria1.PerformSearch();
				// fake the search fld value as ""
				SearchFld = "";
			}

			// The title is rebuilt from Report after every search, as "name (id)".
			Text = Report.ReportName + " (" + Report.ReportID.ToString() + ")";

			crf.InitDisplay();

			ResumeLayout();
		}

		// UI event handlers

		private void frmGridReport_Shown(object sender, EventArgs e)
		{
			// Needs GridFrame, so the form should be shown only after SetupGridReport.
			GridFrame.ucSearchCriteria1.txtSearchValue.Focus();
		}

		private void frmGridReport_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Removing here keeps FindGridReportForm and the other static helpers from reaching a
			// closed form.
			GridReportForms.Remove(this);
		}

		private void bbiSearchCriteria_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			GridFrame.ShowSearchCriteria();
		}

		private void bbiEditGridReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Only UserLevel 0 or a clinic admin may open the report editor.
			if ((cPrefs.CurrentPrefs.UserLevel == 0) || (cPrefs.CurrentPrefs.IsClinicAdmin == true))
			{
				frmEditReport frmER = new frmEditReport();
				frmER.LoadReportDlg(this.Report.ReportID);
				frmER.ShowDialog();
			}
			else
			{
				DlgMessage.ShowWarning("You do not have Administrator rights to edit reports.");
			}
		}

		private void bbiPrintPreview_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			GridFrame.PerformPrintPreview();
		}

		private void bbiClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// close via run-time
			Close();
		}

		private void bbiPivotGrid_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			GridFrame.ShowPivotGrid();
		}
	}
}
