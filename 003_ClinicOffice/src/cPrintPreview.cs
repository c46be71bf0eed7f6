/*
 * Wraps various controls (grid, list view, layout control, tree list, image, chart, rich edit,
 * rich text box, scheduler) in a PrintableComponentLink and shows them through
 * LaunchPreviewForLink, which applies default or stored settings, builds the document, shows
 * frmPrintPreview modally and reads the settings back. Stored layout reports take a different path
 * through cXtraReportHelper and its ReportPrintTool. The grid path relabels practice columns: they
 * are hidden under raw captions while the document is built and are shown with friendly captions
 * after the dialog closes. Three static fields pass state from the public methods to static event
 * handlers, so each preview relies on these fields being set just before its document is built.
 */
using System;
using System.ComponentModel;
using System.Data;
using CO_DB;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit;
using DevExpress.XtraScheduler;
using DevExpress.XtraTreeList;

namespace ClinicOffice
{
    public static class cPrintPreview
    {
        #region Fields

        /// <summary>
        /// Set by PreviewGrid and read by InsertCriteriaValue and ResetCriteriaValue, which ignore
        /// their own parameter and use this field instead.
        /// </summary>
        private static string m_currentCriteria = "";

        /// <summary>
        /// Set by PreviewImage so that the static lnk_CreateDetailArea handler can draw it when the
        /// document is created.
        /// </summary>
        private static Image m_img = null;

        /// <summary>
        /// Set by PreviewScheduler and used by bbiDiaryOptions_ItemClick to find the form that
        /// hosts the preview.
        /// </summary>
        private static SchedulerControl m_scheduler;

        #endregion Fields

        #region Methods

        private static void SetupPrintToolForm(PrintTool aPrintTool, String Title)
        {
        }

        private static void frm_Load(object sender, EventArgs e)
        {
        }

