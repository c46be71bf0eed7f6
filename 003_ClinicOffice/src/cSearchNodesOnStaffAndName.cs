/*
 * Tree-list operation that searches every node for one whose staff column equals the given staff
 * ID and whose name column starts with the given name. A later match overwrites an earlier one, so
 * Result holds the last matching node visited, or null if none matched.
 */
using System;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace ClinicOffice
{
    public class cSearchNodesOnStaffAndName : TreeListOperation
    {
        public TreeListNode Result = null;

        string m_name;
        long? m_staff_id;

        public cSearchNodesOnStaffAndName(long? staff_id, string name)
        {
            m_staff_id = staff_id;
            m_name = name;
        }

        public override void Execute(TreeListNode node)
        {
            // same person different name
            if (((long?)node.GetValue(cMergeConfigurationUI.Col_StaffID) == m_staff_id)
                && (((string)node.GetValue(cMergeConfigurationUI.Col_Name)).StartsWith(m_name)))
            {
                Result = node;
            }
        }

        public override bool CanContinueIteration(TreeListNode node)
        {
            // Never stops early, so every node is visited.
            return true;
        }

    }
}
