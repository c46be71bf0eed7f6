// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress WinForms suite, not served here):
// the rows of the grid's DataTable in the DataGridView. A row handle is the row's place in the
// table's DefaultView, which the DataGridView shows and sorts; the view makes a column for each
// table column when it has none. Rows are not grouped.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public DevExpress.XtraEditors.EditorShowMode EditorShowMode { get; set; }
        public bool ReadOnly { get; set; }
        public DefaultBoolean AlignGroupSummaryInGroupRow { get; set; }
        public bool AutoExpandAllGroups { get; set; }
    }


    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
    }

    public class GridOptionsFind
    {
        public bool AlwaysVisible { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool InvertSelection { get; set; }
        public bool MultiSelect { get; set; }
    }

    public class GridOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
        public bool UsePrintStyles { get; set; }
    }

    public class GridOptionsView
    {
        public bool ShowIndicator { get; set; } = true;
        /// <summary>Whether even and odd rows take their own appearances; rows are drawn alike.</summary>
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        /// <summary>Whether a row of filter boxes heads the rows.</summary>
        public bool ShowAutoFilterRow { get; set; }
        public bool AllowCellMerge { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowViewCaption { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowGroupedColumns { get; set; }
        public GroupDrawMode GroupDrawMode { get; set; }
        public bool ShowQuickCustomizeButton { get; set; } = true;
    }

    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    public enum GroupDrawMode { Default, Standard, Office }

    public class GridOptionsMenu
    {
        public bool ShowGroupSortSummaryItems { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }

    public class ViewFilter
    {
        private readonly GridView m_view;
        internal ViewFilter(GridView view) { m_view = view; }

        /// <summary>Criteria text over the rows, e.g. [healthcode_id] = 'GP33'.</summary>
        public string NonColumnFilter
        {
            get { return m_view.Rows?.RowFilter ?? ""; }
            set { if (m_view.Rows != null) m_view.Rows.RowFilter = value; }
        }
    }

    public class GridView : ColumnView
    {
        private GridControl m_grid;
        private GridColumnCollection m_columns = new GridColumnCollection(null);

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        /// <summary>Raised when the grid is painted with no rows: what it shows instead.</summary>
        public event DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler CustomDrawEmptyForeground;
        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event RowAllowEventHandler GroupRowCollapsing;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event MouseEventHandler MouseUp;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event InitNewRowEventHandler InitNewRow;
        public event EventHandler DoubleClick;
        public event RowClickEventHandler RowClick;
        public event RowStyleEventHandler RowStyle;
        public event CalcPreviewTextEventHandler CalcPreviewText;
        public event RowObjectCustomDrawEventHandler CustomDrawRowPreview;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event RowCellStyleEventHandler RowCellStyle;
        /// <summary>Raised as a cell's edited value is about to be stored; a handler that finds it not valid keeps the edit open.</summary>
        public event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidatingEditor;
        /// <summary>Raised before the focus leaves a row; a handler that clears Allow keeps it there.</summary>
        public event RowAllowEventHandler BeforeLeaveRow;
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public void MoveFirst() { FocusedRowHandle = 0; }

        /// <summary>Shows only the rows where a column of the table holds the text (any case); empty shows all.</summary>
        public void ApplyFindFilter(string text)
        {
            if (Rows == null) return;
            string like = (text ?? "").Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            var parts = new System.Collections.Generic.List<string>();
            foreach (DataColumn c in Rows.Table.Columns)
                parts.Add("Convert([" + c.ColumnName + "], 'System.String') LIKE '%" + like + "%'");
            Rows.RowFilter = like == "" || parts.Count == 0 ? "" : string.Join(" OR ", parts);
        }
        public void SelectRow(int rowHandle) { if (rowHandle >= 0 && rowHandle < m_grid.Rows.Count) m_grid.Rows[rowHandle].Selected = true; }

        public GridView() { ActiveFilter = new ViewFilter(this); }

        public new GridControl GridControl
        {
            get { return m_grid; }
            set
            {
                m_grid = value;
                base.GridControl = value;
                m_columns.Grid = value;
                int prevRow = -1;
                value.CurrentCellChanged += (s, e) =>
                {
                    if (FocusedRowHandle != prevRow) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prevRow, FocusedRowHandle));
                    prevRow = FocusedRowHandle;
                };
                value.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, new DevExpress.Data.SelectionChangedEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, -1));
                value.CellValueChanged += (s, e) =>
                {
                    if (e.RowIndex >= 0) m_editingColumn = m_columns[e.ColumnIndex];
                    if (e.RowIndex >= 0) CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, m_columns[e.ColumnIndex], value.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
                };
                value.CellValidating += (s, e) =>
                {
                    if (ValidatingEditor == null || e.RowIndex < 0 || !value.IsCurrentCellInEditMode) return;
                    var args = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(e.FormattedValue);
                    ValidatingEditor(this, args);
                    e.Cancel = !args.Valid;
                    value.Rows[e.RowIndex].ErrorText = args.Valid ? "" : args.ErrorText;
                };
                value.RowValidating += (s, e) =>
                {
                    var a = new RowAllowEventArgs(e.RowIndex);
                    BeforeLeaveRow?.Invoke(this, a);
                    e.Cancel = !a.Allow;
                };
                value.MouseUp += (s, e) => MouseUp?.Invoke(this, e);
                value.Paint += (s, e) => { if (value.RowCount == 0) CustomDrawEmptyForeground?.Invoke(this, new DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs(e.Graphics, value.DisplayRectangle)); };
                value.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
                value.KeyUp += (s, e) => KeyUp?.Invoke(this, e);
                value.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
                value.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
                value.CellMouseClick += (s, e) => { if (e.RowIndex >= 0) RowClick?.Invoke(this, new RowClickEventArgs(e, e.RowIndex)); };
                // RowStyle: the row's colour and font from the handler's appearance.
                value.RowPrePaint += (s, e) =>
                {
                    if (RowStyle == null || e.RowIndex < 0) return;
                    var a = new AppearanceObject();
                    a.Font = value.Font;
                    a.Options.UseFont = false;
                    RowStyle(this, new RowStyleEventArgs(e.RowIndex, a));
                    DataGridViewCellStyle style = value.Rows[e.RowIndex].DefaultCellStyle;
                    if (a.Options.UseForeColor) style.ForeColor = a.ForeColor;
                    if (a.Options.UseFont) style.Font = a.Font;
                };
                value.CellFormatting += (s, e) =>
                {
                    if (RowCellStyle == null || e.RowIndex < 0) return;
                    var a = new AppearanceObject();
                    RowCellStyle(this, new RowCellStyleEventArgs(e.RowIndex, m_columns.Find(c => c.Cell.Index == e.ColumnIndex), e.Value, a));
                    if (a.ForeColor != Color.Empty) e.CellStyle.ForeColor = a.ForeColor;
                };
                // A look-up column shows the display member of its list's row that has the cell's value.
                value.CellFormatting += (s, e) =>
                {
                    var lookup = e.RowIndex < 0 ? null : m_columns.Find(c => c.Cell.Index == e.ColumnIndex)?.ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit;
                    DataView items = lookup?.DataSource as DataView ?? (lookup?.DataSource as DataTable)?.DefaultView;
                    if (items == null || string.IsNullOrEmpty(lookup.DisplayMember) || string.IsNullOrEmpty(lookup.ValueMember) || e.Value == null || e.Value is DBNull) return;
                    DataRowView item = items.Cast<DataRowView>().FirstOrDefault(r => Convert.ToString(r[lookup.ValueMember]) == Convert.ToString(e.Value));
                    if (item != null) { e.Value = Convert.ToString(item[lookup.DisplayMember]); e.FormattingApplied = true; }
                };
            }
        }

        internal DataView Rows { get; private set; }
        /// <summary>The rows a look-up's list view shows (its edit's data source).</summary>
        internal void SetLookupRows(DataView rows) { Rows = rows; }
        /// <summary>The rows shown (no group rows here: the data rows).</summary>
        public int RowCount { get { return DataRowCount; } }
        public int DataRowCount { get { return Rows == null ? 0 : Rows.Count; } }
        /// <summary>Sorting waits until EndSort (the rows are sorted as they are shown).</summary>
        public void BeginSort() { }
        public void EndSort() { }
        private DataTable m_autoColumnsTable;

        public override GridColumnCollection Columns { get { return m_columns; } }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public ViewFilter ActiveFilter { get; }
        public List<GridColumn> GroupedColumns { get; } = new List<GridColumn>();

        public GridViewAppearances PaintAppearance
        {
            get { var a = new GridViewAppearances(); a.Row.Font = m_grid?.Font ?? Control.DefaultFont; return a; }
        }

        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        /// <summary>The indent of grouped rows a level; the plain grid draws no group indent.</summary>
        public int LevelIndent { get; set; }
        public void BeginUpdate() { m_grid?.BeginUpdate(); }
        public void EndUpdate() { m_grid?.EndUpdate(); }
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;

        /// <summary>The focused row's object (a DataRowView for a table); null when none is focused.</summary>
        public override object GetFocusedRow() { return GetRow(FocusedRowHandle); }
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        /// <summary>How a group row's caption is made ({0} column, {1} value, {2} summary); rows are not grouped here.</summary>
        public string GroupFormat { get; set; }

        /// <summary>The grid is not redrawn between these two calls.</summary>
        public void BeginDataUpdate() { m_grid?.SuspendLayout(); }
        public void EndDataUpdate() { m_grid?.ResumeLayout(); m_grid?.Refresh(); }

        /// <summary>Makes a column for each column of the table shown (the columns it had go).</summary>
        public void PopulateColumns()
        {
            m_columns.Clear();
            m_autoColumnsTable = null;
            if (m_grid != null) Bind();
        }

        /// <summary>The list the grid shows: its DataView, or the list of objects it was given.</summary>
        public object DataSource { get { return (object)Rows ?? m_grid?.DataSource; } }

        public int SelectedRowsCount { get { return m_grid.SelectedRows.Count; } }

        /// <summary>The row's object: a DataRowView, or the list's item.</summary>
        public object GetRow(int rowHandle)
        {
            return rowHandle < 0 || rowHandle >= m_grid.Rows.Count ? null : m_grid.Rows[rowHandle].DataBoundItem;
        }

        /// <summary>Rows are not sorted apart from the list, so a handle is the row's place in it.</summary>
        public int GetDataSourceRowIndex(int rowHandle) { return rowHandle; }

        public override void CloseEditor() { m_grid.EndEdit(); }
        /// <summary>Stores the cell being edited.</summary>
        public void CommitEditing() { m_grid.EndEdit(); }

        public override DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }

        /// <summary>Sizes each column to the widest of its header and shown cells.</summary>
        public void BestFitColumns() { m_grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells); }

        /// <summary>Shows the data source's rows again.</summary>
        public override void RefreshData() { if (m_grid != null) Bind(); }

        internal override void Bind()
        {
            object src = m_grid.DataSource;
            if (src is System.Collections.IList && !(src is DataView))
            {
                m_grid.MultiSelect = OptionsSelection.MultiSelect;
                m_grid.ReadOnly = OptionsBehavior.ReadOnly || !OptionsBehavior.Editable;
                ((DataGridView)m_grid).DataSource = src;
                return;
            }
            Rows = src as DataView ?? (src as DataTable)?.DefaultView;
            // Columns made from one table are made again for another table.
            if (Rows != null && m_columns.Auto && m_autoColumnsTable != Rows.Table) { m_columns.Clear(); m_autoColumnsTable = null; }
            if (Rows != null && m_columns.Count == 0)
            {
                m_autoColumnsTable = Rows.Table;
                m_grid.Columns.Clear();
                foreach (DataColumn dc in Rows.Table.Columns)
                {
                    DataGridViewColumn cell = dc.DataType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    var col = new GridColumn(dc.ColumnName, m_columns.Count, cell);
                    m_columns.Add(col);
                    m_grid.Columns.Add(cell);
                }
                m_columns.Auto = true;
            }
            m_grid.RowHeadersVisible = OptionsView.ShowIndicator;
            m_grid.ReadOnly = OptionsBehavior.ReadOnly || !OptionsBehavior.Editable;
            foreach (GridColumn c in m_columns)
                if (Rows != null && !string.IsNullOrEmpty(c.UnboundExpression) && !Rows.Table.Columns.Contains(c.FieldName))
                    Rows.Table.Columns.Add(c.FieldName, typeof(string), c.UnboundExpression);
            ((DataGridView)m_grid).DataSource = Rows;
            foreach (GridColumn c in m_columns) c.ApplyFormat();
        }

        public override int FocusedRowHandle
        {
            get { return m_grid == null ? m_lookupFocused : m_grid.CurrentCell?.RowIndex ?? -1; }
            set
            {
                if (m_grid == null) m_lookupFocused = value;
                else if (value >= 0 && value < m_grid.Rows.Count) m_grid.CurrentCell = m_grid.Rows[value].Cells[FocusedColumn?.Cell.Index ?? FirstVisibleCell()];
            }
        }

        /// <summary>A look-up's list view (no grid of its own) focuses its edit's chosen row.</summary>
        private int m_lookupFocused = -1;

        public GridColumn FocusedColumn
        {
            get { return m_grid.CurrentCell == null ? null : m_columns.Find(c => c.Cell.Index == m_grid.CurrentCell.ColumnIndex); }
            set { if (value != null && FocusedRowHandle >= 0) m_grid.CurrentCell = m_grid.Rows[FocusedRowHandle].Cells[value.Cell.Index]; }
        }

        private int FirstVisibleCell() { GridColumn c = m_columns.Find(x => x.Visible); return c == null ? 0 : c.Cell.Index; }

        /// <summary>The value of the cell last edited in the focused row (else of the focused cell).</summary>
        public object EditingValue
        {
            get { GridColumn c = m_editingColumn ?? FocusedColumn; return c == null ? null : GetRowCellValue(FocusedRowHandle, c); }
        }
        private GridColumn m_editingColumn;

        public void ShowEditor() { m_grid.BeginEdit(true); }

        /// <summary>Ends the edit in the focused cell, writing its value to the row.</summary>
        public bool PostEditor() { return m_grid.EndEdit(); }

        public void UpdateCurrentRow()
        {
            m_grid.EndEdit();
            if (FocusedRowHandle >= 0) Rows[FocusedRowHandle].EndEdit();
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            if (Rows == null || rowHandle < 0 || rowHandle >= Rows.Count) return null;
            return Rows[rowHandle][fieldName];
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) { return GetRowCellValue(rowHandle, column.FieldName); }
        /// <summary>The handle of the first row whose field has the value; negative when none has.</summary>
        public int LocateByValue(string fieldName, object value)
        {
            for (int i = 0; i < DataRowCount; i++)
                if (Equals(GetRowCellValue(i, fieldName), value)) return i;
            return GridControl.InvalidRowHandle;
        }
        public bool IsFocusedView { get { return m_grid != null && m_grid.Focused; } }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            if (Rows == null || rowHandle < 0 || rowHandle >= Rows.Count) return;
            Rows[rowHandle][fieldName] = value ?? DBNull.Value;
            m_editingColumn = m_columns[fieldName];
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, m_columns[fieldName], value));
        }

        /// <summary>Adds a row to the list shown, focuses it and raises InitNewRow for its defaults.</summary>
        public void AddNewRow()
        {
            if (Rows == null) return;
            // The row goes into the table itself (the view's AddNew shows it twice in the DataGridView).
            DataRow row = Rows.Table.NewRow();
            Rows.Table.Rows.Add(row);
            int handle = Rows.Cast<DataRowView>().ToList().FindIndex(v => v.Row == row);
            InitNewRow?.Invoke(this, new InitNewRowEventArgs(handle));
            FocusedRowHandle = handle;
        }

        public void DeleteRow(int rowHandle) { if (IsValidRowHandle(rowHandle)) Rows[rowHandle].Delete(); }

        public void MoveLastVisible() { if (Rows != null && Rows.Count > 0) FocusedRowHandle = Rows.Count - 1; }

        /// <summary>The handle of the table's row at dataSourceIndex, or -1 where the view does not show it.</summary>
        public override int GetRowHandle(int dataSourceIndex)
        {
            DataRow row = Rows.Table.Rows[dataSourceIndex];
            for (int i = 0; i < Rows.Count; i++)
                if (Rows[i].Row == row) return i;
            return -1;
        }

        /// <summary>Rows are not grouped, so no row has child rows.</summary>
        public int GetChildRowCount(int rowHandle) { return 0; }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            DataGridView.HitTestInfo hit = m_grid.HitTest(pt.X, pt.Y);
            var info = new GridHitInfo();
            if (hit.ColumnIndex >= 0) info.Column = m_columns.Find(c => c.Cell.Index == hit.ColumnIndex);
            if (hit.Type == DataGridViewHitTestType.Cell) info.RowHandle = hit.RowIndex;
            return info;
        }

        public void ClearSelection() { m_grid.ClearSelection(); }
        public void SelectAll() { m_grid.SelectAll(); }

        public void ClearGrouping() { GroupedColumns.Clear(); }

        /// <summary>The handles of the selected rows, in row order.</summary>
        public int[] GetSelectedRows()
        {
            var rows = new List<int>();
            foreach (DataGridViewRow r in m_grid.SelectedRows) rows.Add(r.Index);
            rows.Sort();
            return rows.ToArray();
        }

        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public int GroupRowHeight { get; set; }
        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }
        /// <summary>Rows are not grouped, so no row is an expanded group.</summary>
        public bool GetRowExpanded(int rowHandle) { return false; }

        public bool IsValidRowHandle(int rowHandle) { return Rows != null && rowHandle >= 0 && rowHandle < Rows.Count; }
        /// <summary>Whether the handle is a data row; the stand-in has no group rows.</summary>
        public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }

        public bool IsRowSelected(int rowHandle) { return rowHandle >= 0 && rowHandle < m_grid.Rows.Count && m_grid.Rows[rowHandle].Selected; }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column) { return Convert.ToString(GetRowCellValue(rowHandle, column)); }
        public string GetRowCellDisplayText(int rowHandle, string fieldName) { return Convert.ToString(GetRowCellValue(rowHandle, fieldName)); }

        /// <summary>The handle of the first row from startRowHandle whose cell shows the text; InvalidRowHandle when none does.</summary>
        public int LocateByDisplayText(int startRowHandle, GridColumn column, string text)
        {
            if (column != null)
                for (int i = Math.Max(startRowHandle, 0); i < DataRowCount; i++)
                    if (GetRowCellDisplayText(i, column) == text) return i;
            return GridControl.InvalidRowHandle;
        }

        /// <summary>The text CalcPreviewText gives the row.</summary>
        public string GetRowPreviewDisplayText(int rowHandle)
        {
            var e = new CalcPreviewTextEventArgs(rowHandle);
            CalcPreviewText?.Invoke(this, e);
            return e.PreviewText;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            return Rows == null || rowHandle < 0 || rowHandle >= Rows.Count ? null : Rows[rowHandle].Row;
        }
    }
}
