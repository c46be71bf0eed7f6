// Stand-in for DevExpress.XtraTreeList.Nodes.TreeListNodeIterator (DevExpress WinForms suite, not served
// here): walks the nodes and all their children, parents before children.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodeIterator
    {
        private readonly List<TreeListNode> m_nodes = new List<TreeListNode>();
        private int m_index = -1;

        public TreeListNodeIterator(IEnumerable<TreeListNode> nodes)
        {
            foreach (TreeListNode n in nodes.ToList())
                Add(n);
        }

        private void Add(TreeListNode n)
        {
            m_nodes.Add(n);
            foreach (TreeListNode c in n.Nodes)
                Add(c);
        }

        public TreeListNode CurrentNode { get { return m_index >= 0 && m_index < m_nodes.Count ? m_nodes[m_index] : null; } }

        public bool MoveNext() { return ++m_index < m_nodes.Count; }
    }
}
