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
        public HitInfoType HitTest { get { return HitInfoType; } }
    }

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs() { }
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; internal set; }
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

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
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

        public new TreeListNodes Nodes { get { return new TreeListNodes(this, base.Nodes.Cast<TreeNode>().Select(n => (TreeListNode)n.Tag)); } }
        public DevExpress.XtraTreeList.Nodes.Operations.TreeListNodesIterator NodesIterator { get { return new DevExpress.XtraTreeList.Nodes.Operations.TreeListNodesIterator(this); } }
        public TreeListNode FocusedNode { get { return (TreeListNode)SelectedNode?.Tag; } set { SelectedNode = value?.TreeNode; } }
        public ToolTipController ToolTipController { get { return m_toolTips; } set { m_toolTips = value; value?.Attach(this); } }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode = null)
        {
            var node = new TreeListNode(this, m_nextId++, (object[])nodeData ?? new object[0]);
            (parentNode == null ? base.Nodes : parentNode.TreeNode.Nodes).Add(node.TreeNode);
            node.TreeNode.EnsureVisible();
            return node;
        }
        /// <summary>Adds a node under the node of that id (-1: the top) and gives it the tag.</summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId, object tag)
        {
            TreeListNode node = AppendNode(nodeData, GetNodeList().FirstOrDefault(n => n.Id == parentNodeId));
            node.Tag = tag;
            return node;
        }
        /// <summary>Adds a node under the parent with its images, check state and whether it shows as having children.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, int imageIndex, int selectImageIndex, int stateImageIndex, bool checkState, bool hasChildren)
        {
            TreeListNode node = AppendNode(nodeData, parentNode);
            node.Checked = checkState;
            node.HasChildren = hasChildren;
            return node;
        }
        public void ClearNodes() { base.Nodes.Clear(); }
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        /// <summary>The column whose cell is focused; the tree view edits no cells, so it is only kept.</summary>
        public TreeListColumn FocusedColumn { get; set; }
        /// <summary>Raised before a cell editor opens; the tree view opens none.</summary>
        public event System.ComponentModel.CancelEventHandler ShowingEditor;
        /// <summary>Raised when a node's check box is checked or cleared.</summary>
        public event NodeEventHandler AfterCheckNode;
        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            AfterCheckNode?.Invoke(this, new NodeEventArgs((TreeListNode)e.Node.Tag));
        }
        public ImageList StateImageList { get { return StateImageList_; } set { StateImageList_ = value; } }
        private ImageList StateImageList_;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        /// <summary>Raised before a node opens; a handler may fill its children or refuse.</summary>
        public event BeforeExpandEventHandler BeforeExpand;
        /// <summary>Raised before a node closes.</summary>
        public event BeforeCollapseEventHandler BeforeCollapse;
        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            BeforeCollapse?.Invoke(this, new BeforeCollapseEventArgs { Node = (TreeListNode)e.Node.Tag });
            base.OnBeforeCollapse(e);
        }
        /// <summary>Raised after a node closes.</summary>
        public new event NodeEventHandler AfterCollapse;
        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            AfterCollapse?.Invoke(this, new NodeEventArgs((TreeListNode)e.Node.Tag));
        }
        /// <summary>The column headers' height (0 hides them); the tree view shows no headers.</summary>
        public int ColumnPanelRowHeight { get; set; }
        public TreeListOptionsNavigation OptionsNavigation { get; } = new TreeListOptionsNavigation();
        /// <summary>The horizontal scroll position.</summary>
        public int LeftCoord { get; set; }
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            var args = new BeforeExpandEventArgs { Node = (TreeListNode)e.Node.Tag };
            BeforeExpand?.Invoke(this, args);
            e.Cancel = !args.CanExpand;
            base.OnBeforeExpand(e);
        }
        /// <summary>Draws the node again.</summary>
        public void RefreshNode(TreeListNode node) { Invalidate(); }
        /// <summary>Asked for a node's look; Mono's tree view draws its nodes itself, so it is not raised.</summary>
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event BeforeDragNodeEventHandler BeforeDragNode;

        /// <summary>Every node, parents before their children.</summary>
        public List<TreeListNode> GetNodeList()
        {
            var list = new List<TreeListNode>();
            Action<IEnumerable<TreeListNode>> add = null;
            add = nodes => { foreach (TreeListNode n in nodes) { list.Add(n); add(n.Nodes); } };
            add(Nodes);
            return list;
        }

        public void SetFocusedNode(TreeListNode node) { FocusedNode = node; }
        /// <summary>The selected nodes: the tree view selects one, the focused node.</summary>
        public List<TreeListNode> Selection { get { return FocusedNode == null ? new List<TreeListNode>() : new List<TreeListNode> { FocusedNode }; } }
        public int AllNodesCount { get { return GetNodeList().Count; } }
        /// <summary>The first node whose value of the column of that field name equals the value.</summary>
        public TreeListNode FindNodeByFieldValue(string fieldName, object value) { return GetNodeList().FirstOrDefault(n => Equals(n.GetValue(fieldName), value)); }
        /// <summary>A bound table; the stand-in's nodes are added by the code, so it only keeps it.</summary>
        public object DataSource { get; set; }
        public new TreeListNode GetNodeAt(int x, int y) { return (TreeListNode)base.GetNodeAt(x, y)?.Tag; }

        // A collapsed node keeps the focus of a node below it (a TreeView would select the collapsed node).
        private bool m_collapsing;
        public new void CollapseAll() { m_collapsing = true; try { base.CollapseAll(); } finally { m_collapsing = false; } }
        internal void Collapse(TreeNode node) { m_collapsing = true; try { node.Collapse(); } finally { m_collapsing = false; } }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            if (m_collapsing) { e.Cancel = true; return; }
            base.OnBeforeSelect(e);
            var args = new BeforeFocusNodeEventArgs { Node = (TreeListNode)e.Node?.Tag };
            BeforeFocusNode?.Invoke(this, args);
            e.Cancel = !args.CanFocus;
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            var args = new BeforeDragNodeEventArgs { Node = FocusedNode };
            BeforeDragNode?.Invoke(this, args);
            if (args.CanDrag)
                base.OnItemDrag(e);
        }
        public void DeleteNode(TreeListNode node) { node.TreeNode.Remove(); }

        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            TreeNode n = GetNodeAt(pt);
            return new TreeListHitInfo { Node = (TreeListNode)n?.Tag, HitInfoType = n == null ? HitInfoType.None : HitInfoType.Cell };
        }

        internal int IndexOf(object column)
        {
            return column is TreeListColumn c ? Columns.IndexOf(c) : column is int i ? i : Columns.FindIndex(c2 => c2.FieldName == (string)column);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs { Node = FocusedNode });
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>A tree's columns, also found by field name.</summary>
    public class TreeListColumnCollection : List<TreeListColumn>
    {
        public TreeListColumn this[string fieldName] { get { return Find(c => c.FieldName == fieldName); } }
        /// <summary>Adds a new column and gives it.</summary>
        public TreeListColumn Add() { var c = new TreeListColumn(); Add(c); return c; }
        public new void AddRange(IEnumerable<TreeListColumn> columns)
        {
            base.AddRange(columns);
            for (int i = 0; i < Count; i++)
                this[i].AbsoluteIndex = i;
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>The nodes of one level at the time they are asked for; Clear empties the tree.</summary>
    public class TreeListNodes : List<TreeListNode>
    {
        private readonly TreeList m_owner;
        internal TreeListNodes(TreeList owner, IEnumerable<TreeListNode> nodes) : base(nodes) { m_owner = owner; }
        public void BeginUpdate() { m_owner.BeginUpdate(); }
        public void EndUpdate() { m_owner.EndUpdate(); }
        public new void Clear() { m_owner.ClearNodes(); base.Clear(); }
        /// <summary>Adds a top-level node with the values (one a column).</summary>
        public TreeListNode Add(object nodeData) { TreeListNode n = m_owner.AppendNode(nodeData, null); base.Add(n); return n; }
    }

    public class TreeListNode
    {
        private readonly TreeList m_owner;
        private readonly object[] m_values;
        internal readonly TreeNode TreeNode;
        public TreeList TreeList { get { return m_owner; } }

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
        public int SelectImageIndex { get { return TreeNode.SelectedImageIndex; } set { TreeNode.SelectedImageIndex = value; } }
        public int StateImageIndex { get { return TreeNode.StateImageIndex; } set { TreeNode.StateImageIndex = value; } }
        private bool m_hasChildren;
        /// <summary>Whether the node has children, or is marked to have them before they are loaded.</summary>
        public bool HasChildren { get { return m_hasChildren || TreeNode.Nodes.Count > 0; } set { m_hasChildren = value; } }
        public bool Selected { get { return TreeNode.IsSelected; } set { if (value) TreeNode.TreeView.SelectedNode = TreeNode; } }
        public List<TreeListNode> Nodes { get { return TreeNode.Nodes.Cast<TreeNode>().Select(n => (TreeListNode)n.Tag).ToList(); } }
        public TreeListNode ParentNode { get { return (TreeListNode)TreeNode.Parent?.Tag; } }
        public int Level { get { return TreeNode.Level; } }
        public bool Checked { get { return TreeNode.Checked; } set { TreeNode.Checked = value; } }
        public bool Expanded { get { return TreeNode.IsExpanded; } set { if (value) TreeNode.Expand(); else m_owner.Collapse(TreeNode); } }
        public TreeListNode FirstNode { get { return (TreeListNode)TreeNode.FirstNode?.Tag; } }
        public TreeListNode RootNode { get { TreeListNode n = this; while (n.ParentNode != null) n = n.ParentNode; return n; } }

        public TreeListNode AppendNode(object nodeData) { return m_owner.AppendNode(nodeData, this); }
        public void ExpandAll() { TreeNode.ExpandAll(); }

        /// <summary>The column is a TreeListColumn, a column's FieldName or its index.</summary>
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
