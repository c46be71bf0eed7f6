using System;
using System.Data;
using System.Linq;
using CO_DB;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DevExpress.XtraGrid;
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
using ObvaNex;

namespace ClinicOffice
{
	/// <summary>
	/// Shared base view for record lists. The protected virtual hooks below are the points where
	/// derived views change how rows are loaded, searched, opened, created, deleted and styled.
	/// </summary>
	public partial class ucGrid2Base : ucFrameBase
	{
		public DataTable GridTable { get; private set; }
		public DataTable ChildTable { get; }
		/// <summary>
		/// Auto-property initializers run before the ucFrameBase constructor, so this already reads
		/// true in any code the base constructor triggers.
		/// </summary>
		public bool IsInitialized { get; } = true;

		private frmSearch SearchForm { get; set; } = null;
		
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
			m_colorLookupField = aColorLookupField;
			m_colorCacheType = aColorCacheType;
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
			// A record saved or deleted elsewhere (an editor) shows in the list.
			cDBase.ChangedInfo += cDBase_ChangedInfo;
			m_miOpen = (ToolStripMenuItem)m_popupMenu.Items.Add("Open", null, OpenRecord);
			m_miNew = (ToolStripMenuItem)m_popupMenu.Items.Add("New", null, NewRecord);
			m_miDelete = (ToolStripMenuItem)m_popupMenu.Items.Add("Delete", null, DeleteRecord);
			m_popupMenu.Items.Add("-");
			m_popupMenu.Items.Add("Refresh", null, RefreshGridData);
			BuildGridPopupMenu();
		}

		/// <summary>
		/// The first column of the frame's rows is their record id; 0 when no row is selected.
		/// </summary>
		public long SelectedID
		{
			get { return IDAt(gridView1.FocusedRowHandle, 0); }
		}

		public long[] SelectedIDs
		{
			get { return SelectedRowHandles.Select(r => IDAt(r, 0)).Where(id => id > 0).ToArray(); }
		}
		public List<long> SelectedIDsAsList
		{
			get { return SelectedIDs.ToList(); }
		}
		public long[] SelectedPerIDs
		{
			get { return string.IsNullOrEmpty(PerIDField) ? new long[0] : SelectedRowHandles.Select(r => IDAt(r, GridTable.Columns.IndexOf(PerIDField))).Where(id => id > 0).ToArray(); }
		}

