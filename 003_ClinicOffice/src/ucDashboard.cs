using DevExpress.DashboardCommon;
using DevExpress.DashboardWin;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using DraraTix;
using DraraTix.Controls;
using DraraTix.Layouts;
using DraraTix.Utility;
using PSImages;
using ZenleVo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using PSMail;

namespace ClinicOffice
{
#if REPEAT_PAGEINFO // a repeat of PageInfo (PageInfo.cs, built)
	/// <summary>
	/// One dashboard data table, its SQL, and an optional hidden grid whose stored layout shapes
	/// it.
	/// </summary>
	internal class PageInfo
	{
		public string TableName;
		public string SQLSource;
		public DbDataAdapter Adapter;
		public DataTable Table;
		public DevExpress.XtraGrid.GridControl Grid;
		public DevExpress.XtraGrid.Views.Grid.GridView View;
	}
#endif

    public partial class ucDashboard : ucWidgetBase
    {
        cDashbrd m_dashbrd = null;
        Dictionary<string, long> m_sqlParams = new Dictionary<string, long>();
        bool m_has_UIDateRange = false;
        cAdjustSQL.eUIDateRangeType m_selected_UIDateRange;
        /// <summary>
        /// Image items are loaded only while this is true. LoadDashboard sets it and a complete
        /// LoadImageAndTextItems pass clears it.
        /// </summary>
        bool m_firstLoad = true;

        public cDashbrd DashbrdDB { get => m_dashbrd; set => m_dashbrd = value; }

        public DashboardViewer DashboardViewer => dashboardViewer1;
        public Dictionary<string, long> SQLParams => m_sqlParams;

        public ucDashboard()
        {
            InitializeComponent();
            ClearError();
        }

        /// <summary>
        /// Sets a new parameter or changes its value.
        /// </summary>
        /// <param name="Param"></param> Parameter name to change
        /// <param name="ID"></param> The new value to assign to the parameter
        public void SetSQLParam(string Param, long ID)
        {
            m_sqlParams.SetValue(Param, ID);
        }

        public void LoadDashboard()
        {
            if (!func.EditXMLFile())
                return;

            int nID = m_dashbrd.LoadDashboard();
            if (nID <= 0)
            {
                SetError("Cannot find default dashboard", InfoPanel.eSystemImage.Information);
                return;
            }
            // @ID is set before the viewer loads, so handlers fired during loading already see the
            // new id.
            m_sqlParams.SetValue("@ID", nID);
            dashboardViewer1.LoadDashboard(m_dashbrd.XMLStream);
            m_firstLoad = true;

            ClearError();
        }

