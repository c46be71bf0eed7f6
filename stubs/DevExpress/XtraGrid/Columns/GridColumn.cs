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

        internal GridColumn(string fieldName, int absoluteIndex, DataGridViewColumn cell)
        {
            FieldName = fieldName;
            AbsoluteIndex = absoluteIndex;
            Cell = cell;
            Cell.DataPropertyName = fieldName;
            Cell.Name = fieldName;
            Cell.HeaderText = fieldName;
        }

        public string FieldName { get; }
        public int AbsoluteIndex { get; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

        public string Caption { get { return Cell.HeaderText; } set { Cell.HeaderText = value; } }
        public bool Visible { get { return Cell.Visible; } set { Cell.Visible = value; } }
        public int Width { get { return Cell.Width; } set { Cell.Width = value; } }
        public int GroupIndex { get; set; } = -1;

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

        internal void ApplyFormat() { Cell.DefaultCellStyle.Format = DisplayFormat.FormatString; }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        private readonly DataGridView m_grid;

        internal GridColumnCollection(DataGridView grid) { m_grid = grid; }

        /// <summary>The column over the field, null when there is none.</summary>
        public GridColumn this[string fieldName] { get { return Find(c => c.FieldName == fieldName); } }

        public new void Clear()
        {
            base.Clear();
            m_grid?.Columns.Clear();
        }
    }
}
