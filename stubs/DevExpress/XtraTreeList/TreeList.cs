// Stand-in for DevExpress.XtraTreeList.TreeList and its nodes, hit info and event arguments
// (DevExpress WinForms suite, not served here): a WinForms TreeView whose nodes keep one value per
// column and show the visible columns' values as their text; selecting a node focuses it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Cell }

    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }
        public TreeListNode Node { get; internal set; }
    }

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public TreeListNode Node { get; internal set; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public TreeListColumn Column { get; internal set; }
        public TreeListNode Node { get; internal set; }
        public object Value { get; internal set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public TreeListColumn Column { get; internal set; }
        public TreeListNode Node { get; internal set; }
        public object CellValue { get; internal set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class TreeList : TreeView, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private int m_nextId;
        private ToolTipController m_toolTips;

        public List<TreeListColumn> Columns { get; } = new List<TreeListColumn>();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsView OptionsView { get; }
        public TreeList() { OptionsView = new TreeListOptionsView(this); }
        public string ParentFieldName { get; set; } = "ParentID";
        public object RootValue { get; set; }
        public object SelectImageList { get; set; }
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;

        public new IEnumerable<TreeListNode> Nodes { get { return base.Nodes.Cast<TreeNode>().Select(n => (TreeListNode)n.Tag).ToList(); } }
        public DevExpress.XtraTreeList.Nodes.Operations.TreeListNodesIterator NodesIterator { get { return new DevExpress.XtraTreeList.Nodes.Operations.TreeListNodesIterator(this); } }
        public TreeListNode FocusedNode { get { return (TreeListNode)SelectedNode?.Tag; } set { SelectedNode = value?.TreeNode; } }
        public ToolTipController ToolTipController { get { return m_toolTips; } set { m_toolTips = value; value?.Attach(this); } }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode = null)
        {
            var node = new TreeListNode(this, m_nextId++, (object[])nodeData);
            (parentNode == null ? base.Nodes : parentNode.TreeNode.Nodes).Add(node.TreeNode);
            node.TreeNode.EnsureVisible();
            return node;
        }
        public void ClearNodes() { base.Nodes.Clear(); }
        public void DeleteNode(TreeListNode node) { node.TreeNode.Remove(); }

        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            TreeNode n = GetNodeAt(pt);
            return new TreeListHitInfo { Node = (TreeListNode)n?.Tag, HitInfoType = n == null ? HitInfoType.None : HitInfoType.Cell };
        }

        internal int IndexOf(object column)
        {
            return column is TreeListColumn c ? Columns.IndexOf(c) : Columns.FindIndex(c2 => c2.FieldName == (string)column);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs { Node = FocusedNode });
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly TreeList m_owner;
        private readonly object[] m_values;
        internal readonly TreeNode TreeNode;

        internal TreeListNode(TreeList owner, int id, object[] values)
        {
            m_owner = owner;
            Id = id;
            m_values = new object[Math.Max(owner.Columns.Count, values.Length)];
            values.CopyTo(m_values, 0);
            TreeNode = new TreeNode { Tag = this };
            UpdateText();
        }

        public int Id { get; }
        public object Tag { get; set; }
        public int ImageIndex { get { return TreeNode.ImageIndex; } set { TreeNode.ImageIndex = value; } }
        public List<TreeListNode> Nodes { get { return TreeNode.Nodes.Cast<TreeNode>().Select(n => (TreeListNode)n.Tag).ToList(); } }
        public TreeListNode ParentNode { get { return (TreeListNode)TreeNode.Parent?.Tag; } }
        public int Level { get { return TreeNode.Level; } }

        public TreeListNode AppendNode(object nodeData) { return m_owner.AppendNode(nodeData, this); }

        /// <summary>The column is a TreeListColumn or a column's FieldName.</summary>
        public object GetValue(object column) { int i = m_owner.IndexOf(column); return i < 0 ? null : m_values[i]; }
        public void SetValue(object column, object value)
        {
            int i = m_owner.IndexOf(column);
            if (i < 0) return;
            m_values[i] = value;
            UpdateText();
        }

        private void UpdateText()
        {
            TreeNode.Text = string.Join("   ", m_owner.Columns.Select((c, i) => c.Visible ? m_values[i]?.ToString() : null).Where(s => !string.IsNullOrEmpty(s)));
        }
    }
}