        /// <summary>
        /// As async void, this returns to its caller at the first await. Exceptions after that
        /// point reach the UI thread's handler instead of the caller. The tables are fetched one
        /// after another, in list order.
        /// </summary>
        public async void BuildDataSources()
        {
            if (!func.EditXMLFile())
                return;

            LoadDashboard();

            dashboardViewer1.PopupMenuShowing += dashboardViewer1_PopupMenuShowing;

            dashboardViewer1.EmptyDashboardAction = EmptyDashboardAction.DesignDashboard;
            dashboardViewer1.RenderMode = RenderMode.Synchronous;

            // Must follow LoadDashboard, because it looks up items in the newly loaded layout.
            LoadImageAndTextItems();

            // Each name maps to a view by replacing spaces with underscores, quoted in lower case (the
            // case PostgreSQL folds unquoted names to). For example, "Payment Detail" becomes
            // select * from dbo."vpayment_detail".
            List<string> datatables = new List<string>();

            datatables.Add("Provider");
            datatables.Add("Batch");
            datatables.Add("Center");
            datatables.Add("Claim");
            datatables.Add("Insurance");
            datatables.Add("Patient");
            datatables.Add("Policy");
            datatables.Add("Treatment Code");
            datatables.Add("Procedure");
            datatables.Add("Medicare Code");
            datatables.Add("Treatment Code (Medicare Rel)");
            datatables.Add("Payment Detail");
            datatables.Add("Payment Plan");
            datatables.Add("A/R");
            datatables.Add("Payment Details + Codes");

            // Caption to column in dbo.vPerioMedicareTable. Each query filters on the @txcdid
            // parameter and skips deleted rows.
            Dictionary<string, string> d = new Dictionary<string, string>();
            d.Add("Color Description", "T.DESCRIP");
            d.Add("Color A", "T.COLOR_A");
            d.Add("Color B", "T.COLOR_B");
            d.Add("Color C", "T.COLOR_C");
            d.Add("Color D", "T.COLOR_D");
            d.Add("Type Description", "T.Description");
            d.Add("Type Color A", "T.TYPE_COLOR_A");
            d.Add("Type Color B", "T.TYPE_COLOR_B");
            d.Add("Type Color C", "T.TYPE_COLOR_C");
            d.Add("Type Color D", "T.TYPE_COLOR_D");

            foreach (var x in d)
                TreatmentCodeFromSQL(x.Key, $"select {x.Value} from dbo.vPerioMedicareTable T join dbo.vTreatmentCode tc on T.Code=tc.CODE where tc.ID=@txcdid and T.DELETED=0");

            PageInfo tablePage;

            foreach (string tablename in datatables)
            {
                bool ispropertytable = tablename.StrEqualNC("Payment Details + Codes"); // Only handled this way because of a conflicting data format that does not work with others. 

                string sql = $"select * from dbo.\"v{tablename.Replace(' ', '_').ToLowerInvariant()}\"";
                var ds_tbl = new PageInfo();
                ds_tbl.TableName = tablename;
                ds_tbl.SQLSource = sql;
                ds_tbl.Table = await FillDataTable.CreateDataSetNew(cGlobals.GetConnSQL(), sql);

                // A grid is built only for tables other than the property table, and only when
                // m_dashbrd_gridoptions has a row for this dashboard id and table name.
                if (!ispropertytable)
                {
                    var tbl = await func.Execute_DataTable(cGlobals.GetConnSQL(), $"select * from m_dashbrd_gridoptions where DASHBRD_ID={m_sqlParams.GetValueL("@ID")} and GRIDNAME='{tablename}'");

                    if (tbl.Rows.Count > 0)
                    {
                        // The grid is never added to Controls and stays hidden. It only carries
                        // the stored layout for the table.
                        ds_tbl.Grid = new DraraTix.Controls.GridControl();
                        ds_tbl.View = func.GetActiveView(ds_tbl.Grid);
                        ds_tbl.Grid.Visible = false;

                        if (ds_tbl.Grid.Font != null)
                        {
                            // Four points smaller than the system default, e.g. a default of 9
                            // gives 5.
                            Font tmp = new Font(ds_tbl.Grid.Font.FontFamily, (float)(SystemFonts.DefaultFont.Size - 4));
                            ds_tbl.Grid.Font = tmp;
                        }

                        ds_tbl.View.AppearanceHeader.Options.UseFont = true;
                        ds_tbl.View.AppearanceHeader.Options.UseTextOptions = true;
                        ds_tbl.View.AppearanceHeader.Options.UseTextOptions = true;

                        ds_tbl.View.LevelIndent = 0;

                        // Batches the layout, binding and column changes. It is paired with
                        // EndUpdate after the column loop.
                        ds_tbl.View.BeginUpdate();

                        // pull view from the DB and don't actually create a table
                        func.LoadGridViewLayout(ds_tbl.View, (long)tbl.Rows[0][0], true);

                        ds_tbl.Grid.BindView(ds_tbl.View, ds_tbl.Table);
                        func.FixVisualGridControl(ds_tbl.View);

                        // The view is display-only, both at the view level and on every column
                        // below.
                        ds_tbl.View.OptionsBehavior.Editable = false;
                        ds_tbl.View.OptionsBehavior.ReadOnly = true;

                        foreach (DevExpress.XtraGrid.Columns.GridColumn c in ds_tbl.View.Columns)
                        {
                            c.OptionsColumn.AllowFocus = false;
                            c.OptionsColumn.AllowEdit = false;
                            c.OptionsColumn.ReadOnly = true;
                        }

                        ds_tbl.View.EndUpdate();
                    }
                }

                // add to list
                AddTableAndRows(tablename, ds_tbl);
            }

            ClearError();
        }

        private void UpdateLabelsForUIDATERANGE()
        {
            if (m_has_UIDateRange)
            {
                Dictionary<string, string> ret = cAdjustSQL.TranslateUIDateRange(m_selected_UIDateRange);
                if (ret != null)
                {
                    SetLabelWithText("Caption_Start_Date", ret["UI_STARTDATE"]);
                    SetLabelWithText("Caption_End_Date", ret["UI_ENDDATE"]);
                }
                else
                {
                    SetLabelWithText("Caption_Start_Date", string.Empty);
                    SetLabelWithText("Caption_End_Date", string.Empty);
                }
            }
            else
            {
                SetLabelWithText("Caption_Start_Date", string.Empty);
                SetLabelWithText("Caption_End_Date", string.Empty);
            }
        }

