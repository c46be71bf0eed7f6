// Stand-in for DevExpress.XtraTreeList.Nodes.Operations.TreeListOperation (DevExpress WinForms
// suite, not served here): an operation that a TreeList's NodesIterator runs on each node.
namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);

        /// <summary>The iterator stops before a node for which this returns false.</summary>
        public virtual bool CanContinueIteration(TreeListNode node) { return true; }
    }
}
