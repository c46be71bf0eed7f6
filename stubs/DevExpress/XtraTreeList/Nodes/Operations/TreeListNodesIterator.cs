// Stand-in for DevExpress.XtraTreeList.Nodes.Operations.TreeListNodesIterator (DevExpress WinForms
// suite, not served here): runs an operation on every node of a TreeList, parents before children.
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public class TreeListNodesIterator
    {
        private readonly TreeList m_treeList;

        public TreeListNodesIterator(TreeList treeList) { m_treeList = treeList; }

        public void DoOperation(TreeListOperation operation) { Visit(m_treeList.Nodes, operation); }

        private static bool Visit(IEnumerable<TreeListNode> nodes, TreeListOperation operation)
        {
            foreach (TreeListNode node in nodes)
            {
                if (!operation.CanContinueIteration(node)) return false;
                operation.Execute(node);
                if (!Visit(node.Nodes, operation)) return false;
            }
            return true;
        }
    }
}