        /// <summary>
        /// Image items are filled only on the first pass after LoadDashboard. Text items are
        /// rewritten on every call.
        /// </summary>
        private void LoadImageAndTextItems()
        {
            try
            {
                // load all image items
                if (m_dashbrd != null && m_firstLoad)
                {
                    DataTable dt_IMAGE = m_dashbrd.GetImageList();

                    if (dt_IMAGE != null)
                    {
                        foreach (DataRow dr in dt_IMAGE.Rows)
                        {
                            string ItemName = cString.ForceStr(dr["ITEMNAME"]);
                            LayoutControlItem lyo = dashboardViewer1.Layout.FindItemFromName(ItemName);
                            if (lyo != null)
                            {
                                DashboardLayoutImageControl img = lyo.Control as DashboardLayoutImageControl;
                                if (img != null)
                                {
                                    long id = cString.ForceLong(dr["IMAGE_ID"]);
                                    long width = cString.ForceLong(dr["WIDTH"]);
                                    long height = cString.ForceLong(dr["HEIGHT"]);
                                    long depth = cString.ForceLong(dr["DEPTH"]);

                                    // An id of 0 clears the item to an empty image.
                                    if (id != 0)
                                    {
                                        InImages.cInImages img2 = new InImages.cInImages();
                                        img2.GetPhoto_ByID(id);
                                        if (img2.IsValid)
                                        {
                                            img.ImageSizeMode = ImageSizeMode.AutoSize;

                                            DevExpress.XtraPrinting.ImageSourceImage nykImg = new DevExpress.XtraPrinting.ImageSourceImage();
                                            nykImg.CreateSourceImage(img2.PhotoData);
                                            img.Img = nykImg;
                                        }
                                    }
                                    else
                                    {
                                        DevExpress.XtraPrinting.ImageSourceImage emptyImg = new DevExpress.XtraPrinting.ImageSourceImage();
                                        emptyImg.Dpi = 1;
                                        img.Img = new DevExpress.XtraPrinting.ImageSourceImage();
                                    }
                                }
                            }
                        }
                    }
                }

                // load all text items
                foreach (LayoutControlItem lyo in dashboardViewer1.Layout)
                {
                    if (lyo != null)
                    {
                        LabelControl label = lyo.Control as LabelControl;
                        if (label != null)
                        {
                            if (!label.AllowHtmlString)
                                label.AllowHtmlString = true;

                            string cstring = label.Text;
                            string Text;
                            string Name;

                            try
                            {
                                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(cstring, @"<cc>(.*?)</cc>"))
                                {
                                    // Strips the 4-character <cc> and 5-character </cc> tags, 9 in
                                    // all. For example, "<cc>Name</cc>" (13 characters) passes
                                    // only the inner text on. Indexes refer to cstring, which is
                                    // not changed inside the loop.
                                    Text = m.Value.Length > 9 ? cstring.Substring(m.Index + 4, m.Value.Length - 9) : cstring;
                                    Text = ReplaceNames.TranslateString(Text);
                                    // Replace rewrites every occurrence of the same tagged text at
                                    // once.
                                    label.Text = label.Text.Replace(m.Value, Text);
                                }
                            }
                            catch (Exception E)
                            {
                                // An exception here returns without clearing m_firstLoad, so image
                                // items load again on the next call.
                                return;
                            }

                            // Re-read after the <cc> pass, so the [[ ]] pass sees already
                            // translated text.
                            cstring = label.Text;

                            try
                            {
                                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(cstring, @"\[\[(.*?)\]\]"))
                                {
                                    // Strips the 2-character [[ and ]] markers, 4 in all. For
                                    // example, "[[Name]]" yields "Name".
                                    Name = m.Value.Length > 5 ? cstring.Substring(m.Index + 2, m.Value.Length - 4) : cstring;
                                    Name = ReplaceTagNames.TranslateString(Name);
                                    label.Text = label.Text.Replace(m.Value, Name);
                                }
                            }
                            catch (Exception E)
                            {
                                return;
                            }
                        }
                    }
                }
                m_firstLoad = false;
            }
            catch (Exception E)
            {
            }
        }

        /// <summary>
        /// Detaching and then attaching keeps exactly one DataLoading handler, however often this
        /// runs. Returns null when no source has the name.
        /// </summary>
        private IDashboardDataSource FindDataSourceFromName(string Name)
        {
            // set this in business ruleset
            dashboardViewer1.DataLoading -= DashboardViewer_DataLoading;
            dashboardViewer1.DataLoading += DashboardViewer_DataLoading;

            dynamic consoleSource = dashboardViewer1.Dashboard.DataSources.FirstOrDefault(x => x.Name == Name);
            if (consoleSource != null)
            {
                IDashboardDataSource v = (IDashboardDataSource)consoleSource;
                return v;
            }
            return null;
        }

        /// <summary>
        /// A missing source name is a no-op. The schema is rebuilt after the data is replaced, so
        /// its fields follow the new table.
        /// </summary>
        private void UpdateDatasourceData(string Name, DataTable NewTable)
        {
            dynamic consoleSource = dashboardViewer1.Dashboard.DataSources.FirstOrDefault(x => x.Name == Name);
            if (consoleSource == null)
                return;
            IDashboardDataSource v = (IDashboardDataSource)consoleSource;

            ((DataSourceBase)v).Data = NewTable;
            v.RebuildResultSchema();
        }

        /// <summary>
        /// Returns null when the source is missing or its data is not a DataTable.
        /// </summary>
        private DataTable GetDatasourceData(string Name)
        {
            dynamic consoleSource = dashboardViewer1.Dashboard.DataSources.FirstOrDefault(x => x.Name == Name);
            if (consoleSource == null)
                return null;
            IDashboardDataSource v = (IDashboardDataSource)consoleSource;

            if (((DataSourceBase)v).Data is DataTable)
                return (DataTable)((DataSourceBase)v).Data;
            return null;
        }

        private BarButtonItem GetCachedBBI(string Caption, string Description, int ImgIdx, ItemClickEventHandler OnClick, object Tag)
        {
            // ImgIdx indexes the 32-pixel logo image list. Tag is handed to the factory unchanged.
            return PSControlFactory.GetBarButtonItem(Caption, 0, Description, Logo_Images.ImgList32(ImgIdx), OnClick, Tag);
        }

        /// <summary>
        /// Only the viewer menu is changed. Date captions are filled in, the date range group is
        /// added when missing, and refresh and designer buttons are appended.
        /// </summary>
        private void dashboardViewer1_PopupMenuShowing(object sender, DashboardPopupMenuShowingEventArgs e)
        {
            if (e.MenuType == DashboardMenuType.Viewer)
            {
                int nextGroupIDX = 0;
                int nextMenuIDX = 0;

                DevExpress.DashboardWin.Native.DashboardGridViewVariable v = new DevExpress.DashboardWin.Native.DashboardGridViewVariable(null, null);
                DashboardViewerController dbc = new DashboardViewerController(e.Menu, v);
                dbc.UpdateBarComponent();

                // Both strings are the month abbreviation, so each match gains the day. For
                // example, on the 14th "Mar" becomes "Mar 14".
                string strMonth = DateTime.Now.ToString("MMM");
                int strDay = DateTime.Now.Day;
                int intMonth = DateTime.Now.Month;
                string strMonthAbbrev = DateTime.Now.ToString("MMM");

                foreach (BarItem b in e.Menu.GetShortLinks())
                {
                    if (b is BarButtonGroup)
                    {
                        string caption = ((BarButtonGroup)b).Caption;

                        if (cDashbrd.UIDATERANGE_NAMES.StrEqualNC(caption))
                        {
                            foreach (BarItemLink bbgi in ((BarButtonGroup)b).ItemLinks)
                            {
                                if (bbgi.Item is BarSubItem)
                                {
                                    string caption2 = ((BarSubItem)bbgi.Item).Caption;

                                    if (caption2.Contains(strMonth))
                                        caption2 = caption2.Replace(strMonth, strMonthAbbrev + " " + strDay.ToString());
                                    // Whole-number half of the month, two digits. For example,
                                    // July (7) gives "03".
                                    caption2 = caption2.Replace("{{MONTH/2}}", (intMonth / 2).ToString("00"));
                                    ((BarSubItem)bbgi.Item).Caption = caption2;

                                    foreach (BarItemLink subbbgi in ((BarSubItem)bbgi.Item).ItemLinks)
                                    {
                                        caption2 = ((BarButtonItem)subbbgi.Item).Caption;

                                        if (caption2.Contains(strMonth))
                                            caption2 = caption2.Replace(strMonth, strMonthAbbrev + " " + strDay.ToString());
                                        caption2 = caption2.Replace("{{MONTH/2}}", (intMonth / 2).ToString("00"));

                                        cAdjustSQL.eUIDateRangeType converted_type = cAdjustSQL.eUIDateRangeType.DATERANGE_LASTFULLMONTH;
                                        // The item's Description must name an eUIDateRangeType
                                        // member, otherwise the item's Down state is left alone.
                                        if (cAdjustSQL.eUIDateRangeType.TryParse(((BarButtonItem)subbbgi.Item).Description, out converted_type))
                                        {
                                            // Tag marks the item as initialized, so Down is set
                                            // from the current selection only the first time.
                                            // Later openings keep the item's own state.
                                            if (((BarButtonItem)subbbgi.Item).Tag == null)
                                            {
                                                ((BarButtonItem)subbbgi.Item).Down = m_selected_UIDateRange == converted_type;
                                                ((BarButtonItem)subbbgi.Item).Tag = true;
                                            }
                                        }

                                        ((BarButtonItem)subbbgi.Item).Caption = caption2;
                                    }
                                }
                                else
                                {
                                    // Plain items without "DATERANGE_" in their description are
                                    // hidden and left unchanged.
                                    if (!bbgi.Item.Description.Contains(("DATERANGE_")))
                                    {
                                        bbgi.Item.Visibility = BarItemVisibility.Never;
                                        continue;
                                    }

                                    string caption2 = ((BarButtonItem)bbgi.Item).Caption;

                                    if (caption2.Contains(strMonth))
                                        caption2 = caption2.Replace(strMonth, strMonthAbbrev + " " + strDay.ToString());
                                    caption2 = caption2.Replace("{{MONTH/2}}", (intMonth / 2).ToString("00"));

                                    cAdjustSQL.eUIDateRangeType converted_type = cAdjustSQL.eUIDateRangeType.DATERANGE_LASTFULLMONTH;
                                    if (cAdjustSQL.eUIDateRangeType.TryParse(((BarButtonItem)bbgi.Item).Description, out converted_type))
                                    {
                                        if (((BarButtonItem)bbgi.Item).Tag == null)
                                        {
                                            ((BarButtonItem)bbgi.Item).Down = m_selected_UIDateRange == converted_type;
                                            ((BarButtonItem)bbgi.Item).Tag = true;
                                        }
                                    }

                                    ((BarButtonItem)bbgi.Item).Caption = caption2;
                                }
                            }
                        }
                    }
                }

                // The existing date range group is matched by caption, ignoring case.
                BarItemLink[] tails = e.Menu.GetShortLinks().Select(x => x).Where(y => cDashbrd.UIDATERANGE_NAMES.StrEqualNC(y.Item.Caption)).ToArray();
                BarItem bbg1 = (tails.Length > 0) ? tails[0].Item : null;

                if (bbg1 == null)
                {
                    // Counts the groups already in the menu, so the new group is placed after
                    // them.
                    nextGroupIDX = e.Menu.GetShortLinks().Select(x => x).Where(y => y.Item is BarButtonGroup).Count();

                    bbg1 = new BarButtonGroup();
                    ((BarButtonGroup)bbg1).Caption = cDashbrd.UIDATERANGE_NAMES;

                    ((BarButtonGroup)bbg1).ItemLinks.Add(GetCachedBBI(cDashbrd.BACK30_DATERANGE_NAMES, cAdjustSQL.eUIDateRangeType.DATERANGE_LAST30DAYS.ToString(), 49, OnUIDateRange_Clicked, cAdjustSQL.eUIDateRangeType.DATERANGE_LAST30DAYS));
                    ((BarButtonGroup)bbg1).ItemLinks.Add(GetCachedBBI("Second Quarter", cAdjustSQL.eUIDateRangeType.DATERANGE_SECONDQUARTER.ToString(), 49, OnUIDateRange_Clicked, cAdjustSQL.eUIDateRangeType.DATERANGE_SECONDQUARTER));

                    PSControlFactory.AddBarItem(e.Menu, bbg1, nextGroupIDX++, -1, true, true);
                }

                if (nextGroupIDX <= 0)
                    nextGroupIDX = e.Menu.GetShortLinks().Select(x => x).Where(y => y.Item is BarButtonGroup).Count() - 1;

                // very first item in the group
                bool isFirst = true;
                // The date range item found or added above must be a BarButtonGroup present in the
                // menu, otherwise extendedItemLink is null here.
                BarItemLink extendedItemLink = e.Menu.GetShortLinks().Select(x => x).Where(y => y.Item is BarButtonGroup && (bbg1 is BarButtonGroup) && ((BarButtonGroup)y.Item == ((BarButtonGroup)bbg1))).FirstOrDefault();

                // Refresh Button
                var existingBarItem = ((BarButtonGroup)extendedItemLink.Item).ItemLinks.Cast<BarItemLink>().Where(y => y.Item is BarItem && y.Item == m_RefreshDashboardButton).FirstOrDefault();
                // Refresh goes in first, at position 0. Each button is added only when it is not
                // already linked in the group.
                if (existingBarItem == null)
                {
                    if (isFirst)
                    {
                        PSControlFactory.AddBarItem(e.Menu, m_RefreshDashboardButton, 0, 3, true, true);
                        isFirst = false;
                    }
                    else
                    {
                        PSControlFactory.AddBarItem(e.Menu, m_RefreshDashboardButton, -1, 3, true, true);
                    }
                }

                // Designer Button
                existingBarItem = ((BarButtonGroup)extendedItemLink.Item).ItemLinks.Cast<BarItemLink>().Where(y => y.Item is BarItem && y.Item == m_DesignDashboardButton).FirstOrDefault();
                if (existingBarItem == null)
                {
                    if (isFirst)
                    {
                        PSControlFactory.AddBarItem(e.Menu, m_DesignDashboardButton, 0, 3, true, true);
                        isFirst = false;
                    }
                    else
                    {
                        PSControlFactory.AddBarItem(e.Menu, m_DesignDashboardButton, -1, 3, true, true);
                    }
                }
            }
        }

        private void OnUIDateRange_Clicked(object sender, ItemClickEventArgs e)
        {
            // Only items whose Tag holds a range type select a range. The labels are updated
            // before the data reloads.
            if (e.Item.Tag is cAdjustSQL.eUIDateRangeType)
            {
                m_selected_UIDateRange = (cAdjustSQL.eUIDateRangeType)e.Item.Tag;
                UpdateLabelsForUIDATERANGE();
                dashboardViewer1.ReloadData(true);
            }
        }

        /// <summary>
        /// Because BuildDataSources is async void, the finally block restores the cursor once its
        /// first await is reached, not when the data has loaded.
        /// </summary>
        private void OnRefreshDashboard(object sender, ItemClickEventArgs e)
        {
            Cursor curstype = Cursor;

            try
            {
                Cursor = Cursors.WaitCursor;
                LoadDashboard();
                BuildDataSources();
            }
            catch (Exception E)
            {
                cGlobals.DebugException(E);
            }
            finally
            {
                Cursor = curstype;
            }
        }

        /// <summary>
        /// The current XML is written to the ".new" file only when no such file exists, so an
        /// existing one is reused. MenuManager is set only when no designer instance exists, yet it
        /// is always cleared at the end.
        /// </summary>
        private void OnShowDashboardDesigner(object sender, ItemClickEventArgs e)
        {
            if (DashboardDesign.Instance == null)
            {
                string fileName = cDashbrd.DASHBOARDXMLFILE + ".new";
                if (!File.Exists(fileName))
                {
                    using (FileStream fileStream = new FileStream(fileName, System.IO.FileMode.Create, FileAccess.Write))
                        m_dashbrd.XMLStream.WriteTo(fileStream);
                }

                func.EditXMLFile();
                dashboardViewer1.DesignerToolbar.MenuManager = MenuManager;
            }

            if (dashboardViewer1.ShowDesignerDialog() == DialogResult.OK)
            {
                // On OK the stored blob is replaced only if the user agrees. The ".new" file is
                // deleted either way.
                if (m_dashbrd != null && File.Exists(cDashbrd.DASHBOARDXMLFILE + ".new"))
                {
                    if (MessageBox.Show(this, "Replace default CO dashboard?", cGlobals.PROP_APP_PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        using (FileStream fileStream = new FileStream(cDashbrd.DASHBOARDXMLFILE + ".new", FileMode.Open, FileAccess.ReadWrite))
                        {
                            m_dashbrd.UpdateXMLBlob(fileStream);
                        }
                    }
                    File.Delete(cDashbrd.DASHBOARDXMLFILE + ".new");
                }

                // Data is rebuilt only while the control is visible.
                if (Visible)
                    BuildDataSources();
            }
            else if (File.Exists(cDashbrd.DASHBOARDXMLFILE + ".new"))
            {
                File.Delete(cDashbrd.DASHBOARDXMLFILE + ".new");
            }

            dashboardViewer1.DesignerToolbar.MenuManager = null;
        }

        public override void RefreshData()
        {
            // Rebuilds only with a user session and a modal parent form.
            if (cGlobals.UserSession != null && ParentForm.Modal == true)
            {
                BuildDataSources();
            }
        }

        /// <summary>
        /// Detaching before attaching keeps a single link handler across repeated errors.
        /// </summary>
        private void SetError(string Msg, InfoPanel.eSystemImage ImageType = InfoPanel.eSystemImage.Exclamation)
        {
            pnlError.MessageType = InfoPanel.eMessageType.SystemImage;
            pnlError.InfoText = Msg;
            pnlError.InfoImage = null;
            pnlError.SystemImage = ImageType;
            pnlError.LinkText = "Report this error";
            pnlError.Visible = true;
            pnlError.Dock = DockStyle.Bottom;
            pnlError.OnLinkClicked -= pnlError_OnLinkClicked;
            pnlError.OnLinkClicked += pnlError_OnLinkClicked;
        }

        /// <summary>
        /// Hides the panel and detaches the link handler, so a stale message cannot be reported.
        /// </summary>
        private void ClearError()
        {
            pnlError.MessageType = InfoPanel.eMessageType.SystemImage;
            pnlError.InfoText = "Operation Ended";
            pnlError.InfoImage = null;
            pnlError.SystemImage = InfoPanel.eSystemImage.Information;
            pnlError.LinkText = null;
            pnlError.Visible = false;
            pnlError.Dock = DockStyle.None;
            pnlError.OnLinkClicked -= pnlError_OnLinkClicked;
        }

        private void pnlError_OnLinkClicked(object sender, string LinkText)
        {
            cErrorReporting.EmailSupportTicket("Dashboard", pnlError.InfoText, "General", cSchedule.BLD_YEAR);
        }

        /// <summary>
        /// The data source must have "Provider Code" and "Treatment Code" dimensions. The condition
        /// definition must be values-based, otherwise the cast throws. Color_Value is a packed ARGB
        /// int, e.g. -65536 is opaque red.
        /// </summary>
        private ColorSchemeEntry CreateColorSchemeEntry(DataRow row, IDashboardDataSource dataSource, bool includeMeasures)
        {
            ColorSchemeEntry result = new ColorSchemeEntry();
            result.Color = System.Drawing.Color.FromArgb(cString.ForceInt(row["Color_Value"]));
            List<object> values = new List<object>();

            // Filters
            List<DimensionFilterValues> defaultFilters = new List<DimensionFilterValues>() {
                new DimensionFilterValues(dataSource.Dimensions["Provider Code"], row["Provider_Code"]),
                new DimensionFilterValues(dataSource.Dimensions["Treatment Code"], row["Treatment_Code"])
            };
            ((ValuesBasedConditionDefinition)result.ConditionDefinition).FilterValuesCollection.AddRange(defaultFilters);

            // Value Conditions
            values.Add(row["Max_Regular_Fee"]);
            values.Add(row["Avg_Regular_Fee"]);
            values.Add(row["Max_Usual_Fee"]);
            values.Add(row["Avg_Usual_Fee"]);

            if (includeMeasures)
            {
                values.Add(row["Max_Treatment_Count_Measure"]);
                values.Add(row["Max_Unit_Count_Measure"]);
                values.Add(row["Avg_Treatment_Count_Measure"]);
                values.Add(row["Avg_Unit_Count_Measure"]);
                values.Add(row["Max_Regular_Fee_Measure"]);
                values.Add(row["Avg_Regular_Fee_Measure"]);
                values.Add(row["Max_Usual_Fee_Measure"]);
                values.Add(row["Avg_Usual_Fee_Measure"]);
            }

            // Accepts values whose first aggregated value lies between the row's Lower_Bound and
            // Upper_Bound.
            result.ConditionDefinition.AcceptFilterCriteria = new FilterCriteria(new BetweenFilterCondition(new OperandProperty("AggregatedValue0"), new OperandValue(row["Lower_Bound"]), new OperandValue(row["Upper_Bound"])));

            return result;
        }

        /// <summary>
        /// Columns added without a type default to string, so all count measures are stored as
        /// text. The fee columns are doubles and COLOR_VALUE is a long.
        /// </summary>
        private DataTable CreateColorTable()
        {
            DataTable dt = new DataTable("ColorData");

            dt.Columns.Add("PROVIDER_CODE");
            dt.Columns.Add("TREATMENT_CODE");
            dt.Columns.Add("MIN_REGULAR_FEE", typeof(double));
            dt.Columns.Add("MIN_REGULAR_FEE_MEASURE", typeof(double));
            dt.Columns.Add("LOWERPERCENTILE_REGULAR_FEE", typeof(double));
            dt.Columns.Add("LOWERPERCENTILE_REGULAR_FEE_MEASURE", typeof(double));
            dt.Columns.Add("FIRSTQUARTILE_REGULAR_FEE", typeof(double));
            dt.Columns.Add("FIRSTQUARTILE_REGULAR_FEE_MEASURE", typeof(double));
            dt.Columns.Add("MEDIAN_REGULAR_FEE", typeof(double));
            dt.Columns.Add("MEDIAN_REGULAR_FEE_MEASURE", typeof(double));
            dt.Columns.Add("MEAN_REGULAR_FEE", typeof(double));
            dt.Columns.Add("MEAN_REGULAR_FEE_MEASURE", typeof(double));
            dt.Columns.Add("THIRDQUARTILE_REGULAR_FEE", typeof(double));
            dt.Columns.Add("THIRDQUARTILE_REGULAR_FEE_MEASURE", typeof(double));
            dt.Columns.Add("UPPERPERCENTILE_REGULAR_FEE", typeof(double));
            dt.Columns.Add("UPPERPERCENTILE_REGULAR_FEE_MEASURE", typeof(double));
            dt.Columns.Add("MAX_REGULAR_FEE", typeof(double));
            dt.Columns.Add("MAX_REGULAR_FEE_MEASURE", typeof(double));

            dt.Columns.Add("MIN_USUAL_FEE", typeof(double));
            dt.Columns.Add("MIN_USUAL_FEE_MEASURE", typeof(double));
            dt.Columns.Add("LOWERPERCENTILE_USUAL_FEE", typeof(double));
            dt.Columns.Add("LOWERPERCENTILE_USUAL_FEE_MEASURE", typeof(double));
            dt.Columns.Add("FIRSTQUARTILE_USUAL_FEE", typeof(double));
            dt.Columns.Add("FIRSTQUARTILE_USUAL_FEE_MEASURE", typeof(double));
            dt.Columns.Add("MEDIAN_USUAL_FEE", typeof(double));
            dt.Columns.Add("MEDIAN_USUAL_FEE_MEASURE", typeof(double));
            dt.Columns.Add("MEAN_USUAL_FEE", typeof(double));
            dt.Columns.Add("MEAN_USUAL_FEE_MEASURE", typeof(double));
            dt.Columns.Add("THIRDQUARTILE_USUAL_FEE", typeof(double));
            dt.Columns.Add("THIRDQUARTILE_USUAL_FEE_MEASURE", typeof(double));
            dt.Columns.Add("UPPERPERCENTILE_USUAL_FEE", typeof(double));
            dt.Columns.Add("UPPERPERCENTILE_USUAL_FEE_MEASURE", typeof(double));
            dt.Columns.Add("MAX_USUAL_FEE", typeof(double));
            dt.Columns.Add("MAX_USUAL_FEE_MEASURE", typeof(double));

            dt.Columns.Add("MIN_TREATMENT_COUNT_MEASURE");
            dt.Columns.Add("LOWERPERCENTILE_TREATMENT_COUNT_MEASURE");
            dt.Columns.Add("FIRSTQUARTILE_TREATMENT_COUNT_MEASURE");
            dt.Columns.Add("MEDIAN_TREATMENT_COUNT_MEASURE");
            dt.Columns.Add("MEAN_TREATMENT_COUNT_MEASURE");
            dt.Columns.Add("THIRDQUARTILE_TREATMENT_COUNT_MEASURE");
            dt.Columns.Add("UPPERPERCENTILE_TREATMENT_COUNT_MEASURE");
            dt.Columns.Add("MAX_TREATMENT_COUNT_MEASURE");

            dt.Columns.Add("MIN_UNIT_COUNT_MEASURE");
            dt.Columns.Add("LOWERPERCENTILE_UNIT_COUNT_MEASURE");
            dt.Columns.Add("FIRSTQUARTILE_UNIT_COUNT_MEASURE");
            dt.Columns.Add("MEDIAN_UNIT_COUNT_MEASURE");
            dt.Columns.Add("MEAN_UNIT_COUNT_MEASURE");
            dt.Columns.Add("THIRDQUARTILE_UNIT_COUNT_MEASURE");
            dt.Columns.Add("UPPERPERCENTILE_UNIT_COUNT_MEASURE");
            dt.Columns.Add("MAX_UNIT_COUNT_MEASURE");

            dt.Columns.Add("AGGREGATEFUNCTION");
            dt.Columns.Add("COLOR_VALUE", typeof(long));

            return dt;
        }

        #region designer code for ucDashboard

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dashboardViewer1 = new DevExpress.DashboardWin.DashboardViewer(this.components);
            this.pnlError = new DraraTix.InfoPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardViewer1)).BeginInit();
            this.SuspendLayout();
            // 
            // dashboardViewer1
            // 
            this.dashboardViewer1.DashboardSource = "registry:#CLINICOFFICE\\Dashboards";
            this.dashboardViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dashboardViewer1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.dashboardViewer1.Location = new System.Drawing.Point(0, 0);
            this.dashboardViewer1.Name = "dashboardViewer1";
            this.dashboardViewer1.Size = new System.Drawing.Size(1000, 600);
            this.dashboardViewer1.TabIndex = 0;
            // 
            // pnlError
            // 
            this.pnlError.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlError.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlError.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.pnlError.Location = new System.Drawing.Point(0, 0);
            this.pnlError.MessageType = DraraTix.InfoPanel.eMessageType.Text;
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(1000, 53);
            this.pnlError.TabIndex = 3;
            this.pnlError.Visible = false;
            // 
            // ucDashboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dashboardViewer1);
            this.Controls.Add(this.pnlError);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "ucDashboard";
            this.Size = new System.Drawing.Size(1000, 600);
            ((System.ComponentModel.ISupportInitialize)(this.dashboardViewer1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.DashboardWin.DashboardViewer dashboardViewer1;
        private DraraTix.InfoPanel pnlError;

        #endregion

        #endregion
    }
}
