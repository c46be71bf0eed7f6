using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.XtraTreeList;
using Newtonsoft.Json;
using DraraTix.Controls.Grids;
using DraraTix.Controls.TreeLists;
using DevExpress.XtraGrid.Menu;
using CO_Plugin;
using PSTaskDialog;

namespace ClinicOffice
{
	/// <summary>
	/// Shared base view for record lists. The protected virtual hooks below are the points where
	/// derived views change how rows are loaded, searched, opened, created, deleted and styled.
	/// </summary>
	public class ucGrid2Base : ucFrameBase
	{
		public DataTable GridTable { get; }
		public DataTable ChildTable { get; }
		/// <summary>
		/// Auto-property initializers run before the ucFrameBase constructor, so this already reads
		/// true in any code the base constructor triggers.
		/// </summary>
		public bool IsInitialized { get; } = true;

		private frmSearch SearchForm { get; } = null;
		
		public string RecordDesc { get; set; } = "";

		public string BaseRecordTableName { get; set; } = "";
		public string FieldNameAliasTables { get; set; } = "";
		public string FavouriteSearchFields { get; set; } = "";
		public string QuickSearchFields { get; set; } = "";

		public bool AllowBatchUpdate { get; set; } = true;
		public string BatchUpdateAllowedFields { get; set; } = "";
		public string BatchUpdateDisallowedFields { get; set; } = "";
		public string BatchUpdateCustomTable { get; }
		public string BatchUpdateCustomTableRefFeild { get; }

		/// <summary>
		/// NoInlining keeps each method marked with it out of JIT inlining, so it always shows up
		/// as its own stack frame and can be found by reflection-based caller lookups.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetupBatchUpdateCustomTable(string CustomTableName, string CustomTableRefField)
		{
		}

		public string DropDownSearchField { get; set; } = "";
		public string FinancialDateField { get; set; } = "";
		public string CustomWhereSQL { get; set; } = "";
		public string OverrideWhereSQL { get; set; } = "";
		public string FlagLinkRefField { get; set; } = "";
		public bool ShowFlagSearch { get; set; } = true;
		public bool ShowSearchButton { get; set; } = true;
		
		public bool ClinicFiltering { get; set; } =true;

		public bool SuppressOpenRecord { get; set; } = true;
		public bool SuppressNewRecord { get; set; } = true;
		public bool SuppressDelRecord { get; set; } = true;

		public string PerIDField { get; set; } = "";

		public eRecordType RecordType { get; set; }

		/// <summary>
		/// These events are null until something subscribes, so raising them needs a null check or
		/// the ?.Invoke form.
		/// </summary>
		public event EventHandler OnOpenRecord;
		public event EventHandler OnDeleteRecord;
		public event EventHandler AfterRefreshData;
		