        private static void frm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Builds a cLayout keyed on the class name and the fixed entry "Preview_Settings_Entry";
        /// it is loaded and returned only when a stored record exists (IsNew is false), otherwise
        /// null.
        /// </summary>
        private static cLayout GetPreviewSettingsLayoutRec(String ClassName)
        {
            cLayout Result;

            Result = new cLayout(0, ClassName, "Preview_Settings_Entry", null, null);
            if (!Result.IsNew)
            {
                Result.Load();
                return Result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup as above, also narrowed by staff and report ids; null ids are passed through
        /// to cLayout unchanged.
        /// </summary>
        private static cLayout GetPreviewSettingsLayoutRec(String ClassName, long? staff_id, long? report_id)
        {
            cLayout Result;

            Result = new cLayout(0, ClassName, "Preview_Settings_Entry", staff_id, report_id);
            if (!Result.IsNew)
            {
                Result.Load();
                return Result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Applies the given settings, or defaults seeded from the link itself, to the link and its
        /// print tool, builds the document, shows it modally, then captures the link's final state
        /// into NewSettings. Every caller in this class discards NewSettings.
        /// </summary>
        private static void LaunchPreviewForLink(LinkBase Link, String Title, cPreviewSettings Settings,
                                                 out cPreviewSettings NewSettings)
        {
            cPreviewSettings StoredSettings = null;
            frmPrintPreview pp;


            if (Settings != null)
            {
                StoredSettings = Settings;
            }

            // PrintTool and CreateDocument both need a printing system, so one is created when the
            // caller did not supply one.
            if (Link.PrintingSystem == null)
            {
                Link.PrintingSystem = new PrintingSystem();
            }

            using (pp = new frmPrintPreview())
            {
                pp.Text = Title;

                if (StoredSettings != null)
                {
                    // The watermark is excluded, so ApplyToPrintTool clears any watermark text and
                    // does not change the printer.
                    StoredSettings.ApplyToLink(Link);
                    StoredSettings.ApplyToPrintTool(new PrintTool(Link.PrintingSystem), false);
                }
                else
                {
                    // Defaults take margins, paper and orientation from the link, so choices the
                    // caller already made on the link survive ApplyToPrintTool, which still sets
                    // the fit width of 1 and scale of 0.75.
                    cPreviewSettings DefaultSettings = new cPreviewSettings();
                    DefaultSettings.Title = Title;
                    try
                    {
                        DefaultSettings.MarginTop = Link.Margins.Top;
                        DefaultSettings.MarginBottom = Link.Margins.Bottom;
                        DefaultSettings.MarginLeft = Link.Margins.Left;
                        DefaultSettings.MarginRight = Link.Margins.Right;
                    }
                    catch (Exception)
                    {
                        // ignore... not all Links support this property  
                    }

                    DefaultSettings.PaperKind = Link.PaperKind;
                    DefaultSettings.Landscape = Link.Landscape;
                    // Passing false here also clears the watermark and skips printer selection.
                    DefaultSettings.ApplyToPrintTool(new PrintTool(Link.PrintingSystem), false);
                }

                // The document is created only after all settings are applied, so the generated
                // pages reflect them.
                Link.CreateDocument();
                pp.printControl1.PrintingSystem = Link.PrintingSystem;
                pp.ShowDialog();

                NewSettings = new cPreviewSettings();
                NewSettings.ReadFromLink(Link);
            }
        }

        /// <summary>
        /// Prints straight away with an empty printer name and no dialog, then reads the link's
        /// settings back; the Settings argument is not applied.
        /// </summary>
        private static void DirectPrintLink(LinkBase Link, String Title, cPreviewSettings Settings,
                                            out cPreviewSettings NewSettings)
        {
            if (Link.PrintingSystem == null)
            {
                Link.PrintingSystem = new PrintingSystem();
            }

            Link.Print("");
            NewSettings = new cPreviewSettings();
            NewSettings.ReadFromLink(Link);
        }

        /// <summary>
        /// Uses the report's name as the preview title.
        /// </summary>
        public static void PreviewGrid(cReport report, GridControl aGridControl, string CriteriaText)
        {
            PreviewGrid(report.ReportName, "", aGridControl, CriteriaText);
        }

        public static void PreviewGrid(String Title, GridControl aGridControl)
        {
            PreviewGrid(Title, "", aGridControl, "");
        }

        public static void PreviewGrid(String Title, String ClassName, GridControl aGridControl)
        {
            PreviewGrid(Title, "", aGridControl, "");
        }

        public static void PreviewGrid(String Title, String ClassName, GridControl aGridControl, String CriteriaText)
        {
            cPreviewSettings NewSettings;
            PreviewGrid(Title, aGridControl, null, out NewSettings, CriteriaText);
        }

        /// <summary>
        /// Prepares every GridView for printing, hides the placeholder practice columns, formats
        /// the criteria text, adds a date/time footer, and previews; after the dialog closes the
        /// practice columns are shown again with friendly captions.
        /// </summary>
        private static void PreviewGrid(String Title, GridControl aGridControl,
                                        cPreviewSettings Settings, out cPreviewSettings NewSettings, string CriteriaText)
        {
            PrintableComponentLink lnk = new PrintableComponentLink();
            foreach (GridView view in aGridControl.Views)
            {
                view.OptionsPrint.AutoWidth = false;
                view.OptionsPrint.UsePrintStyles = true;
            }

            // Columns whose caption is exactly a placeholder name are hidden and tagged with the
            // friendly caption that UpdatePHFCriteria later shows.
            foreach (GridColumn clm in ((ColumnView) aGridControl.MainView).Columns)
            {
                if (clm.Caption == "ph_fullname")
                {
                    clm.Visible = false;
                    clm.Caption = "ph_fullname";
                    clm.Tag = CriteriaCaptions.PH_FULLNAME;
                }

                if (clm.Caption == "ph_address")
                {
                    clm.Visible = false;
                    clm.Tag = CriteriaCaptions.PH_ADDRESS;
                    clm.Caption = "ph_address";
                }

                if (clm.Caption == "ph_hoboname")
                {
                    clm.Visible = false;
                    clm.Tag = CriteriaCaptions.PH_HOBO;
                    clm.Caption = "ph_hoboname";
                }
            }

            //Apply the same format code as we use in the Criteria editor
            m_currentCriteria = CriteriaText;
            // InsertCriteriaValue reads m_currentCriteria, not its argument, so the assignment
            // above must come first; an unrecognised criteria token leaves the field as "".
            m_currentCriteria = InsertCriteriaValue(m_currentCriteria);

            lnk.Component = aGridControl;
            // Orientation follows the column count of the main view: 6 or more columns gives
            // landscape, 5 or fewer gives portrait; stored or default settings may still change it
            // later.
            lnk.Landscape = ((ColumnView) aGridControl.MainView).Columns.Count > 5;
            // Draws the current date and time in a 300 by 20 box against the right edge, e.g. a
            // client width of 1000 gives a box from 700 to 1000, with the text right-aligned.
            lnk.CreateMarginalFooterArea +=
                delegate(object sender, CreateAreaEventArgs e)
                    {
                        float Width = e.Graph.ClientPageSize.Width;
                        PageInfoBrick brick =
                            e.Graph.DrawPageInfo(DevExpress.XtraPrinting.PageInfo.DateTime, "", Color.Black,
                                                 new RectangleF(Width - 300f, 0f, 300f, 20f),
                                                 BorderSide.None);
                        brick.Alignment = BrickAlignment.Far;
                    };
            // Before page areas are built, any practice column that already has a friendly caption
            // is hidden again under its raw caption.
            lnk.BeforeCreateAreas += lnk_BeforeCreateAreas;

            LaunchPreviewForLink(lnk, Title, Settings, out NewSettings);

            // make certain our reset of PH fields occurs
            UpdatePHFCriteria(lnk);
        }

        private static void lnk_BeforeCreateAreas(object sender, EventArgs e)
        {
            ResetPHFCriteria((PrintableComponentLink) sender);
        }

        /// <summary>
        /// Maps the current criteria to a display label: empty gives the no-criteria text, the
        /// "SQLFilter:" and "SearchFld:" prefixes are checked before any token, and an unmatched
        /// token falls back to the no-criteria text.
        /// </summary>
        private static string ResetCriteriaValue(string s)
        {
            if (String.IsNullOrEmpty(m_currentCriteria))
            {
                return cGlobals.CR_NOCRITERIA_TEXT;
            }


            if (m_currentCriteria.StartsWith("SQLFilter:"))
            {
                return CriteriaCaptions.CRITERIA;
            }
            else if (m_currentCriteria.StartsWith("SearchFld:"))
            {
                return CriteriaCaptions.SEARCH_LABEL;
            }


            var tempVar = ReportTokens.CriteriaToken(m_currentCriteria);
            if (tempVar == CriteriaTokens.TOKEN_RANGE)
            {
                return CriteriaCaptions.RANGE_LABEL;
            }
            else if (tempVar == CriteriaTokens.TOKEN_USINGVALU)
            {
                return CriteriaCaptions.USINGVALUE_LABEL;
            }


            return Convert.ToString(cGlobals.CR_NOCRITERIA_TEXT);
        }

        /// <summary>
        /// Converts the current criteria by token type: search fields become ID-converted
        /// using-values, ranges go through RangeFromSearch, using-values are ID-converted directly,
        /// and anything else gives "".
        /// </summary>
        private static string InsertCriteriaValue(string s)
        {
            switch (ReportTokens.CriteriaToken(m_currentCriteria))
            {
                case CriteriaTokens.TOKEN_SEARCHFLD:
                    return ReportTokens.ConvertUsingValuesToIDs(ReportTokens.UsingValuesFromSearch(m_currentCriteria));
                case CriteriaTokens.TOKEN_RANGE:
                    return ReportTokens.RangeFromSearch(m_currentCriteria);
                case CriteriaTokens.TOKEN_USINGVALU:
                    return ReportTokens.ConvertUsingValuesToIDs(m_currentCriteria);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Matching is by substring, so any caption containing a placeholder name is matched; the
        /// else-if chain changes each column at most once, and a link whose component is not a
        /// GridControl is ignored.
        /// </summary>
        private static void UpdatePHFCriteria(PrintableComponentLink lnk)
        {
            GridControl grid = lnk.Component as GridControl;
            if (grid == null)
            {
                return;
            }

            foreach (GridColumn c in ((ColumnView) grid.MainView).Columns)
            {
                if (c.Caption.IndexOf("ph_fullname") >= 0)
                {
                    c.Caption = CriteriaCaptions.PH_FULLNAME;
                    c.Visible = true;
                }
                else if (c.Caption.IndexOf("ph_address") >= 0)
                {
                    c.Caption = CriteriaCaptions.PH_ADDRESS;
                    c.Visible = true;
                }
                else if (c.Caption.IndexOf("ph_hoboname") >= 0)
                {
                    c.Caption = CriteriaCaptions.PH_HOBO;
                    c.Visible = true;
                }
            }
        }

        /// <summary>
        /// Inverse of UpdatePHFCriteria: columns whose caption contains a friendly caption go back
        /// to the raw name and are hidden.
        /// </summary>
        private static void ResetPHFCriteria(PrintableComponentLink lnk)
        {
            GridControl grid = lnk.Component as GridControl;
            if (grid == null)
            {
                return;
            }

            foreach (GridColumn c in ((ColumnView) grid.MainView).Columns)
            {
                if (c.Caption.IndexOf(CriteriaCaptions.PH_FULLNAME) >= 0)
                {
                    c.Caption = "ph_fullname";
                    c.Visible = false;
                }
                else if (c.Caption.IndexOf(CriteriaCaptions.PH_ADDRESS) >= 0)
                {
                    c.Caption = "ph_address";
                    c.Visible = false;
                }
                else if (c.Caption.IndexOf(CriteriaCaptions.PH_HOBO) >= 0)
                {
                    c.Caption = "ph_hoboname";
                    c.Visible = false;
                }
            }
        }

        /// <summary>
        /// The ListViewPrinter built with the default page settings becomes the printable component
        /// and is disposed once the modal preview returns.
        /// </summary>
        public static void PreviewListView(String Title, String ClassName, ListView aListView)
        {
            ListViewPrinter LVP = null;

            using (LVP = new ListViewPrinter(aListView, Printing.DefaultPageSettings))
            {
                PrintableComponentLink pcl = new PrintableComponentLink();
                pcl.Component = LVP;

                cPreviewSettings NewSettings;
                LaunchPreviewForLink(pcl, Title, null, out NewSettings);
            }
        }

        public static void PreviewLayoutControl(String Title, String ClassName, LayoutControl aLayoutControl)
        {
            PrintableComponentLink pcl;

            pcl = new PrintableComponentLink();
            pcl.Component = aLayoutControl;

            cPreviewSettings NewSettings;
            LaunchPreviewForLink(pcl, Title, null, out NewSettings);
        }

        public static void PreviewTreeList(String Title, String ClassName, TreeList aTreeList)
        {
            PrintableComponentLink pcl = new PrintableComponentLink();
            pcl.Component = aTreeList;

            cPreviewSettings NewSettings;
            LaunchPreviewForLink(pcl, Title, null, out NewSettings);
        }

        /// <summary>
        /// The image cannot reach the static detail-area handler by any other route, so it is held
        /// in m_img; the link gets no component and draws only that handler's output.
        /// </summary>
        public static void PreviewImage(String Title, String ClassName, Image Img)
        {
            PrintableComponentLink pcl;

            m_img = Img;

            pcl = new PrintableComponentLink();
            pcl.CreateDetailArea += lnk_CreateDetailArea;
            cPreviewSettings NewSettings;
            LaunchPreviewForLink(pcl, Title, null, out NewSettings);
        }

        private static void lnk_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            RectangleF rect;

            rect = new RectangleF(0f, 0f, e.Graph.ClientPageSize.Width, e.Graph.ClientPageSize.Height);
            // Fits the image to the page while keeping its aspect ratio, using the smaller ratio:
            // on an 800 by 1000 page a 1600 by 1000 image scales by 0.5 to 800 by 500, and a 400
            // by 500 image is enlarged by 2 to 800 by 1000.
            float scaleFactor = Math.Min(rect.Width/m_img.Width, rect.Height/m_img.Height);
            e.Graph.DrawImage(m_img, new Rectangle(0, 0, (int) (m_img.Width*scaleFactor), (int) (m_img.Height*scaleFactor)));
        }

        /// <summary>
        /// Takes the first chart title as the preview title, or "" when the chart has none, and
        /// always previews in portrait.
        /// </summary>
        public static void PreviewChart(cChart chart, ChartControl aChartControl)
        {
            PrintableComponentLink lnk = new PrintableComponentLink();
            String Title = "";

            if (aChartControl.Titles.Count > 0)
            {
                Title = aChartControl.Titles[0].Text;
            }

            lnk.PrintingSystem = new PrintingSystem();
            lnk.Component = aChartControl;
            lnk.Landscape = false;

            cPreviewSettings NewSettings;
            LaunchPreviewForLink(lnk, Title, null, out NewSettings);
        }


        public static void PreviewRichEditControl(String Title, String ClassName, RichEditControl aRichEdit)
        {
            PrintableComponentLink pcl;

            pcl = new PrintableComponentLink();
            pcl.Component = aRichEdit;
            pcl.Landscape = false; // override with text landscape setting

            cPreviewSettings NewSettings;
            LaunchPreviewForLink(pcl, Title, null, out NewSettings);
        }

        /// <summary>
        /// Prints A4 portrait directly, with no preview and no stored or default settings applied.
        /// </summary>
        public static void SimpleDirectPrintRichEditControl(RichEditControl aRichEdit)
        {
            PrintableComponentLink pcl;

            pcl = new PrintableComponentLink();
            pcl.PrintingSystem = new PrintingSystem();
            pcl.Component = aRichEdit;
            pcl.PaperKind = PaperKind.A4;
            pcl.Landscape = false;

            pcl.Print("");
        }

        public static void SimplePreviewRichEditControl(String Title, RichEditControl aRichEdit)
        {
            PrintableComponentLink pcl;

            pcl = new PrintableComponentLink();
            pcl.Component = aRichEdit;
            pcl.PaperKind = PaperKind.A4;
            pcl.Landscape = false;

            // The disclaimer footer is added only when the mail print-preview option is on and
            // email settings exist; it spans the full width in a box 30 units high.
            if (Config.Mail_AddPrintPreview && (Instances.EmailSettings != null))
            {
                pcl.CreateMarginalFooterArea +=
                    delegate(object sender, CreateAreaEventArgs e)
                        {
                            e.Graph.DrawString(
                                "This document is for information only. Please contact your veterinary surgeon if you are concerned about anything contained in it.",
                                Color.Black, new RectangleF(0f, 0f, e.Graph.ClientPageSize.Width, 30f),
                                BorderSide.None);
                        };
            }
            cPreviewSettings NewSettings;
            LaunchPreviewForLink(pcl, Title, null, out NewSettings);
        }

        /// <summary>
        /// Sizes the RichTextBox to the paper and margins from the Printing helper, copies its RTF
        /// into a temporary RichEditControl, and previews that control; the temporary control is
        /// disposed after the dialog closes.
        /// </summary>
        public static void PreviewRichTextBox(String Title, String ClassName, RichTextBox aRTB)
        {
            PrinterSettings PS;
            System.Drawing.Printing.PaperSize PaperSize;
            PrintableComponentLink pcl;

            PS = new PrinterSettings();

            // PS is passed by reference, so the helper may change it before the paper size is
            // stored on its default page settings.
            PaperSize = Printing.GetPaperSizeAndMargins(ref PS);
            PS.DefaultPageSettings.PaperSize = PaperSize;
            Printing.ResizeRichTextForPrint(ref aRTB, PaperSize);

            using (RichEditControl RichEdit = new RichEditControl())
            {
                RichEdit.RtfText = aRTB.Rtf;

                pcl = new PrintableComponentLink();
                pcl.PrintingSystem = new PrintingSystem();
                pcl.Component = RichEdit;
                pcl.Landscape = false;
                cPreviewSettings NewSettings;
                LaunchPreviewForLink(pcl, Title, null, out NewSettings);
            }
        }

        public static void PreviewScheduler(String Title, String ClassName, SchedulerControl aScheduler)
        {
            PrintableComponentLink pcl;

            m_scheduler = aScheduler;

            // Month view is switched to Day view before printing, and the scheduler stays in Day
            // view after the preview.
            if (aScheduler.ActiveViewType == SchedulerViewType.Month)
            {
                aScheduler.ActiveViewType = SchedulerViewType.Day;
            }

            pcl = new PrintableComponentLink();
            pcl.Component = aScheduler;

            cPreviewSettings NewSettings;
            LaunchPreviewForLink(pcl, Title, null, out NewSettings);
        }

        /// <summary>
        /// Opens the diary print options only when a control named "PrintPreviewForm" is found
        /// inside the scheduler's form; otherwise nothing is shown.
        /// </summary>
        private static void bbiDiaryOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmDiaryPrintToolOptions F = null;
            Form mMyParentForm;
            PrintBarManager pbm = new PrintBarManager();

            using (F = new FrmDiaryPrintToolOptions(ref pbm))
            {
                mMyParentForm = GetControl(m_scheduler.FindForm().Controls, "PrintPreviewForm") as Form;
                if (mMyParentForm != null)
                {
                    F.Owner = mMyParentForm;
                    F.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Depth-first search: each control is checked before its children, the first match wins,
        /// and null means no control in the tree has that name.
        /// </summary>
        private static Control GetControl(Control.ControlCollection Controls, String Name)
        {
            Control Result;

            foreach (Control C in Controls)
            {
                if (C.Name == Name)
                {
                    return C;
                }
                Result = GetControl(C.Controls, Name);

                if (Result != null)
                {
                    return Result;
                }
            }

            return null;
        }

        /// <summary>
        /// Both short overloads run an unfiltered preview: empty search field, null value and no
        /// WHERE text.
        /// </summary>
        public static void PreviewLayoutReport(long report_id)
        {
            PreviewLayoutReport(report_id, "", null, "");
        }

        public static void PreviewLayoutReport(cReport report)
        {
            PreviewLayoutReport(report, "", null, "");
        }

        /// <summary>
        /// The cReport made here is owned and disposed by this method.
        /// </summary>
        public static void PreviewLayoutReport(long report_id, String SearchFld, object SearchVal, String WhereSQL)
        {
            using (cReport report = new cReport(report_id, ""))
            {
                PreviewLayoutReport(report, SearchFld, SearchVal, WhereSQL);
            }
        }

        /// <summary>
        /// A non-empty WhereSQL takes precedence over the field and value search; the helper, with
        /// its print tool and report, is disposed once the ribbon preview closes.
        /// </summary>
        public static void PreviewLayoutReport(cReport report, String SearchFld, object SearchVal, String WhereSQL)
        {
            cXtraReportHelper xrh;

            using (xrh = new cXtraReportHelper(new XtraReport(), report, null))
            {
                xrh.PrintTool = new ReportPrintTool(xrh.XRReport);

                if (!String.IsNullOrEmpty(WhereSQL))
                {
                    xrh.PerformSearch(WhereSQL);
                }
                else
                {
                    xrh.PerformSearch(SearchFld, SearchVal);
                }

                xrh.PrintTool.ShowRibbonPreviewDialog();
            }
        }

        private static void frmLayoutReport_Load(object sender, EventArgs e)
        {
        }

        private static void frmLayoutReport_Shown(object sender, EventArgs e)
        {
        }

        private static void frmLayoutReport_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// The helper travels in the ribbon item's Tag; clicks on items without one are ignored.
        /// </summary>
        private static void bbiSearchCriteria_ItemClick(object sender, ItemClickEventArgs e)
        {
            cXtraReportHelper xrh = e.Item.Tag as cXtraReportHelper;

            if (xrh != null)
            {
                xrh.ShowSearchForm();
            }
        }

        /// <summary>
        /// Returns the first ribbon item whose Tag holds the given printing command, or null if
        /// there is none.
        /// </summary>
        private static BarItem FindReportPrintToolButton(RibbonControl ribbon, PrintingSystemCommand cmd)
        {
            foreach (BarItem item in ribbon.Items)
            {
                if (item.Tag is PrintingSystemCommand)
                {
                    if ((PrintingSystemCommand) item.Tag == cmd)
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the report for the given WHERE text and prints it with no preview dialog.
        /// </summary>
        public static void QuickPrintReport(long report_id, String WhereSQL)
        {
            cXtraReportHelper xrh;

            using (cReport report = new cReport(report_id, ""))
            {
                using (xrh = new cXtraReportHelper(new XtraReport(), report, null))
                {
                    xrh.WhereSQL = WhereSQL;
                    xrh.PrintTool = new ReportPrintTool(xrh.XRReport);
                    xrh.RefreshDocument();

                    if (xrh.PrintTool != null)
                    {
                        xrh.PrintTool.Print();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the report-id overload, printing goes through PSDev.cSmartPrintTool and happens
        /// only when its Configure call returns true.
        /// </summary>
        public static void QuickPrintReport(cReport Report, String WhereSQL)
        {
            cXtraReportHelper xrh;

            using (xrh = new cXtraReportHelper(new XtraReport(), Report, null))
            {
                xrh.WhereSQL = WhereSQL;
                xrh.PrintTool = new ReportPrintTool(xrh.XRReport);
                xrh.RefreshDocument();

                if (xrh.PrintTool != null)
                {
                    PSDev.cSmartPrintTool SPT = new PSDev.cSmartPrintTool(xrh.PrintTool);
                    if (SPT.Configure())
                    {
                        SPT.Print();
                    }
                }
            }
        }

        /// <summary>
        /// Loads the practice table once, then for each row whose ph_id exists there writes the
        /// full name, billing address and HobonestName into the row; rows with an unknown ph_id are
        /// left as they are. The table must have the ph_fullname, ph_billingaddress and ph_hoboname
        /// columns.
        /// </summary>
        public static void AdjustAddressFields(System.Data.DataTable Table)
        {
            cPH PH;
            DataTable tblPractices = DB.GetTable("tblPH", "ph_id", "");

            foreach (DataRow Row in Table.Rows)
            {
                if (DB.IsRecord(tblPractices, "ph_id", Conv.ToLng(Row["ph_id"])))
                {
                    PH = new cPH(ref tblPractices, "", Conv.ToLng(Row["ph_id"]));
                    Row["ph_fullname"] = PH.FullName;
                    Row["ph_billingaddress"] = PH.BillingAddressText;
                    Row["ph_hoboname"] = PH.HobonestName;
                }
            }
        }

        #endregion
    }
}