		private IEnumerable<int> SelectedRowHandles
		{
			get { return gridControl1.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).DefaultIfEmpty(gridView1.FocusedRowHandle); }
		}

		/// <summary>The person of the focused row: its PerIDField, else its per_id column; 0 when it has none.</summary>
		internal long FocusedPerID
		{
			get { return GridTable == null ? 0 : IDAt(gridView1.FocusedRowHandle, GridTable.Columns.IndexOf(string.IsNullOrEmpty(PerIDField) ? "per_id" : PerIDField)); }
		}

		private long IDAt(int RowHandle, int Column)
		{
			object id = GridTable == null || Column < 0 || Column >= GridTable.Columns.Count ? null : gridView1.GetRowCellValue(RowHandle, GridTable.Columns[Column].ColumnName);
			return id == null || id == DBNull.Value ? 0 : Convert.ToInt64(id);
		}

		protected System.ComponentModel.IContainer components;
		protected GridControl gridControl1;
		protected GridView gridView1;
		private Panel pnlHeader;
		private LabelControl lbHeader;
		private ContextMenuStrip m_popupMenu;
		private ToolStripMenuItem m_miOpen, m_miNew, m_miDelete;

		/// <summary>The items of the grid's popup menu; a frame adds its own.</summary>
		protected ToolStripItemCollection menu
		{
			get { return m_popupMenu.Items; }
		}
		private string m_searchWhere;
		private readonly List<object> m_searchValues = new List<object>();
		private string m_colorLookupField;
		private cCache.eCacheType m_colorCacheType;
		private readonly cCache m_cache = new cCache();

		/// <summary>
		/// The frame's SQL restricted to the rows of the current search (its values are the search's parameters).
		/// ForceSelectTable names the table a restriction reads from when the SQL joins several; the search reads the
		/// SQL's own columns.
		/// </summary>
		protected string RestrictSQL(string sql, string ForceSelectTable)
		{
			if ((SearchType == eSearchType.QuickSearch || SearchType == eSearchType.SearchFormCustom) && !string.IsNullOrEmpty(m_searchWhere))
				sql = "SELECT * FROM (" + sql + ") AS b WHERE " + m_searchWhere;
			return sql;
		}

		/// <summary>
		/// Runs the SQL (values as parameters {0}, {1}...; with none, the current search's) and shows its rows in the grid.
		/// </summary>
		protected void LoadGridData(string sql, params object[] Values)
		{
			ShowGridTable(SQL.Table(sql, CommandFlags.Parameters, Values.Length > 0 ? Values : m_searchValues.ToArray()));
		}

		/// <summary>Shows the rows in the grid.</summary>
		protected void ShowGridTable(DataTable table)
		{
			// The columns as the user left them come back after the new rows are shown.
			if (gridControl1.Columns.Count > 0)
				SaveGridSettings();
			GridTable = table;
			if (m_sortField != null && GridTable.Columns.Contains(m_sortField))
				GridTable.DefaultView.Sort = "[" + m_sortField + "]" + (m_sortType == SortType.Descending ? " DESC" : "");
			// The order the user sorted the rows in stays when the frame sets none.
			string userSort = (((DataGridView)gridControl1).DataSource as DataView)?.Sort;
			if (m_sortField == null && !string.IsNullOrEmpty(userSort) && userSort.Split(',').All(f => GridTable.Columns.Contains(f.Trim().Split(']')[0].Trim('['))))
				GridTable.DefaultView.Sort = userSort;
			gridView1.Columns?.Clear();
			AddColumnsFromCols(GridTable);
			gridControl1.DataSource = GridTable;
			foreach (DataGridViewColumn col in gridControl1.Columns)
				col.SortMode = AllowSorting ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
			LoadGridSettings();
			RefreshCharts();
			AfterRefreshData?.Invoke(this, EventArgs.Empty);
		}

		public enum ViewType { Grid }
		public enum SortType { Ascending, Descending }
		private string m_sortField;
		private SortType m_sortType;

		/// <summary>The caption in the frame's header.</summary>
		public string BaseCaption
		{
			get { return lbHeader.Text; }
			set { lbHeader.Text = value; }
		}

		/// <summary>Whether a click on a column header sorts the rows.</summary>
		public bool AllowSorting { get; set; } = true;

		/// <summary>The rows are shown as a grid, one line a row.</summary>
		protected void UseViewType(ViewType Type)
		{
			gridControl1.MainView = gridView1;
		}

		/// <summary>The rows are listed in the order of the field, now and after each refresh.</summary>
		protected void SetSorting(string FieldName, SortType Type)
		{
			m_sortField = FieldName;
			m_sortType = Type;
			if (GridTable != null && GridTable.Columns.Contains(FieldName))
				GridTable.DefaultView.Sort = "[" + FieldName + "]" + (Type == SortType.Descending ? " DESC" : "");
		}

		/// <summary>Focuses the row of the record id, where the grid lists it.</summary>
		public void SelectRow(long ID)
		{
			for (int r = 0; r < gridControl1.Rows.Count; r++)
				if (IDAt(r, 0) == ID)
				{
					gridView1.FocusedRowHandle = r;
					return;
				}
		}

		/// <summary>The progress of a long job on the grid's records (merging), as the status bar shows it.</summary>
		protected static DevExpress.XtraBars.BarStaticItem BBPStatus { get; } = new DevExpress.XtraBars.BarStaticItem();

		/// <summary>A column that a frame names: its field, caption, width in characters, sort order, whether it
		/// shows, and its editor, which says how a value shows.</summary>
		protected class ColSpec
		{
			public string FieldName, Caption;
			public int Width;
			public ColumnSortOrder SortOrder;
			public bool Visible;
			public RepositoryItem Repo;
		}

		/// <summary>The columns that the frame names; when it names none, the grid shows every column of its rows.</summary>
		protected readonly List<ColSpec> cols = new List<ColSpec>();
		protected GridControl grid { get { return gridControl1; } }
		protected GridView GridView { get { return gridView1; } }

		protected void SetColSpec(string FieldName, string Caption, int Width, ColumnSortOrder sortOrder = ColumnSortOrder.None, bool visible = true, RepositoryItem repo = null)
		{
			cols.RemoveAll(c => c.FieldName == FieldName);
			cols.Add(new ColSpec { FieldName = FieldName, Caption = Caption, Width = Width, SortOrder = sortOrder, Visible = visible, Repo = repo });
		}

		/// <summary>A column of the record's own details (who edited and created it, where it belongs).</summary>
		protected void SetBuiltInColSpec(string FieldName, string Caption, bool visible = true, int width = 10)
		{
			SetColSpec(FieldName, Caption, width, visible: visible);
		}

		/// <summary>Lists the rows again in the columns the frame names, sorted by the column given a sort order.</summary>
		protected void SetupGridFromCols()
		{
			ColSpec sort = cols.FirstOrDefault(c => c.SortOrder != ColumnSortOrder.None);
			if (sort != null)
				SetSorting(sort.FieldName, sort.SortOrder == ColumnSortOrder.Descending ? SortType.Descending : SortType.Ascending);
			// The columns shown so far are not the frame's, so they are not kept as the staff member's layout.
			gridView1.Columns.Clear();
			RefreshGridData();
		}

		/// <summary>The grid's columns for the named ones that the rows hold.</summary>
		private void AddColumnsFromCols(DataTable Table)
		{
			foreach (ColSpec spec in cols.Where(c => Table.Columns.Contains(c.FieldName)))
			{
				var col = new GridColumn { FieldName = spec.FieldName, Caption = spec.Caption, ColumnEdit = spec.Repo };
				col.Width = spec.Width * 8;
				col.Visible = spec.Visible;
				if (spec.Repo != null)
					col.DisplayFormat.FormatString = spec.Repo.DisplayFormat.FormatString;
				gridView1.Columns.AddRange(new[] { col });
			}
		}

		/// <summary>The panel at the frame's left, where a frame puts its own links; as wide as what it holds.</summary>
		protected Panel pnWest;
		/// <summary>The choices of the list's user column; the frame fills them.</summary>
		protected RepositoryItemComboBox repositoryItem_luUserColumn = new RepositoryItemComboBox();
		protected GridControl theGrid { get { return gridControl1; } }

		/// <summary>Reads a row's values.</summary>
		protected static class db
		{
			public static class QandA
			{
				/// <summary>The field's value as text; empty for a null.</summary>
				public static string GetString(DataRow Row, string Field)
				{
					return Row == null || Row.IsNull(Field) ? "" : Convert.ToString(Row[Field]);
				}
			}
		}

		/// <summary>Whether a cell of the grid is being edited.</summary>
		protected bool IsInWriteMode()
		{
			return gridControl1.IsCurrentCellInEditMode;
		}

		/// <summary>The rows selected in the grid (the focused one when none is).</summary>
		protected DataRow[] getDataRowSelectedActualRows()
		{
			return SelectedRowHandles.Where(r => r >= 0).Select(r => gridView1.GetDataRow(r)).Where(r => r != null).ToArray();
		}

		/// <summary>The page that shows the frame in the program's window.</summary>
		protected cParentPage ParentPage { get { return new cParentPage(this); } }

		public class cParentPage
		{
			private readonly Control m_frame;
			public cParentPage(Control Frame) { m_frame = Frame; }

			/// <summary>The window that shows the page.</summary>
			public Control Owner { get { return (Control)m_frame.FindForm() ?? cGlobals.MainForm; } }

			/// <summary>Lets the page go from the front: the program's window shows one frame at a time, so the frame
			/// that is mounted next takes its place and nothing more is needed.</summary>
			public void UnPin() { }
		}

		protected delegate void m_PickOutSingle(string UniqueID);

		/// <summary>Shows the appointment (its id) in the diary, on its day, selected.</summary>
		protected void PickOutSingle(string UniqueID)
		{
			long id;
			frmMain main = cGlobals.MainForm;
			if (main == null || !long.TryParse(UniqueID, out id))
				return;
			object start = SQL.Scalar("SELECT start FROM appointment WHERE id = {0}", CommandFlags.Parameters, id);
			main.MountFrame(eFrameType.Diary);
			(main.CurrentFrame as ucDiaryFrame)?.SelectAppointment(id, start is DateTime ? (DateTime?)start : null);
		}

		/// <summary>The items of the grid's popup menu.</summary>
		protected ToolStripItemCollection Items { get { return m_popupMenu.Items; } }

		/// <summary>Adds an item to the popup menu; "-" adds a line between groups of items.</summary>
		protected void SetMenuItem(string Text, EventHandler OnClick = null)
		{
			if (Text == "-")
				Items.Add(new ToolStripSeparator());
			else
				Items.Add(Text, null, OnClick);
		}

		protected void SetMenuItemEnable(string Text, bool Enabled)
		{
			foreach (ToolStripItem item in Items.Cast<ToolStripItem>().Where(i => i.Text == Text))
				item.Enabled = Enabled;
		}

		/// <summary>Whether a row is selected.</summary>
		protected bool HasData { get { return SelectedID > 0; } }

		/// <summary>A record of the list, by its id.</summary>
		public class RowId
		{
			public long id;
		}

		protected RowId GetRowId()
		{
			return new RowId { id = SelectedID };
		}

		/// <summary>Makes the change that the message carries.</summary>
		protected void SendMessageToIntegrator(PracticeMessageIntegration.IntegratorMessage Message)
		{
			Message.Apply();
		}

		/// <summary>Lists the invoices again, as they now are.</summary>
		protected void UpdateInvoices()
		{
			long id = SelectedID;
			RefreshGridData();
			SelectRow(id);
		}

		/// <summary>Previews the selected invoice: its lines and total.</summary>
		protected void OnPrintData(object Sender, EventArgs e)
		{
			PreviewReport("Invoice", SQL.Table("SELECT i.number, i.date, c.description, c.qty, c.unitcost, c.total FROM invoice i " +
				"LEFT JOIN charge c ON c.inv_id = i.id WHERE i.id = {0} ORDER BY c.date_time", CommandFlags.Parameters, SelectedID));
		}

		/// <summary>Previews the statement of the selected invoice's patient: each invoice, what is paid and what is due.</summary>
		protected void OnPrintPatientData(object Sender, EventArgs e)
		{
			PreviewReport("Patient Statement", SQL.Table("SELECT number, date, total, paid, balance FROM invoice WHERE NOT deleted AND per_id = " +
				"(SELECT per_id FROM invoice WHERE id = {0}) ORDER BY date, id", CommandFlags.Parameters, SelectedID));
		}

		private void PreviewReport(string Name, DataTable Rows)
		{
			using (var report = new DevExpress.XtraReports.UI.XtraReport { DataSource = Rows, DisplayName = Name })
			using (var tool = new DevExpress.XtraReports.UI.ReportPrintTool(report))
				tool.ShowRibbonPreviewDialog();
		}

		/// <summary>The list's filters: patient_filter, a condition that keeps one patient's rows (none: all).</summary>
		protected class cGridHelper
		{
			public string patient_filter;
		}
		protected readonly cGridHelper helper = new cGridHelper();

		/// <summary>The condition that each word of SearchStr is in the first or last name; the words are the values of
		/// the next LoadData(cond).</summary>
		protected string CreatePersonNameWhereClause(string FirstNameField, string LastNameField, string SearchStr, PracticeCommon.SearchType Type)
		{
			m_searchValues.Clear();
			string[] words = SearchStr.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			m_searchValues.AddRange(words.Select(w => (object)("%" + w + "%")));
			return string.Join(" AND ", words.Select((w, i) => "(" + FirstNameField + " ILIKE {" + i + "} OR " + LastNameField + " ILIKE {" + i + "})"));
		}

		/// <summary>The table the frame's records are written to.</summary>
		protected string TableName
		{
			get { return BaseRecordTableName; }
			set { BaseRecordTableName = value; }
		}

		/// <summary>The list's source and condition for its first load (a false condition lists the columns alone);
		/// RefreshData lists the source's rows that meet FilterCondition (" and ..." or empty).</summary>
		protected string LoadParameters = "";
		protected string FilterCondition = "";
		private bool m_loadedOnce;

		protected void RefreshData()
		{
			m_loadedOnce = true;
			RefreshGridData();
		}

		/// <summary>The focused row's view.</summary>
		protected GridView Grid { get { return gridView1; } }

		/// <summary>The search box's text and the toolbar's items of the frames that have them.</summary>
		protected readonly ToolStripLabel itemFind = new ToolStripLabel();
		protected readonly ToolStripTextBox itemSearchStr = new ToolStripTextBox();
		protected readonly ToolStripButton itemSearch = new ToolStripButton(), itemRefresh = new ToolStripButton(),
			itemHelp = new ToolStripButton(), itemShowQuoteReport = new ToolStripButton();

		protected void AddGridPopupMenu(string Text, string Help, EventHandler OnClick)
		{
			Items.Add(Text, null, OnClick).ToolTipText = Help;
		}

		private readonly List<ToolStripMenuItem> m_subMenus = new List<ToolStripMenuItem>();
		/// <summary>The items of the popup's sub menus, in the order they were added.</summary>
		protected readonly List<ToolStripItem> PopupSubMenus = new List<ToolStripItem>();

		/// <summary>Adds sub menu Index (Text with no OnClick, the first time), or an item ("-": a line) to it.</summary>
		protected void AddGridPopupSubMenu(int Index, string Text, EventHandler OnClick = null)
		{
			if (OnClick == null && Text != "-" && Index >= m_subMenus.Count)
			{
				var sub = new ToolStripMenuItem(Text);
				m_subMenus.Add(sub);
				Items.Add(sub);
				return;
			}
			ToolStripItem item = Text == "-" ? (ToolStripItem)new ToolStripSeparator() : new ToolStripMenuItem(Text, null, OnClick);
			m_subMenus[Index].DropDownItems.Add(item);
			PopupSubMenus.Add(item);
		}

		protected void OnDelete_Click(object Sender, EventArgs e)
		{
			DeleteRecord();
		}

		protected void OnEditFormClick(object Sender, EventArgs e)
		{
			OpenRecord();
		}

		/// <summary>The program's window, as the lists open its other screens.</summary>
		protected cParentForm parentForm { get { return new cParentForm(); } }

		public class cParentForm
		{
			/// <summary>Mounts the patients list, found by SearchStr, the patient ID selected (0: none).</summary>
			public void OpenPatientsList(bool Modal, long ID, string SearchStr)
			{
				cGlobals.MainForm.MountFrame(eFrameType.Patients);
				var grid = cGlobals.MainForm.CurrentFrame as ucGrid2Base;
				grid?.QuickSearch(SearchStr);
				if (ID > 0)
					grid?.SelectRow(ID);
			}

			/// <summary>Mounts the clinical notes frame (ucClinicalPatient) with the command Code; a patient ID above 0 is made the active patient first, whose notes the frame shows.</summary>
			public void OpenClinicalNotes(string Code, long ID)
			{
				if (ID > 0)
					cDBBaseRec.SetActivePatient(ID, this);
				cGlobals.MainForm.MountFrame(eFrameType.Clinical_Notes, Code);
			}

			/// <summary>Shows the clinical summary window (frmClinicalSummary), or brings the open one forward.</summary>
			public void OpenClinicalSummary()
			{
				frmClinicalSummary.ShowForm(cGlobals.MainForm);
				// The person of the list's focused row (its PerIDField or per_id column), else the active patient.
				long per = (cGlobals.MainForm.CurrentFrame as ucGrid2Base)?.FocusedPerID ?? 0;
				frmClinicalSummary.CSForm.SetPerID(per > 0 ? per : cGlobals.MainForm.ActivePatientID ?? 0);
			}
		}

		/// <summary>The database, as the lists write to it.</summary>
		protected static class dbConnection
		{
			/// <summary>Runs the statement; the number of rows it changed.</summary>
			public static int ExecuteCommand(string Sql)
			{
				return SQL.Execute(Sql);
			}

			public static string GetDBError(Exception ex)
			{
				return ex.Message;
			}
		}

		protected const string constUnKnown = New.constUnknown;

		/// <summary>Lists all the frame's rows.</summary>
		protected void LoadData()
		{
			m_searchValues.Clear();
			m_searchWhere = null;
			SearchType = eSearchType.None;
			RefreshGridData();
		}

		/// <summary>Lists the frame's rows that meet the condition (its columns under the alias b, its values those that
		/// CreatePersonNameWhereClause took).</summary>
		protected void LoadData(string Condition)
		{
			m_searchWhere = Condition;
			SearchType = eSearchType.QuickSearch;
			RefreshGridData();
		}

		private void gridControl1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || GridTable == null)
				return;
			var appearance = new DevExpress.Utils.AppearanceObject();
			gridView1_RowStyle(gridView1, new RowStyleEventArgs(e.RowIndex, appearance));
			if (appearance.Options.UseBackColor)
				e.CellStyle.BackColor = appearance.BackColor;
			if (appearance.Options.UseForeColor)
				e.CellStyle.ForeColor = appearance.ForeColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DoCommand(string CommandStr)
		{
			// "viewMode,ID" (the search panel's tiles): the record with the ID is selected where the list shows it.
			string[] parts = CommandStr.Split(',');
			long id;
			if (parts.Length == 2 && parts[0] == eFrameMode.viewMode.ToString() && long.TryParse(parts[1], out id))
				SelectRow(id);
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
			base.OnInitialize();
			RefreshGridData();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnActivated()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnDestroy()
		{
			SaveGridSettings();
			base.OnDestroy();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveGridSettings()
		{
			if (COLib.Staff.Current == null || GridTable == null)
				return;
			// Each column as name:position:width:visible, kept per staff member and frame.
			string layout = string.Join(";", gridControl1.Columns.Cast<DataGridViewColumn>()
				.Select(c => c.DataPropertyName + ":" + c.DisplayIndex + ":" + c.Width + ":" + (c.Visible ? 1 : 0)));
			COLib.Staff.Current.SetUserSetting(GridLayoutSetting, layout, COLib.eSettingType.ST_STRING);
		}

		private string GridLayoutSetting
		{
			get { return "grid_layout_" + Name; }
		}

		/// <summary>
		/// Puts the columns as the staff member last left them in this frame.
		/// </summary>
		private void LoadGridSettings()
		{
			string layout = COLib.Staff.Current == null ? null : COLib.Staff.Current.GetUserSetting(GridLayoutSetting);
			if (string.IsNullOrEmpty(layout))
				return;
			// The columns are placed from the first saved place on, so that placing one moves none placed before it. Mono's
			// grid puts a column set to another's place after that one when it comes later in the grid: there each column
			// in turn goes past the last instead (a place Mono takes), so they end in the saved order all the same.
			foreach (string[] col in layout.Split(';').Select(c => c.Split(':')).Where(c => c.Length == 4).OrderBy(c => int.Parse(c[1])))
			{
				DataGridViewColumn c = gridControl1.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.DataPropertyName == col[0]);
				if (c == null)
					continue;
				c.DisplayIndex = Type.GetType("Mono.Runtime") != null ? gridControl1.Columns.Count : Math.Min(int.Parse(col[1]), gridControl1.Columns.Count - 1);
				c.Width = int.Parse(col[2]);
				c.Visible = col[3] == "1";
			}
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
			m_chartPopup = new DevExpress.XtraBars.PopupMenu();
			m_chartManager = new DevExpress.XtraBars.Docking.DockManager { Form = this };
		}

		/// <summary>The charts button's menu: New Chart, Import Chart... and the charts saved for this grid.</summary>
		private DevExpress.XtraBars.PopupMenu m_chartPopup;
		/// <summary>Each chart shows in a panel at the foot of the frame.</summary>
		private DevExpress.XtraBars.Docking.DockManager m_chartManager;
		private readonly List<ucChart> m_charts = new List<ucChart>();
		private bool m_startupChartsShown;
		private SimpleButton btChart;

		/// <summary>The charts of a grid are stored under its frame's class name.</summary>
		private string ChartGridName
		{
			get { return GetType().Name; }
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
			AfterBuildGridPopupMenu?.Invoke();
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
			if (GridTable == null || !Infos.Any(i => i.RecordType == RecordType && RecordType != eRecordType.Unknown || i.TableName != null && i.TableName == BaseRecordTableName))
				return;
			long id = SelectedID;
			RefreshGridData();
			SelectRow(id);
		}

		private void cDBase_ChangedInfo(cChangeInfo[] Infos, string Source)
		{
			OnChangeNotification(Infos);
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
			OpenRecord();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OpenRecord()
		{
			if (SelectedID <= 0)
				return;
			if (OnOpenRecord != null)
				OnOpenRecord(this, EventArgs.Empty);
			else if (!SuppressOpenRecord)
				(cGlobals.MainForm?.Controller as cController)?.ShowEditor(RecordType, SelectedID);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btNew_Click(object sender, EventArgs e)
		{
			NewRecord();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void NewRecord(object Sender, EventArgs e)
		{
			NewRecord();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void NewRecord()
		{
			if (!SuppressNewRecord)
				(cGlobals.MainForm?.Controller as cController)?.ShowEditor(RecordType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteRecord(object Sender, EventArgs e)
		{
			DeleteRecord();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void DeleteRecord()
		{
			List<long> ids = SelectedIDsAsList;
			if (SuppressDelRecord || ids.Count == 0 || FilterNonDeletable(ids) == 0 || !PromptDeleteRecords())
				return;
			DeleteRecords(ids);
		}

		/// <summary>
		/// Deletes the records from the frame's table and lists the rest; a record that others refer to is kept, with
		/// the database's message.
		/// </summary>
		protected void DeleteRecords(List<long> ids)
		{
			try
			{
				foreach (long id in ids)
					SQL.Execute("DELETE FROM " + BaseRecordTableName + " WHERE \"" + GridTable.Columns[0].ColumnName + "\" = {0}", CommandFlags.Parameters, id);
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show("The " + RecordDesc + " could not be deleted:\n\n" + ex.Message, "Delete", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			OnDeleteRecord?.Invoke(this, EventArgs.Empty);
			RefreshGridData();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int FilterNonDeletable(List<long> ids)
		{
			ids.RemoveAll(id => id <= 0);
			return ids.Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool PromptDeleteRecords()
		{
			string what = SelectedIDs.Length == 1 ? "this " + RecordDesc : "these " + SelectedIDs.Length + " " + RecordDesc + " records";
			return XtraMessageBox.Show("Are you sure you want to delete " + what + "?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitSearchForm()
		{
			// A search form gives up its grid when it closes, so each search gets a new one.
			if (SearchForm != null && SearchForm.DialogResult == DialogResult.None || GridTable == null)
				return;
			SearchForm = new frmSearch();
			SearchForm.BaseTableName = BaseRecordTableName;
			SearchForm.SetCaption("Search " + (BaseCaption ?? RecordDesc));
			// The form names each field as the SQL reads it, so the columns go in quoted, captioned with their names.
			var fields = new DataTable();
			foreach (DataColumn col in GridTable.Columns)
			{
				DataColumn f = fields.Columns.Add("\"" + col.ColumnName + "\"", col.DataType);
				f.ExtendedProperties["Caption"] = col.ColumnName;
				f.ExtendedProperties["IsEnumeration"] = false;
				f.ExtendedProperties["IsReference"] = false;
				f.ExtendedProperties["OnlyShowPersonColumnsInSearch"] = false;
			}
			string favourites = string.Join(",", FavouriteSearchFields.Split(',').Select(s => "\"" + s.Trim() + "\""));
			SearchForm.AddFields(fields, favourites);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btShowAll_Click(object Sender, EventArgs e)
		{
			QuickSearch("");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowSearchForm(object Sender, EventArgs e)
		{
			ShowSearchForm();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowSearchForm()
		{
			InitSearchForm();
			if (SearchForm == null || SearchForm.ShowDialog(FindForm()) != DialogResult.OK)
				return;
			m_searchValues.Clear();
			m_searchWhere = SearchForm.WhereSQL;
			SearchType = string.IsNullOrEmpty(m_searchWhere) ? eSearchType.None : eSearchType.SearchFormCustom;
			RefreshGridData();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetupSearchForm(string search_fld, object search_val)
		{
			InitSearchForm();
			SearchForm?.ClearFieldValues();
			SearchForm?.SetFieldValue("\"" + search_fld + "\"", search_val);
		}

		public string SearchDescription
		{
			get { return SearchType == eSearchType.SearchFormCustom ? SearchForm.FriendlyDesc : ""; }
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btSearch_Click(object Sender, EventArgs e)
		{
			ShowSearchForm();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btRefresh_Click(object Sender, EventArgs e)
		{
			RefreshGridData();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void QuickSearch(string SearchStr)
		{
			m_searchValues.Clear();
			string[] words = (SearchStr ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				SearchType = eSearchType.None;
				m_searchWhere = null;
			}
			else
			{
				IEnumerable<string> fields = QuickSearchFields.Length > 0
					? QuickSearchFields.Split(',').Select(f => f.Trim())
					: GridTable?.Columns.Cast<DataColumn>().Select(c => c.ColumnName) ?? Enumerable.Empty<string>();
				// Every word must occur in one of the fields, in any order.
				m_searchWhere = string.Join(" AND ", words.Select((w, i) =>
					"(" + string.Join(" OR ", fields.Select(f => "CAST(\"" + f.Replace("\"", "") + "\" AS text) ILIKE {" + i + "}")) + ")"));
				m_searchValues.AddRange(words.Select(w => (object)("%" + w + "%")));
				SearchType = eSearchType.QuickSearch;
			}
			RefreshGridData();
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
			if (!string.IsNullOrEmpty(LoadParameters))
				return "SELECT * FROM " + (m_loadedOnce ? LoadParameters.Trim().Split(' ')[0] + " WHERE true " + FilterCondition : LoadParameters);
			if (string.IsNullOrEmpty(BaseRecordTableName))
				return null;
			string sql = "SELECT * FROM " + BaseRecordTableName;
			if (!string.IsNullOrEmpty(OverrideWhereSQL))
				sql += " WHERE " + OverrideWhereSQL;
			else if (!string.IsNullOrEmpty(CustomWhereSQL))
				sql += " WHERE " + CustomWhereSQL;
			return sql;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanDeactiveate()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshGridData(object sender, EventArgs e)
		{
			RefreshGridData();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void RefreshGridData()
		{
			string sql = GetBaseSQL();
			if (string.IsNullOrEmpty(sql))
				return;
			sql = RestrictSQL(AdjustSQLForClinics(sql), "");
			if (m_dateFrom == null || string.IsNullOrEmpty(FinancialDateField))
			{
				LoadGridData(sql);
				return;
			}
			int n = m_searchValues.Count;
			LoadGridData("SELECT * FROM (" + sql + ") AS d WHERE \"" + FinancialDateField + "\" >= {" + n + "} AND \"" + FinancialDateField + "\" < {" + (n + 1) + "}",
				m_searchValues.Concat(new object[] { m_dateFrom.Value.Date, m_dateTo.Value.Date.AddDays(1) }).ToArray());
		}

		private DateTime? m_dateFrom, m_dateTo;

		/// <summary>Lists the rows whose FinancialDateField falls on the days From to To; null lists every date.</summary>
		protected void SetDateFilter(DateTime? From, DateTime? To)
		{
			m_dateFrom = From;
			m_dateTo = To ?? From;
			RefreshGridData();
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
			long clinic = cGlobals.MainForm == null ? 0 : cGlobals.MainForm.SelectedClinicID;
			if (!ClinicFiltering || clinic <= 0)
				return sql;
			return "SELECT * FROM (" + sql + ") AS c WHERE clinic_id = " + clinic;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnClinicChanged()
		{
			base.OnClinicChanged();
			RefreshGridData();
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
			PopulateChartPopup(false);
			m_chartPopup.ShowPopup(btChart.PointToScreen(new Point(0, btChart.Height)));
		}

		/// <summary>
		/// Fills the charts menu from the charts saved for this grid; with ShowStartupCharts, also shows those
		/// marked Show At Startup.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PopulateChartPopup(bool ShowStartupCharts)
		{
			m_chartPopup.ClearLinks();
			var bbiNew = new DevExpress.XtraBars.BarButtonItem { Caption = "New Chart" };
			bbiNew.ItemClick += bbi_NewChartClick;
			m_chartPopup.AddItem(bbiNew);
			var bbiImport = new DevExpress.XtraBars.BarButtonItem { Caption = "Import Chart..." };
			bbiImport.ItemClick += bbi_ImportChartClick;
			m_chartPopup.AddItem(bbiImport);
			DataTable charts = SQL.Table("SELECT id, title, show_at_startup FROM chart WHERE grid_name = {0} ORDER BY title, id", CommandFlags.Parameters, ChartGridName);
			foreach (DataRow row in charts.Rows)
			{
				var bbi = new DevExpress.XtraBars.BarButtonItem { Caption = Convert.ToString(row["title"]), Tag = Convert.ToInt64(row["id"]) };
				bbi.ItemClick += bbi_ChartClick;
				m_chartPopup.AddItem(bbi);
				if (ShowStartupCharts && (bool)row["show_at_startup"])
					ShowChart((long)bbi.Tag);
			}
		}

		/// <summary>A chart's panel that closes takes its chart with it.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void dockPanel_OnClosingChart(object Sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
		{
			ucChart chart = e.Panel.ControlContainer.Controls.OfType<ucChart>().FirstOrDefault();
			if (chart != null)
				m_charts.Remove(chart);
			m_chartManager.Panels.Remove(e.Panel);
			Controls.Remove(e.Panel);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void bbi_NewChartClick(object Sender, EventArgs e)
		{
			CreateNewChart();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void bbi_ImportChartClick(object Sender, EventArgs e)
		{
			using (var dlg = new OpenFileDialog { Filter = "Chart settings (*.chart)|*.chart|All files (*.*)|*.*" })
				if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
					ImportChartFile(dlg.FileName);
		}

		/// <summary>A file of chart settings (as a chart saves them) becomes a chart of this grid, saved and shown.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ImportChartFile(string fn)
		{
			var chart = new cChart { Title = System.IO.Path.GetFileNameWithoutExtension(fn), GridName = ChartGridName, Settings = System.IO.File.ReadAllText(fn).Trim() };
			chart.Save();
			ShowChart(chart.ID);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void bbi_ChartClick(object Sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ShowChart((long)e.Item.Tag);
		}

		/// <summary>A chart of the grid's rows in a new panel, and the chart designer to set it up.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateNewChart()
		{
			ucChart chart = AddChartPanel(BaseCaption);
			chart.ShowDesigner();
			chart.BuildData();
		}

		private ucChart AddChartPanel(string Title)
		{
			var chart = new ucChart { Title = Title, Dock = DockStyle.Fill };
			chart.OnBeforeSaveChart += chart_OnBeforeSaveChart;
			chart.OnAfterSaveChart += chart_OnAfterSaveChart;
			DevExpress.XtraBars.Docking.DockPanel panel = m_chartManager.AddPanel(DevExpress.XtraBars.Docking.DockingStyle.Bottom);
			panel.Text = Title;
			panel.Height = Math.Max(200, Height / 2);
			panel.ControlContainer.Controls.Add(chart);
			panel.ClosedPanel += (s, e) => dockPanel_OnClosingChart(s, new DevExpress.XtraBars.Docking.DockPanelCancelEventArgs(e.Panel));
			// Docked before the grid, which fills what is left.
			Controls.SetChildIndex(panel, Controls.GetChildIndex(gridControl1) + 1);
			m_charts.Add(chart);
			chart.SetDataTable(GridTable);
			return chart;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void chart_OnBeforeSaveChart(object sender, cChart chart)
		{
			chart.GridName = ChartGridName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void chart_OnAfterSaveChart(object sender, cChart chart)
		{
			DevExpress.XtraBars.Docking.DockPanel panel = ((Control)sender).Parent?.Parent as DevExpress.XtraBars.Docking.DockPanel;
			if (panel != null)
				panel.Text = chart.Title;
		}

		/// <summary>The saved chart over the grid's rows; one already shown comes to the front.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowChart(long id)
		{
			if (MakeChartVisible(id))
				return;
			ucChart chart = AddChartPanel(BaseCaption);
			chart.LoadFromDB(id);
			chart.Parent.Parent.Text = chart.Title;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool MakeChartVisible(long id)
		{
			ucChart chart = m_charts.FirstOrDefault(c => c.id == id);
			if (chart == null)
				return false;
			chart.Parent.Parent.Visible = true;
			return true;
		}

		/// <summary>The charts shown draw the grid's rows again; the first time, the grid's startup charts show.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshCharts()
		{
			foreach (ucChart chart in m_charts)
				chart.SetDataTable(GridTable);
			if (!m_startupChartsShown)
			{
				m_startupChartsShown = true;
				PopulateChartPopup(true);
			}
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
			SetupHeader(HeaderText, ImgIdx, BkColor, lbHeader.ForeColor);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetupHeader(string HeaderText, PSImages.cImageManager.ImageIndex ImgIdx, Color BkColor, Color ForeColor)
		{
			lbHeader.Text = HeaderText;
			pnlHeader.BackColor = BkColor;
			lbHeader.ForeColor = ForeColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void PositionHeaderCtrls()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PrintGrid()
		{
			cPrintPreview.PreviewGrid(BaseCaption, gridControl1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PrintGrid(object Sender, EventArgs e)
		{
			PrintGrid();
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
			OpenRecord();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnDetailGridView_DoubleClick(GridView aDetailView)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void gridView1_KeyDown(object Sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				OpenRecord();
			else if (e.KeyCode == Keys.Delete)
				DeleteRecord();
			else if (e.KeyCode == Keys.F5)
				RefreshGridData();
			else
				return;
			e.Handled = true;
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
			m_miOpen.Enabled = !SuppressOpenRecord && SelectedID > 0;
			m_miNew.Enabled = !SuppressNewRecord;
			m_miDelete.Enabled = !SuppressDelRecord && SelectedID > 0;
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
			if (string.IsNullOrEmpty(m_colorLookupField) || !GridTable.Columns.Contains(m_colorLookupField))
				return;
			object id = gridView1.GetRowCellValue(e.RowHandle, m_colorLookupField);
			if (id == null || id == DBNull.Value)
				return;
			string color = m_cache.GetItem(m_colorCacheType).LookupField(Convert.ToInt64(id), "color");
			if (int.TryParse(color, out int argb) && argb != 0)
				e.Appearance.BackColor = Color.FromArgb(argb);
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
			cDBase.ChangedInfo -= cDBase_ChangedInfo;
			if (disposing)
				m_popupMenu.Dispose();
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			pnlHeader = new Panel();
			lbHeader = new LabelControl();
			gridControl1 = new GridControl();
			gridView1 = new GridView();
			m_popupMenu = new ContextMenuStrip();
			SuspendLayout();
			lbHeader.Dock = DockStyle.Fill;
			lbHeader.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
			pnlHeader.Dock = DockStyle.Top;
			pnlHeader.Height = 30;
			pnlHeader.Controls.Add(lbHeader);
			gridControl1.Dock = DockStyle.Fill;
			gridControl1.MainView = gridView1;
			gridControl1.ReadOnly = true;
			gridControl1.ContextMenuStrip = m_popupMenu;
			gridView1.GridControl = gridControl1;
			gridView1.OptionsBehavior.Editable = false;
			gridControl1.DoubleClick += gridControl1_DoubleClick;
			gridControl1.KeyDown += gridView1_KeyDown;
			gridControl1.CellFormatting += gridControl1_CellFormatting;
			m_popupMenu.Opening += (s, e) => PreparePopupMenu();
			btChart = new SimpleButton { Text = "Charts", Dock = DockStyle.Right, Width = 80 };
			btChart.Click += btChart_Click;
			pnlHeader.Controls.Add(btChart);
			BuildChartPopupMenu();
			pnWest = new Panel { Dock = DockStyle.Left, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
			Controls.Add(gridControl1);
			Controls.Add(pnWest);
			Controls.Add(pnlHeader);
			Name = "ucGrid2Base";
			Size = new Size(800, 500);
			ResumeLayout(false);
		}
	}
}