		DevExpress.XtraBars.Ribbon.RibbonControl RibbonControl { get; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetRibbonControl()
		{
		}

		/// <summary>
		/// Only None has an explicit value. The others are numbered in declaration order (Full = 1
		/// up to SearchFormCustom = 6), so inserting or reordering members renumbers every member
		/// after that point.
		/// </summary>
		public enum eSearchType
		{
			None = 0,
			Full ,
			QuickSearch,
			DropDownSearch,
			SearchFormClinic,
			SearchFormFavourite,
			SearchFormCustom,
		}

		/// <summary>
		/// None is 0, the same as default(eSearchType), so an enum value that was never assigned
		/// also reads as None.
		/// </summary>
		public eSearchType SearchType { get; set; } = eSearchType.None;

		
		bool IsReportMode { get; } = false;
		public cReportOptions ReportOptions { get; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetupActiveField(string aActiveField, bool aActiveFieldTrueIsActive, string aInactiveDescription)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetupGridRowColoring(string aColorLookupField, cCache.eCacheType aColorCacheType)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void m_cbUseCategoryColors_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Controls built by InitializeComponent exist only after it returns, so any setup that
		/// touches them must come after this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ucGrid2Base()
		{
			InitializeComponent();
		}

		public long SelectedID { get; }

		public long[] SelectedIDs { get; }
		public List<long> SelectedIDsAsList { get; }
		public long[] SelectedPerIDs { get; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DoCommand(string CommandStr)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ImportDefaultLayouts()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateClinicInfo()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnInitialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnActivated()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnDestroy()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveGridSettings()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetupChildTable(string ChildSQL, string MasterField, string ChildField)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void SetupChildGridView()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetupForReport(cReport Report)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void BuildMainFormCommonActions()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildChartPopupMenu()
		{
		}

		/// <summary>
		/// Handlers of this delegate get no sender or event args. A handler that needs the view has
		/// to capture it when it subscribes.
		/// </summary>
		public delegate void delAfterBuildGridPopupMenu();
		public event delAfterBuildGridPopupMenu AfterBuildGridPopupMenu;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void BuildGridPopupMenu()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void CreateConfigLinkLabel(string LinkText, LinkLabelLinkClickedEventHandler OnLinkClicked)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CheckEdit CreateGridDataCheckBox(string Name)
		{
			return default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected LinkLabel CreateGridDataLinkLabel(string Name, LinkLabelLinkClickedEventHandler OnClick)
		{
			return default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected LinkLabel CreateGridDataLinkLabel(string Name, LinkLabelLinkClickedEventHandler OnClick, int Indent)
		{
			return default;
		}

		protected bool InfoPanelVisible { get; set; } = false;

		protected string InfoPanelText { get; set; } = "";

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnChangeNotification(cChangeInfo[] Infos)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void BuildBatchUpdateMenu()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBatchUpdateField(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		}

		/// <summary>
		/// update_sql is passed by ref, so an override can rewrite or replace the statement and the
		/// caller sees the new text. fldname and value are the field being updated and the value
		/// chosen for it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBeforeBatchUpdateField(string fldname, string value, ref string update_sql)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBatchUpdateCustomField(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string PromptForBatchUpdateInfo(string FieldName, string FieldType, string DisplayName)
		{
			return default;
		}

		/// <summary>
		/// OpenRecord, NewRecord and DeleteRecord each come in two forms. The (object, EventArgs)
		/// form has the EventHandler shape, so it can be attached to menu and button events. The
		/// parameterless form is protected virtual, so derived views override that one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenRecord(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OpenRecord()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btNew_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void NewRecord(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void NewRecord()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteRecord(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void DeleteRecord()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int FilterNonDeletable(List<long> ids)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool PromptDeleteRecords()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitSearchForm()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btShowAll_Click(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowSearchForm(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowSearchForm()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetupSearchForm(string search_fld, object search_val)
		{
		}

		public string SearchDescription { get; }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btSearch_Click(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btRefresh_Click(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void QuickSearch(string SearchStr)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbDropDownSearch_SelectedIndexChanged(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetDropDownSearchItems(string[] SearchItems)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void GenerateDropDownSearchSQL()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string GetBaseSQL()
		{
			return default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanDeactiveate()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshGridData(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void RefreshGridData()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string PromptForSQLVariables(string sql)
		{
			return default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessCalcedFields(DataTable tbl)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string AdjustSQLForClinics(string sql)
		{
			return default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnClinicChanged()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Refresh_tblLayout()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btSaveLayout_Click(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveCurrentLayoutAs(string LayoutName)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbxLayout_SelectedIndexChanged(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetupPreviewFieldCombo()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbPreviewField_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void edMaxPreviewLines_EditValueChanged(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetupPreviewLines()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btDeleteLayout_Click(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void gridView1_ShowCustomizationForm(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void gridView1_GridMenuItemClick(object Sender, GridMenuItemClickEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void miLayoutExport_Click(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void miExportAllLayouts_Click(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void miLayoutImport_Click(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btChart_Click(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PopulateChartPopup(bool ShowStartupCharts)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void dockPanel_OnClosingChart(object Sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void bbi_NewChartClick(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void bbi_ImportChartClick(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ImportChartFile(string fn)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void bbi_ChartClick(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateNewChart()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void chart_OnBeforeSaveChart(object sender, cChart chart)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void chart_OnAfterSaveChart(object sender, cChart chart)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowChart(long id)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool MakeChartVisible(long id)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshCharts()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExpandChildGridView(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CollapseChildGridView(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnOpenPatientRecord(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnOpenClinicalNotes(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnOpenClinicalSummary(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFlagPatients(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSendTextMessage(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnExtractEmails(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSendEmail(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void bbi_PerPrintItemClick(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ChangeDeleteRecordButton(string NewDesc, PSImages.cImageManager.ImageIndex ImgIdx)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TestGridExportAccess()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportToCSV(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportToExcel(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportToHTML(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportToMHT(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportToPDF(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportToText(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportToRTF(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetupHeader(string HeaderText, PSImages.cImageManager.ImageIndex ImgIdx, Color BkColor)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetupHeader(string HeaderText, PSImages.cImageManager.ImageIndex ImgIdx, Color BkColor, Color ForeColor)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void PositionHeaderCtrls()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PrintGrid()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PrintGrid(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportGridPopup(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void gridControl1_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFlagSearch_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbAllClinics_CheckedChanged(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbGroupByBox_LinkClicked(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbColumnCustomize_LinkClicked(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbGridFiltering_LinkClicked(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbGroupFooters_LinkClicked(object sender, EventArgs e)
		{
		}

		private bool GridFiltering { get; set; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbDataSource_SelectedIndexChanged(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void gridView1_ShowFilterPopupListBox(object sender, FilterPopupListBoxEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void gridControl1_DoubleClick(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnDetailGridView_DoubleClick(GridView aDetailView)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void gridView1_KeyDown(object Sender, KeyEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btGridOptions_Click(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void pnlGridOptions_Resize(object Sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void gridView1_MouseUp(object Sender, MouseEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void PreparePopupMenu()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void gridView1_GroupLevelStyle(object Sender, GroupLevelStyleEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cmsLayouts_Opening(object sender, CancelEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lbEditDataSource_LinkClicked(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// DevExpress raises RowStyle once per visible row on every repaint, and RowCellStyle once
		/// per visible cell. Overrides run very often, so they should do no data access or other
		/// slow work.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void gridView1_RowStyle(object sender, RowStyleEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
		}

		/// <summary>
		/// In the standard Dispose pattern, disposing is true when called through Dispose() and
		/// false when called from a finalizer. Managed members should only be released when it is
		/// true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		}
	}
}
