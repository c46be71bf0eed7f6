// Stand-in for DevExpress.XtraVerticalGrid.Rows.BaseRow (DevExpress WinForms suite, not served
// here): a row of a vertical grid: its caption, field and value (Properties), its child rows and the
// row it belongs to. A change shows in the grid that holds it.
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public abstract class BaseRow
    {
        private bool m_visible = true;

        protected BaseRow()
        {
            Properties = new RowProperties(this);
            ChildRows = new VGridRows(this);
        }

        public RowProperties Properties { get; }
        public VGridRows ChildRows { get; }
        public bool HasChildren => ChildRows.Count > 0;
        public BaseRow ParentRow { get; internal set; }
        public BaseRow Parent => ParentRow;
        public string Name { get; set; }
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public int Height { get; set; } = 22;
        public bool Visible { get { return m_visible; } set { m_visible = value; Changed(); } }

        /// <summary>The grid that shows the row (through its parent rows).</summary>
        internal VGridControl Grid { get; set; }

        internal void Changed()
        {
            for (BaseRow r = this; r != null; r = r.ParentRow)
                if (r.Grid != null) { r.Grid.RowsChanged(); return; }
        }
    }

    /// <summary>What a row shows and edits.</summary>
    public class RowProperties
    {
        private readonly BaseRow m_row;
        private object m_value;

        internal RowProperties(BaseRow row) { m_row = row; }

        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public RepositoryItem RowEdit { get; set; }
        public bool ReadOnly { get; set; }
        public object Value
        {
            get { return m_value; }
            set { m_value = value; m_row.Changed(); }
        }
    }

    /// <summary>Rows under one parent (or the grid's top rows).</summary>
    public class VGridRows : List<BaseRow>
    {
        private readonly BaseRow m_parent;
        internal VGridControl Grid { get; set; }

        internal VGridRows(BaseRow parent) { m_parent = parent; }

        public new void Add(BaseRow row)
        {
            base.Add(row);
            row.ParentRow = m_parent;
            if (m_parent == null) row.Grid = Grid;
            Notify();
        }

        public new void RemoveAt(int index) { base.RemoveAt(index); Notify(); }
        public new void Clear() { base.Clear(); Notify(); }
        public new void Sort(Comparison<BaseRow> comparison) { base.Sort(comparison); Notify(); }

        private void Notify()
        {
            if (m_parent != null) m_parent.Changed();
            else Grid?.RowsChanged();
        }
    }
}
