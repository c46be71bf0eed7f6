using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ClinicOffice.clsIMAP
{
    /// <summary>
    /// Keeps and restores which folders of the e-mail tree are open. A node's state is one line:
    /// folder id, graph folder id, name, indent, node type, mailbox id, staff id, IMAP full name,
    /// IMAP flags, expanded.
    /// </summary>
    public static class TreeListUtils
    {
        private static List<string> StateLine(TreeListNode n)
        {
            var d = (EmailFolderTreeListNodeMetaData)n.Tag;
            TreeListNode mailbox = n;
            while (mailbox != null && (eEmailTreeNodeType)((EmailFolderTreeListNodeMetaData)mailbox.Tag).NodeType != eEmailTreeNodeType.OFFLINE_MAILBOX)
                mailbox = mailbox.ParentNode;
            string mailboxID = mailbox == null ? "0" : Conversions.ToLong(((EmailFolderTreeListNodeMetaData)mailbox.Tag).ID).ToString();
            return new List<string> { Conversions.ToLong(d.ID).ToString(), "", (d.Name ?? "").Replace("|", "/"), n.Level.ToString(), ((eEmailTreeNodeType)d.NodeType).ToString(),
                mailboxID, mailboxID, (d.Name ?? "").Replace("|", "/"), d.IMAP_Folder_Flags.ToString(), n.Expanded.ToString() };
        }

        private static IEnumerable<TreeListNode> Below(TreeListNode root)
        {
            foreach (TreeListNode c in root.Nodes)
            {
                yield return c;
                foreach (TreeListNode d in Below(c))
                    yield return d;
            }
        }

        /// <summary>One line a node, of the whole tree or of the nodes below Root.</summary>
        public static void SaveTreeListState(TreeList tree, ref List<List<string>> state, TreeListNode Root = null)
        {
            IEnumerable<TreeListNode> nodes = Root == null ? tree.GetNodeList() : Below(Root);
            state.AddRange(nodes.Select(StateLine));
        }

        /// <summary>Opens the nodes whose line says they were open.</summary>
        public static void RestoreTreeListState(TreeList tree, List<List<string>> state)
        {
            foreach (TreeListNode n in tree.GetNodeList())
            {
                List<string> line = StateLine(n);
                if (state.Any(s => s[0] == line[0] && s[4] == line[4] && s[s.Count - 1] == "True"))
                    n.Expanded = true;
            }
        }

        /// <summary>Opens the nodes below Root that the table lists (the open ones), matched by id and node type.</summary>
        public static void RestoreTreeListState_Refactored(DataTable tbl, bool CollapseOthers, TreeList tree, TreeListNode Root)
        {
            foreach (TreeListNode n in Below(Root))
            {
                var d = (EmailFolderTreeListNodeMetaData)n.Tag;
                bool open = tbl.Rows.Cast<DataRow>().Any(r => Conversions.ToLong(r["folder_id"]) == Conversions.ToLong(d.ID) && r["node_type"].ToString() == ((eEmailTreeNodeType)d.NodeType).ToString());
                if (open)
                    n.Expanded = true;
                else if (CollapseOthers)
                    n.Expanded = false;
            }
        }
    }

    /// <summary>A kept state of the tree (see TreeListUtils).</summary>
    public class TreeListViewInfo
    {
        public List<List<string>> Value = new List<List<string>>();
        public bool IsFilled { get { return Value.Count > 0; } }
        public void ClearInfo() { Value.Clear(); }
    }
}
