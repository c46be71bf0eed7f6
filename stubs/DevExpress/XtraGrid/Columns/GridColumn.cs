// Stand-in for DevExpress.XtraGrid.Columns.GridColumn and GridColumnCollection (DevExpress WinForms
// suite, not served here): a view's column over one field of the data source; its caption, width,
// visibility, place and format are those of the DataGridView column that shows it.
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        internal readonly DataGridViewColumn Cell;

        /// <summary>A column made in a designer: its field is set afterwards.</summary>
        public GridColumn() : this("", -1, new DataGridViewTextBoxColumn()) { }

        internal GridColumn(string fieldName, int absoluteIndex, DataGridViewColumn cell)
        {
            AbsoluteIndex = absoluteIndex;
            Cell = cell;
            Cell.DataPropertyName = fieldName;
            Cell.Name = fieldName;
            Cell.HeaderText = fieldName;
        }

        public string FieldName
        {
            get { return Cell.DataPropertyName; }
            set { Cell.DataPropertyName = value; Cell.Name = value; if (Cell.HeaderText == "") Cell.HeaderText = value; }
        }
        public int AbsoluteIndex { get; internal set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

        public string Caption { get { return Cell.HeaderText; } set { Cell.HeaderText = value; } }
        /// <summary>The type of an unbound column's values.</summary>
        public System.Type UnboundDataType { get; set; }
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
        /// <summary>The value of an unbound column from the row's fields ([Name], 'text', +): the grid adds it to its table as a computed column.</summary>
        public string UnboundExpression { get; set; }
        public bool Visible { get { return Cell.Visible; } set { Cell.Visible = value; } }
        public int Width { get { return Cell.Width; } set { Cell.Width = value; } }
        public int GroupIndex { get; set; } = -1;
        /// <summary>The place of this column among the sort columns (-1: not sorted by it).</summary>
        public int SortIndex { get; set; } = -1;
        public void Group() { GroupIndex = 0; }
        public void UnGroup() { GroupIndex = -1; }

        /// <summary>The order the grid's rows are sorted in by this column (the rows shown now).</summary>
        public DevExpress.Data.ColumnSortOrder SortOrder
        {
            get { return m_sortOrder; }
            set
            {
                m_sortOrder = value;
                if (Cell.DataGridView?.DataSource is System.Data.DataView rows && rows.Table.Columns.Contains(FieldName))
                    rows.Sort = value == DevExpress.Data.ColumnSortOrder.None ? "" : "[" + FieldName + "]" + (value == DevExpress.Data.ColumnSortOrder.Descending ? " DESC" : "");
            }
        }
        private DevExpress.Data.ColumnSortOrder m_sortOrder;

        /// <summary>The place among the shown columns; a place past the last puts it last.</summary>
        public int VisibleIndex
        {
            get { return Cell.Visible ? Cell.DisplayIndex : -1; }
            set
            {
                Cell.Visible = value >= 0;
                if (value >= 0 && Cell.DataGridView != null) Cell.DisplayIndex = System.Math.Min(value, Cell.DataGridView.Columns.Count - 1);
            }
        }

        /// <summary>Sizes the column to its cells' widest text.</summary>
        public void BestFit() { Cell.DataGridView?.AutoResizeColumn(Cell.Index); }

        internal void ApplyFormat() { Cell.DefaultCellStyle.Format = DisplayFormat.FormatString; }
    }

    public class OptionsColumn
    {
        public bool AllowShowHide { get; set; } = true;
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public enum AutoFilterCondition { Default, Like, Equals, Contains }

    /// <summary>How the auto-filter row matches the column's text.</summary>
    public class OptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        private DataGridView m_grid;

        internal GridColumnCollection(DataGridView grid) { m_grid = grid; }

        /// <summary>Whether the view made the columns from its data source's table (and makes them again for another).</summary>
        internal bool Auto { get; set; }

        /// <summary>The grid that shows the columns; columns added before it was set go into it now.</summary>
        internal DataGridView Grid
        {
            get { return m_grid; }
            set { m_grid = value; foreach (GridColumn c in this) if (c.Cell.DataGridView == null) m_grid.Columns.Add(c.Cell); }
        }

        /// <summary>Columns made in a designer, shown in the grid in this order.</summary>
        public void AddRange(GridColumn[] columns)
        {
            Auto = false;
            foreach (GridColumn c in columns)
            {
                c.AbsoluteIndex = Count;
                Add(c);
                m_grid?.Columns.Add(c.Cell);
            }
        }

        /// <summary>A shown column over the field, named after it.</summary>
        public GridColumn AddVisible(string fieldName)
        {
            var c = new GridColumn(fieldName, Count, new DataGridViewTextBoxColumn()) { Name = fieldName };
            Auto = false;
            Add(c);
            m_grid?.Columns.Add(c.Cell);
            return c;
        }

        /// <summary>The column over the field, null when there is none.</summary>
        public GridColumn this[string fieldName] { get { return Find(c => c.FieldName == fieldName); } }

        /// <summary>The column over the field, its name in any case (the database's may differ); null when there is none.</summary>
        public GridColumn ColumnByFieldName(string fieldName) { return Find(c => string.Equals(c.FieldName, fieldName, System.StringComparison.OrdinalIgnoreCase)); }

        /// <summary>The column of that Name, null when there is none.</summary>
        public GridColumn ColumnByName(string name) { return Find(c => c.Name == name); }

        public new void Clear()
        {
            base.Clear();
            Auto = false;
            m_grid?.Columns.Clear();
        }
    }
}
