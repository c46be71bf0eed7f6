/*
 * Uses the generic person-membership form as a class-template editor. ShowForm creates
 * frmPerMembership, subscribes the static handlers below to its init, load, save, new-group and
 * copy-group events, and shows it modally. The handlers do the database work: copying membership
 * rows from one group to another, loading a group's members into the form's participant table,
 * inserting a new ClMembership row, and writing added, deleted and modified participants inside a
 * logged transaction. The item lookup table and the item grid helper live in static fields, filled
 * the first time they are needed and reused by every form opened afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CO_DB;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ZenleVo;
using DraraTix;

namespace ClinicOffice
{
    public static class cPerMembership_ClassTemplates
    {
        /// <summary>
        /// Built on the first OnInitData from the cached item table and reused for every later
        /// form.
        /// </summary>
        private static cItemGridLookupHelper m_itemGridHelper;
        /// <summary>
        /// Item lookup rows, queried on the first group load and never re-queried once set.
        /// </summary>
        private static DataTable m_tblItems;

        public static void ShowForm(Form Parent)
        {
            frmPerMembership frm = new frmPerMembership();
            frm.OnInitData += frm_OnInitData;
            frm.OnLoadGroupMembership += frm_OnLoadGroupMembership;
            frm.OnSaveGroupMembership += frm_OnSaveGroupMembership;
            frm.OnNewGroup += frm_OnNewGroup;
            frm.OnCopyGroup += frm_OnCopyGroup;
            // An empty ID array in Edit mode opens the form with no people preselected.
            frm.Initialize(new long[] { }, frmPerMembership.enumShowMode.Edit);
            frm.Text = "People Class Templates";
            frm.DisplaySubText = "";
            frm.ShowInTaskbar = false;
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.DisplayMessage = new cCaptionBarMessage("This form is used to manage class templates.  A template represents a group of people.  Create a template by selecting the 'New' option on the " +
            "context menu for the list of templates, or selecting the 'Copy to New...' option to create a copy of an existing template.  Then assign people to the template group.  The group will then be accessible" +
            " within the people selection form which assigns people to classes, and to sessions.", CaptionBar.CaptionMsgType.Tip);
            // ShowDialog blocks until the form closes; all loading and saving happens in the
            // handlers while it is open.
            frm.ShowDialog(Parent);
        }

        static void frm_OnCopyGroup(object sender, long SrcGroupID, long DestGroupID)
        {
            // One INSERT…SELECT copies every membership row of the source group to the destination
            // group, keeping PerID and ItemID and stamping both dates with the UTC date function.
            cDatabase.DB.ExecuteScalar(
                 "INSERT INTO dbo.PerMembership (DateAdded, DateModified, PerID, GroupID, ItemID) SELECT dbo.fn_UtcDate(), dbo.fn_UtcDate(), PerID, ?DestGroupID, ItemID FROM dbo.PerMembership WHERE GroupID=?SrcGroupID;", -1,
                 cSQLParam.I64("SrcGroupID", SrcGroupID),
                 cSQLParam.I64("DestGroupID", DestGroupID));
        }

        static void frm_OnLoadGroupMembership(object sender, long GroupID)
        {
            frmPerMembership frm = (frmPerMembership)sender;

            if (m_tblItems == null)
                m_tblItems = GetItemLookupDataSource();
            // Only PerID and DefaultItemID come from the database, ordered by the person's Deleted
            // flag and then by name.
            frm.m_tblParticipants = cDatabase.DB.GetDataTableFromSQL(
 @"SELECT pm.PerID, pm.ItemID AS DefaultItemID
  FROM dbo.PerMembership pm
  INNER JOIN dbo.Person p ON p.ID=pm.PerID
  LEFT JOIN dbo.temPersonName pn ON pn.ID=p.NameID
  WHERE pm.GroupID=?GroupID
  ORDER BY p.Deleted, pn.Name;", cSQLParam.I64("GroupID", GroupID));
            // These three columns are added for the grid but this query leaves them unfilled.
            frm.m_tblParticipants.Columns.Add("PatIsYouth", typeof(bool));
            frm.m_tblParticipants.Columns.Add("Name", typeof(string));
            frm.m_tblParticipants.Columns.Add("DefaultSummary", typeof(string));
        }

        static void frm_OnInitData(object sender, DataTable aTable, GridControl aGridControl, GridView aView)
        {
            // Preview rows show the Name field and size automatically with the row height.
            aView.OptionsView.AutoCalcPreviewLineCount = false;
            aView.PreviewFieldName = "Name";
            aView.OptionsView.RowAutoHeight = true;
            // Column and editor changes are batched; EndDataUpdate at the end refreshes the view
            // once.
            aView.BeginDataUpdate();

            // The helper is built from whatever m_tblItems holds the first time this runs and is
            // then kept for all later forms.
            if (m_itemGridHelper == null)
                m_itemGridHelper = new cItemGridLookupHelper(m_tblItems);
            // Lookup editor for the default item: it shows nameData from the helper's filtered
            // rows and stores the chosen row's ID in DefaultItemID.
            RepositoryItemGridLookUpEdit ri = new RepositoryItemGridLookUpEdit();
            ri.DataSource = m_itemGridHelper.FilteredData;
            ri.DisplayMember = "nameData";
            ri.ValueMember = "ID";
            m_itemGridHelper.CreateItemDetailView(ri, "Available Items/Services:", true);
            ri.PopupFormSize = new Size(558, 150);
            // Registered with the grid control so the column's ColumnEdit below can use it.
            aGridControl.RepositoryItems.Add(ri);

            GridColumn col;
            col = aView.Columns.AddVisible("PerID");
            col.Width = 150;

            // AddField creates the column hidden, so Visible is set explicitly afterwards.
            col = aView.Columns.AddField("PatIsYouth");
            col.OptionsColumn.FixedWidth = true;
            col.Width = 100;
            col.Visible = true;

            col = aView.Columns.AddVisible("DefaultItemID");
            col.Caption = "Default For";
            // Sorting and grouping on this column use the PatIsYouth values instead of the item
            // IDs.
            col.FieldNameSortGroup = "PatIsYouth";
            col.ColumnEdit = ri;
            col.OptionsColumn.AllowShowHide = false;
            col.OptionsColumn.AllowEdit = true;
            col.OptionsColumn.FixedWidth = true;
            col.Width = 200;

            col = aView.Columns.AddVisible("DefaultSummary");
            // Read-only memo editor so a multi-line summary can wrap inside the auto-height rows.
            col.ColumnEdit = new RepositoryItemMemoEdit();
            col.OptionsColumn.AllowShowHide = false;
            col.OptionsColumn.AllowEdit = false;
            col.OptionsColumn.FixedWidth = true;
            col.Width = 200;

            aView.EndDataUpdate();
        }

        static DataTable GetItemLookupDataSource()
        {
            // Returns ItemPrice rows with FeeType below 2, or FeeType 2 when
            // fn_HeldAndNeedsReferral gives 0, plus synthetic rows -5 and -6 with fixed hints.
            // HintDesc for ItemPrice rows: a negative ID gives ' Standard 25% Off'; a linked item
            // gives the linked description, then non-empty modifier descriptions each prefixed ',
            // ' (skipped when ActiveSections bit 128 is set), then ' (Description)' unless FeeType
            // is 1 or 2. IDs -5/-6 with StartTime above 0 add ' for N minutes'. E.g. link
            // 'Massage', ModifierDesc1 'Evening', FeeType 0, Description 'Extra' gives 'Massage,
            // Evening (Extra)'.
            return cDatabase.DB.GetDataTableFromSQL(
@"SELECT ItemPrice.ID, ItemPrice.cliUID AS cliUID, ItemPrice.Description, ItemPrice.ModifierDesc1, ItemPrice.ModifierDesc2, ItemPrice.ModifierDesc3, ItemPrice.ModifierDesc4, ItemPrice.FeeType, ItemPrice.StartTime, ItemPrice.Deleted,
CASE WHEN ItemPrice.ID<0 THEN ' Standard 25% Off' ELSE CASE WHEN ISNULL(ItemPrice.LinkItemID, 0)>0 THEN (SELECT Description FROM dbo.ItemPrice xIP WHERE xIP.ID=ItemPrice.LinkItemID) +
CASE WHEN (ItemPrice.ActiveSections & 128)<>0 THEN '' ELSE CASE WHEN ISNULL(ItemPrice.ModifierDesc1, '')='' THEN '' ELSE ', ' + ISNULL(ItemPrice.ModifierDesc1, '') END +
CASE WHEN ISNULL(ItemPrice.ModifierDesc2, '')='' THEN '' ELSE ', ' + ISNULL(ItemPrice.ModifierDesc2, '') END +
CASE WHEN ISNULL(ItemPrice.ModifierDesc3, '')='' THEN '' ELSE ', ' + ISNULL(ItemPrice.ModifierDesc3, '') END +
CASE WHEN ISNULL(ItemPrice.ModifierDesc4, '')='' THEN '' ELSE ', ' + ISNULL(ItemPrice.ModifierDesc4, '') END END
+ CASE WHEN ItemPrice.FeeType IN (1, 2) THEN '' ELSE ' (' + ItemPrice.Description + ')' END ELSE '' END END +
CASE WHEN (ItemPrice.ID=-5 OR ItemPrice.ID=-6) AND ItemPrice.StartTime>0 THEN ' for ' + CAST(ItemPrice.StartTime AS varchar) + ' minutes' ELSE '' END AS HintDesc FROM [dbo].[ItemPrice]
WHERE ItemPrice.FeeType<2 OR (ItemPrice.FeeType=2 AND dbo.fn_HeldAndNeedsReferral(ItemPrice.Flags)=0)
UNION ALL
SELECT -5, -5 AS cliUID, dbo.fn_LookupDesc(-5, True) AS Description, '<No session modifier>', '' AS ModifierDesc2, '' AS ModifierDesc3, '' AS ModifierDesc4, CAST(0 as tinyint) AS FeeType, 0 AS StartTime, 0 AS Deleted, ' Minimum Session Fee (only applies for individual members of the session)' AS HintDesc
UNION ALL
SELECT -6, -6 AS cliUID, dbo.fn_LookupDesc(-6, True) AS Description, '<No session modifier>', '' AS ModifierDesc2, '' AS ModifierDesc3, '' AS ModifierDesc4, CAST(0 as tinyint) AS FeeType, 0 AS StartTime, 0 AS Deleted, ' Require all members of the session to pay the minimum session fee' AS HintDesc");
        }

        static void m_itemGridHelper_OnShowInactiveClicked(object sender, EventArgs e)
        {
        }
        
        static void frm_OnNewGroup(object sender, string NewGroupName, out long NewID)
        {
            // Assigned first so the out parameter has a value before any database work starts.
            NewID = -1;
            using (UniDataSet ds = UniDataSet.GetInstance())
            {
                ds.Add("dbo.ClMembership");
                ds.Connection.ExecuteCustomQuery("SET NOCOUNT ON");
                DataRow NewRow = ds["ClMembership"].NewRow();
                // The row joins the table before GroupDesc is set; ID is read from it after Save,
                // so Save has to write the database-generated key back into the row as a long.
                ds["ClMembership"].AddNewRow(NewRow);
                NewRow["GroupDesc"] = NewGroupName;
                ds["ClMembership"].Save();
                NewID = (long)NewRow["ID"];
            }
        }

        static void frm_OnSaveGroupMembership(object sender, long GroupID, string GroupName)
        {
            frmPerMembership frm = (frmPerMembership)sender;

            // Commits any cell still being edited so its value is in m_tblParticipants before the
            // changes are collected.
            frm.gridView1.PostEditor();
            
            // Inserts and deletes go into one table and edits into another; GetChanges returns
            // null for none, so when both are null nothing is written or logged.
            DataTable tblActions = frm.m_tblParticipants.GetChanges(DataRowState.Added | DataRowState.Deleted);
            DataTable tblModifications = frm.m_tblParticipants.GetChanges(DataRowState.Modified);
            if (tblActions != null || tblModifications != null)
            {
                // The event log entry wraps the transaction and its EventID ties BeginTransaction
                // to Commit; if StorePerMembership throws, Commit and EndEvent are skipped and the
                // link is still disposed.
                using (EventLink link = cEventLog.StartEvent(
                    "{0} ({1})", cMySession.UserCaption, cMySession.UserID))
                {
                    cDatabase.DB.BeginTransaction(link.EventID);
                    cPerMembership_Global.StorePerMembership(cMySession.UserID, GroupID, GroupName, tblActions, tblModifications);
                    cDatabase.DB.Commit(link.EventID);
                    cEventLog.EndEvent("Person membership saved", link);
                }
            }
        }

    }
}
