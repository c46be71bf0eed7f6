// Stand-in for DevExpress.XtraTreeList.Columns.TreeListColumn (DevExpress WinForms suite, not
// served here): one column of a TreeList; a node keeps one value per column.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public int VisibleIndex { get { return Visible ? 0 : -1; } set { Visible = value >= 0; } }
        public int MinWidth { get; set; }
        /// <summary>The column's place among the tree's columns (set when they are added with AddRange).</summary>
        public int AbsoluteIndex { get; internal set; }
    }
}
