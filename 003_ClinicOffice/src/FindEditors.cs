/*
 * Finds or collects nodes of a DevExpress TreeList by handing an operation object to the tree's
 * NodesIterator, which calls Execute once for each node it visits. Most operation classes add
 * matching nodes to a list passed in through their constructor; their static helpers create that
 * list, run the iteration and return the list. cSearchNodesOnField instead keeps the first node
 * whose field matches, and stops the walk by answering CanContinueIteration with false once Result
 * is set. cGetAllParentedNodesOperation has no static helper, so the caller supplies the list and
 * runs DoOperation itself.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace ClinicOffice
{
    internal class cGetAllNodesOperation : TreeListOperation
    {
        /// <summary>
        /// Called by the iterator for each visited node, and adds it with no filter.
        /// </summary>
        public override void Execute(TreeListNode node)
        {
            this.m_lst.Add(node);
        }

        /// <summary>
        /// Returns the visited nodes in iteration order; an empty tree gives an empty list.
        /// </summary>
        public static List<TreeListNode> GetAllNodes(TreeList aTreeList)
        {
            List<TreeListNode> lst = new List<TreeListNode>();

            cGetAllNodesOperation operation = new cGetAllNodesOperation(lst);

            aTreeList.NodesIterator.DoOperation(operation);

            return lst;
        }

        public cGetAllNodesOperation(List<TreeListNode> aList)
        {
            this.m_lst = aList;
        }

        /// <summary>
        /// List owned by the static helper that made this operation, filled in place during the
        /// walk.
        /// </summary>
        private List<TreeListNode> m_lst;
    }

    public class cGetAllParentedNodesOperation : TreeListOperation
    {
        public cGetAllParentedNodesOperation(List<TreeListNode> aList)
        {
            this.m_lst = aList;
        }

        /// <summary>
        /// Adds only nodes that have at least one child, so leaf nodes are skipped.
        /// </summary>
        public override void Execute(TreeListNode node)
        {
            if (node.Nodes.Count > 0)
                this.m_lst.Add(node);
        }

        private List<TreeListNode> m_lst;
    }

    public class cGetAllNodesAtLevelOperation : TreeListOperation
    {
        /// <summary>
        /// Compares node.Level with aLevel exactly: 0 gives the root-level nodes and 1 gives their
        /// direct children. A level deeper than the tree yields an empty list.
        /// </summary>
        public static List<TreeListNode> FindNodesAtLevel(TreeList aTreeList, int aLevel)
        {
            List<TreeListNode> lst = new List<TreeListNode>();

            cGetAllNodesAtLevelOperation operation = new cGetAllNodesAtLevelOperation(lst, aLevel);

            aTreeList.NodesIterator.DoOperation(operation);

            return lst;
        }

        public cGetAllNodesAtLevelOperation(List<TreeListNode> aList, int aLevel)
        {
            this.m_lst = aList;
            this.m_level = aLevel;
        }

        public override void Execute(TreeListNode node)
        {
            if (node.Level == m_level)
                this.m_lst.Add(node);
        }

        private List<TreeListNode> m_lst;
        private Int32 m_level;
    }

    public class cGetAllSubNodesOfOperation : TreeListOperation
    {
        public static List<TreeListNode> FindAllSubNodes(TreeList aTreeList, DevExpress.XtraTreeList.Nodes.TreeListNode Node)
        {
            List<TreeListNode> lst = new List<TreeListNode>();

            cGetAllSubNodesOfOperation operation = new cGetAllSubNodesOfOperation(Node, lst);

            aTreeList.NodesIterator.DoOperation(operation);

            return lst;
        }

        public cGetAllSubNodesOfOperation(TreeListNode aParentNode, List<TreeListNode> aList)
        {
            this.parent_node = aParentNode;
            this.m_lst = aList;
        }

        /// <summary>
        /// Walks up from the node's parent to the root and adds the node when the given parent is
        /// among its ancestors, so children, grandchildren and deeper descendants all count. The
        /// parent itself is not added because the walk starts at its ParentNode. A null parent_node
        /// matches nothing, because the loop stops before p becomes null.
        /// </summary>
        public override void Execute(TreeListNode node)
        {
            for (TreeListNode p = node.ParentNode; p != null; p = p.ParentNode)
            {
                if (p == this.parent_node)
                {
                    this.m_lst.Add(node);
                    break;
                }
            }
        }

        private TreeListNode parent_node;
        private List<TreeListNode> m_lst;
    }

    public class cSearchNodesOnField : TreeListOperation
    {
        public TreeListNode Result;

        /// <summary>
        /// Searches the "id" field and returns null when no node matches or when id is null.
        /// </summary>
        public static TreeListNode FindNodeWithID(TreeList aTreeList, Int64? id)
        {
            cSearchNodesOnField operation = new cSearchNodesOnField("id", id);

            aTreeList.NodesIterator.DoOperation(operation);

            return operation.Result;
        }

        public cSearchNodesOnField(string FieldName, Object SearchValue)
        {
            this.m_fieldName = FieldName;
            this.m_searchValue = SearchValue;
        }

        /// <summary>
        /// Null and DBNull values, and a null search value, never match. Otherwise both sides go
        /// through Convert.ToInt64, so an int 5 in the node matches a long 5. A value that Convert
        /// cannot turn into Int64 throws.
        /// </summary>
        public override void Execute(TreeListNode node)
        {
            object value = node.GetValue(this.m_fieldName);
            if ((value != null) && (value != DBNull.Value) && (this.m_searchValue != null)
                && (Convert.ToInt64(value) == Convert.ToInt64(this.m_searchValue)))
                this.Result = node;
        }

        /// <summary>
        /// Returning false once a match is stored stops the iterator, so Result holds the first
        /// match in iteration order.
        /// </summary>
        public override bool CanContinueIteration(TreeListNode node)
        {
            return (this.Result==null);
        }
        private string m_fieldName;
        Object m_searchValue;
    }
}
