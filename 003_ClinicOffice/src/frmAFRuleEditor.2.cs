/*
 * Dialog that edits one automatic fee rule. LoadAFRule fills the item grid and staff list, then
 * copies the rule's fields from m_AFRule.LOCATIONS into the controls through cDBMan; SaveAFRule
 * writes them back the same way, and OK closes the dialog. The fee's sign carries its kind: zero
 * or more is a fixed amount and below zero is a percentage. The chosen items and staff are stored
 * as CSV id lists, where an empty list means all. Delete removes the rule with direct SQL, and the
 * scope radio buttons only change how the lists are drawn.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraTreeList.Nodes;
using ClinicOffice;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ClinicOffice.Logic;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DraraTix;
using DevExpress.XtraGrid.Blending;

namespace ClinicOffice
{
  /// <summary>
  /// Editor for an automatic fee rule.
  /// </summary>
  public class frmAFRuleEditor : DevExpress.XtraEditors.XtraForm
	{
    /// <summary>
    /// Set by LoadAFRule; SaveAFRule disposes its LOCATIONS when it finishes.
    /// </summary>
    private cAfrule m_AFRule;
    private System.Windows.Forms.Label label6;
    /// <summary>
    /// Item and group rows with the it_is_group, checked, it_id, it_parent, it_dlt and it_bIsActive
    /// columns read here. The refresh helper may replace the table through ref.
    /// </summary>
    private DataTable m_tblItems;
    /// <summary>
    /// Lets the first refresh expand every group while later refreshes keep the user's expansion.
    /// </summary>
    private bool m_InitializedItems = false;
    private bool m_staffInitialized = false;
    private Font m_boldFont;
    private Font m_FontStrikeout;
    /// <summary>
    /// Written by the show/hide handler with the id of the group it toggles.
    /// </summary>
    private long m_rightClickedCategoryID;
    private DevExpress.XtraEditors.SimpleButton btOK;
    private DraraTix.CaptionBar captionBar1;
    private DevExpress.XtraEditors.TextEdit edRuleName;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label2;
    private DevExpress.XtraEditors.CheckEdit rbFixedAmount;
    private DevExpress.XtraEditors.CheckEdit rbPercentage;
    public DevExpress.XtraEditors.SpinEdit edPercentage;
    public DevExpress.XtraEditors.SpinEdit edFixedAmt;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripStatusLabel lbStatusBar;
    private System.Windows.Forms.ContextMenuStrip cmsItems;
    protected internal System.Windows.Forms.ImageList images16; 
    private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
    private DevExpress.XtraEditors.SimpleButton btCancel;
    private DevExpress.XtraEditors.SimpleButton btDelete;
    private DevExpress.XtraEditors.CheckEdit rbPaymentReceived;
    private DevExpress.XtraEditors.CheckEdit rbInvoiceRaised;
    private System.Windows.Forms.Label label11;
    public DevExpress.XtraEditors.MemoEdit edNotes;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.CheckedListBoxControl clbStaff;
    private DevExpress.XtraGrid.GridControl gridControlItems;
    private DevExpress.XtraGrid.Views.Grid.GridView viewItems;
    private System.Windows.Forms.ToolStripMenuItem tsiShowHide;
    private System.Windows.Forms.ToolStripSeparator tsiDiv1;
    private System.Windows.Forms.ToolStripMenuItem tsiExpand;
    private System.Windows.Forms.ToolStripMenuItem tsiCollapse;
    private System.Windows.Forms.ToolStripSeparator tsiDiv2;
    private System.Windows.Forms.ToolStripMenuItem tsiSelectAll;
    private System.Windows.Forms.ToolStripMenuItem tsiSelectNone;
    private System.Windows.Forms.ToolStripSeparator tsiDiv3;
    private System.Windows.Forms.ToolStripMenuItem tsiSelectGroup;
    private System.Windows.Forms.ToolStripMenuItem tsiUnselectGroup;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private System.Windows.Forms.ContextMenuStrip cmsStaff;
    private System.Windows.Forms.ToolStripMenuItem tsiSelectAll2;
    private System.Windows.Forms.ToolStripMenuItem tsiSelectNone2;
    private System.Windows.Forms.ToolStripSeparator tsiDiv4;
    private System.Windows.Forms.ToolStripMenuItem tsiShowDeletedStaff;
    private System.Windows.Forms.ToolStripSeparator tsiDiv5;
    private System.Windows.Forms.ToolStripMenuItem tsiShowInactiveItems;
    private DevExpress.XtraEditors.CheckEdit cbDisableRule;
    private System.Windows.Forms.LinkLabel lbSelectAll1;
    private System.Windows.Forms.LinkLabel lbSelectNone1;
    private System.Windows.Forms.Label lbDiv1;
    private System.Windows.Forms.LinkLabel lbSelectAll2;
    private System.Windows.Forms.LinkLabel lbSelectNone2;
    private System.Windows.Forms.Label lbDiv2;
    private System.Windows.Forms.Panel panel1;
    private DevExpress.XtraEditors.CheckEdit rbSelectedItems;
    private DevExpress.XtraEditors.CheckEdit rbAllItems;
    private DevExpress.XtraEditors.CheckEdit rbSelectedStaff;
    private DevExpress.XtraEditors.CheckEdit rbAllStaff;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Without LoadAFRule, m_AFRule and the item table stay unset; the other constructor fills
    /// them.
    /// </summary>
    public frmAFRuleEditor()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      cGUIFunctions.SetupForm(this, false);
      gridControlItems.Focus();
    }

    public frmAFRuleEditor(cAfrule aAFRule)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      cGUIFunctions.SetupForm(this, false);
      LoadAFRule(aAFRule);
      gridControlItems.Focus();
    }

    private void frmAFRuleEditor_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Pairs with RestoreForm in the Shown handler.
      cGUIFunctions.SaveForm(this);
    }

    private void RefreshItemsAndServices()
    {
      cGUIFunctions.RefreshItemAndServicesList(ref m_tblItems, viewItems);

      if (!m_InitializedItems)
      {
        m_InitializedItems = true;
        viewItems.ExpandAllGroups();
      }

      // Group rows have negative handles, so a focused group moves focus to row 0. So do no focus
      // and a handle past the last data row.
      if (viewItems.FocusedRowHandle < 0 || viewItems.FocusedRowHandle >= viewItems.DataRowCount)
        viewItems.FocusedRowHandle = 0;
    }

    private void RefreshStaff()
    {
      clbStaff.Items.Clear();
      // Every staff row, teams included, starts unchecked; SelectedStaff later ignores teams.
      foreach(DataRow dr in cStaffDB.RefreshStaffList().Tables["staff"].Rows)
        clbStaff.Items.Add(new cStaffObj((long)dr["st_id"], dr["st_name"].ToString(), (bool)dr["st_isteam"], (bool)dr["st_dlt"]), false);
    }
    
    private void LoadAFRule(cAfrule aAFRule)
    {
      m_AFRule = aAFRule;

      // The lists must be filled before the SelectedItems and SelectedStaff setters run, because
      // those setters walk the lists.
      RefreshItemsAndServices();
      RefreshStaff();

      cDBMan dbManAR = new cDBMan();

      try
      {
        // are selected items...
        SelectedItems = cGUIFunctions.MakeCSVArrayLongList(dbManAR.GetString(m_AFRule.LOCATIONS, "AR_Formula1"));
        SelectedStaff = cGUIFunctions.MakeCSVArrayLongList(dbManAR.GetString(m_AFRule.LOCATIONS, "AR_Formula2"));

        // An empty stored list selects the All radio; for example, an AR_Formula1 with no ids
        // checks rbAllItems.
        rbSelectedItems.Checked = SelectedItems.Count > 0;
        rbSelectedStaff.Checked = SelectedStaff.Count > 0;
        rbAllItems.Checked = !rbSelectedItems.Checked;
        rbAllStaff.Checked = !rbSelectedStaff.Checked;

        edRuleName.EditValue = dbManAR.GetString(m_AFRule.LOCATIONS, "AR_Name");
        cbDisableRule.Checked = dbManAR.GetBool(m_AFRule.LOCATIONS, "AR_Disabled");
        
        decimal temp = dbManAR.GetDecimal(m_AFRule.LOCATIONS, "AR_Amount");
        // The sign picks the fee kind: -12.5 loads as a 12.5 percentage, 20 as a fixed 20, and 0
        // as a fixed amount.
        rbFixedAmount.Checked = temp >= 0;
        rbPercentage.Checked = temp < 0;

        if (rbFixedAmount.Checked)
          edFixedAmt.Value = temp;
        else
          edPercentage.Value = Math.Abs(temp);

        edNotes.EditValue = dbManAR.GetString(m_AFRule.LOCATIONS, "AR_Notes");

        // Any value except "p", including an empty one, means invoice raised.
        rbInvoiceRaised.Checked = dbManAR.GetString(m_AFRule.LOCATIONS, "AR_WhenToPayFormula") != "p";
        rbPaymentReceived.Checked = !rbInvoiceRaised.Checked;
      }
      finally
      {
        dbManAR.Dispose();
      }

      UpdateControls();
    }

    private bool SaveAFRule()
    {
      DateTime dtNow = DateTime.Now;

      cDBMan dbManAR = new cDBMan();
      m_staffInitialized = false;

      try
      {
        // Ids go back as CSV lists; an empty list is what LoadAFRule reads as all.
        dbManAR.FillCommand(m_AFRule.LOCATIONS, "AR_Formula1", cGUIFunctions.MakeCSVArrayList(this.SelectedItems));
        dbManAR.FillCommand(m_AFRule.LOCATIONS, "AR_Formula2", cGUIFunctions.MakeCSVArrayList(this.SelectedStaff));

        dbManAR.FillCommand(m_AFRule.LOCATIONS, "AR_Name", edRuleName.EditValue.ToString());
        dbManAR.FillCommand(m_AFRule.LOCATIONS, "AR_Disabled", cbDisableRule.Checked);

        // Percentages are stored negated, so 12.5% is saved as -12.5. A 0% fee is saved as 0 and
        // so reloads as a fixed amount of 0.
        dbManAR.FillCommand(m_AFRule.LOCATIONS, "AR_Amount", rbPercentage.Checked ? (decimal)edPercentage.EditValue * -1 : (decimal)edFixedAmt.EditValue);
        dbManAR.FillCommand(m_AFRule.LOCATIONS, "AR_Notes", edNotes.EditValue != null ? edNotes.EditValue.ToString() : "");

        dbManAR.FillCommand(m_AFRule.LOCATIONS, "AR_WhenToPayFormula", rbInvoiceRaised.Checked ? "i" : "p");


        dbManAR.UpdateTable(m_AFRule.LOCATIONS);

        // Outside the running UI with no dsMain, the method returns after UpdateTable and skips
        // TidyUp and AcceptChanges. The finally block still disposes.
        if (PSExc.Common.States.State != PSExc.States.UIRunning && PSData.cCommonDB.dsMain == null)
          return true;

        dbManAR.TidyUp(m_AFRule.LOCATIONS);
        m_AFRule.LOCATIONS.AcceptChanges();
      }
      finally
      {
        if (m_AFRule.LOCATIONS != null) m_AFRule.LOCATIONS.Dispose();
        dbManAR.Dispose();
      }

      return true;
    }

    /// <summary>
    /// The getter returns the ids of non-group rows that are checked. The setter checks each
    /// non-group row whose id is in the list and clears the rest, so {3, 9} leaves only rows 3 and
    /// 9 ticked. Group rows are not touched.
    /// </summary>
    List<long> SelectedItems
    {
      get
      {
        List<long> list = new List<long>();

        foreach (DataRow dr in m_tblItems.Rows)
          if (!(bool)dr["it_is_group"] && (bool)dr["checked"])
            list.Add((long)dr["it_id"]);

        return list;
      }
      set
      {
        foreach (DataRow dr in m_tblItems.Rows)
          if (!(bool)dr["it_is_group"])
            dr["checked"] = value.Contains((long)dr["it_id"]);
      }
    }
    
    /// <summary>
    /// The getter never returns teams, and the setter leaves a team's tick as it is.
    /// </summary>
    List<long> SelectedStaff
    {
      get
      {
        List<long> list = new List<long>();

        foreach (cStaffObj so in clbStaff.CheckedItems)
          if (!so.isteam)
            list.Add(so.id);

        return list;
      }
      set
      {
        for (int ix = 0; ix < clbStaff.Items.Count; ix++)
        {
          cStaffObj so = (cStaffObj) clbStaff.Items[ix].Value;
          
          if (!so.isteam)
            clbStaff.SetItemChecked(ix, value.Contains(so.id));
        }
      }
    }

    private void frmRecallEditor_Shown(object sender, EventArgs e)
    {
      cGUIFunctions.RestoreForm(this);
    }

    private void btOK_Click(object sender, System.EventArgs e)
    {
      if (!SaveAFRule())
      {
        ZenleVo.cMessageDisplay.Show("There was an error whilst saving, please try again or quit the application.");
        return;
      }

      DialogResult = DialogResult.OK;
      Close();
    }

    private void btDelete_Click(object sender, EventArgs e)
    {
      // Cancel's result is Ignore while the question shows and goes back to Cancel only when the
      // delete goes ahead; if the user declines, it stays Ignore.
      btCancel.DialogResult = DialogResult.Ignore;

      if (MessageBox.Show("Are you sure you want to delete this automatic fee rule?", "Delete Automatic Fee Rule", 
          MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
      {
        cDBMan dbMan = new cDBMan();
        dbMan.ExecuteSQL("DELETE FROM AUTOFEERULE WHERE AR_ID=" + m_AFRule.AR_ID.ToString());
        dbMan.Dispose();

        btCancel.DialogResult = DialogResult.Cancel;

        Close();
      }
    }

    #region Item Grid handling
    private void viewItems_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
    {
      DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo gri = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;

      if (gri == null || gri.GroupText == null)
        return;

      // Null or negative group values keep their text. Only deleted rows are labelled; inactive
      // ones are greyed in RowCellStyle instead.
      if (gri.GroupValue == null || (long)gri.GroupValue < 0)
        return;

      DataRow dr = viewItems.GetDataRow(gri.RowHandle);

      if (dr != null && (bool)dr["it_dlt"])
        gri.GroupText = "(deleted) " + gri.GroupText;
    }

    private void viewItems_RowCellStyle(object sender, RowCellStyleEventArgs e)
    {
      if (e.Column.FieldName == "checked")
      {
        // With All items chosen, the check cells of group rows are greyed, and made bold when a
        // bold font exists.
        if (!rbSelectedItems.Checked)
        {
          bool grp = (bool)viewItems.GetRowCellValue(e.RowHandle, "it_is_group");

          if (grp)
          {
            e.Appearance.ForeColor = Color.Gray;

            if (m_boldFont != null)
              e.Appearance.Font = m_boldFont;
          }
        }
      }
      else if (e.Column.FieldName == "it_name")
      {
        // Inactive names are greyed and group names made bold whichever radio is chosen.
        if (!(bool)viewItems.GetRowCellValue(e.RowHandle, "it_bIsActive"))
          e.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;

        if ((bool)viewItems.GetRowCellValue(e.RowHandle, "it_is_group"))
          e.Appearance.FontStyleDelta = FontStyle.Bold;
      }
    }

    private void viewItems_RowClick(object sender, RowClickEventArgs e)
    {
      // A single click focuses the clicked row and closes any open editor. When several rows are
      // selected, focus goes to the grid control.
      if (e.Clicks == 1)
      {
        viewItems.FocusedRowHandle = e.RowHandle;
        viewItems.CloseEditor();

        int[] selrows = viewItems.GetSelectedRows();

        if (selrows.Length > 1)
          ActiveControl = gridControlItems;
        else
          viewItems.FocusedColumn = viewItems.FocusedColumn;
      }
    }
    #endregion

    #region cmsItems

    private void cmsItems_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      DataRow dr = viewItems.GetDataRow(viewItems.FocusedRowHandle);
      
      // The tick is read before the repository items are cleared and comes from whether the shared
      // repository item is in the grid. The shared item is then set up again with a view of
      // non-group rows.
      tsiShowInactiveItems.Checked = gridControlItems.RepositoryItems.Contains(cItemDB.repositoryItemGridLookUpEditIncInactiveAndDeleted);
      // Show/hide is enabled only when the focused row is a group.
      tsiShowHide.Enabled = dr != null && (bool)dr["it_is_group"];

      gridControlItems.RepositoryItems.Clear();
      cGUIFunctions.SetupItemRepLookupEdit(cItemDB.repositoryItemGridLookUpEditIncInactiveAndDeleted, new DataView(m_tblItems,
        "it_is_group=false", "", DataViewRowState.CurrentRows), viewItems);
    }

    private void tsiShowHide_Click(object sender, System.EventArgs e)
    {
      m_rightClickedCategoryID = (long)cGUIFunctions.GetItemListRowValue(viewItems, "it_id");
      cDBMan dbMan = new cDBMan();

      try
      {
        // Flips it_bShowInList for the focused row's id, as the lookup helper's show/hide does,
        // then reloads the list.
        dbMan.ExecuteSQL("UPDATE " + cGUIFunctions.GetItemListView_ItemTableSchema(viewItems) +" SET it_bShowInList=NOT it_bShowInList" 
          + " WHERE it_id=" + m_rightClickedCategoryID.ToString()
          + " AND " + cGUIFunctions.GetItemListView_ItemIDFieldSchema(viewItems) + "=" + m_rightClickedCategoryID.ToString());
      }
      finally
      {
        dbMan.Dispose();
      }

      RefreshItemsAndServices();
    }

    private void tsiExpand_Click(object sender, System.EventArgs e)
    {
      viewItems.ExpandAllGroups();
    }

    private void tsiCollapse_Click(object sender, System.EventArgs e)
    {
      viewItems.CollapseAllGroups();
    }

    private void tsiSelectAll_Click(object sender, System.EventArgs e)
    {
      // Checks every non-group row and clears every group row.
      foreach (DataRow dr in m_tblItems.Rows)
        dr["checked"] = !(bool)dr["it_is_group"];

      viewItems.RefreshData();
    }

    private void tsiSelectNone_Click(object sender, System.EventArgs e)
    {
      foreach (DataRow dr in m_tblItems.Rows)
        dr["checked"] = false;

      viewItems.RefreshData();
    }

    private void tsiSelectGroup_Click(object sender, System.EventArgs e)
    {
      long id = (long)cGUIFunctions.GetItemListRowValue(viewItems, "it_id");

      // Only the group row and its direct children, whose it_parent is that id, change. The group
      // row itself always ends unchecked.
      foreach (DataRow dr in m_tblItems.Rows)
        if ((long)dr["it_id"] == id || (long)dr["it_parent"] == id)
          dr["checked"] = !(bool)dr["it_is_group"];

      viewItems.RefreshData();
    }

    private void tsiUnselectGroup_Click(object sender, System.EventArgs e)
    {
      long id = (long)cGUIFunctions.GetItemListRowValue(viewItems, "it_id");

      foreach (DataRow dr in m_tblItems.Rows)
        if ((long)dr["it_id"] == id || (long)dr["it_parent"] == id)
          dr["checked"] = false;

      viewItems.RefreshData();
    }
    #endregion

    private void frmAFRuleEditor_Resize(object sender, System.EventArgs e)
    {
      gridControlItems.Invalidate();
    }

    private void rb_CheckedChanged(object sender, EventArgs e)
    {
      // Redraws both lists because their greyed look depends on the radio states; the fee radios
      // are wired here too.
      gridControlItems.Invalidate();
      clbStaff.Invalidate();
      
      UpdateControls();
    }

    private void tsiSelectAll2_Click(object sender, EventArgs e)
    {
      for (int ix = 0; ix < clbStaff.Items.Count; ix++)
        clbStaff.SetItemChecked(ix, true);
    }

    private void tsiSelectNone2_Click(object sender, EventArgs e)
    {
      for (int ix = 0; ix < clbStaff.Items.Count; ix++)
        clbStaff.SetItemChecked(ix, false);
    }

    private void tsiShowDeletedStaff_Click(object sender, EventArgs e)
    {
      // CheckOnClick has already flipped the tick when Click fires, so the helper receives the
      // negation of the new state.
      cGUIFunctions.RefreshStaffList(clbStaff, !tsiShowDeletedStaff.Checked);
    }

    private void tsiShowInactiveItems_Click(object sender, EventArgs e)
    {
      // Reloads the item table without the focus reset that RefreshItemsAndServices does.
      cGUIFunctions.RefreshItemAndServicesList(ref m_tblItems, viewItems);

    }

    private void clbStaff_DrawItem(object sender, ListBoxDrawItemEventArgs e)
    {
      // With All staff chosen, each entry is drawn as grey text over its background in place of
      // the default drawing.
      if (!rbSelectedStaff.Checked )
      {
        e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache), e.Bounds);
        e.Cache.DrawString(((cStaffObj)e.Item).ToString(), e.Appearance.Font, new SolidBrush(Color.Gray),e.Bounds);
      }
      else
        e.DrawDefault();
    }

    private void UpdateControls()
    {
      // RefreshData makes the grid rerun RowCellStyle, so the greyed cells follow the radios.
      viewItems.RefreshData();
      clbStaff.Invalidate();
    }

    private void cbDisableRule_CheckedChanged(object sender, EventArgs e)
    {
      UpdateControls();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.captionBar1 = new DraraTix.CaptionBar();
      this.label2 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.label10 = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
      this.edRuleName = new DevExpress.XtraEditors.TextEdit();
      this.cbDisableRule = new DevExpress.XtraEditors.CheckEdit();
      this.rbFixedAmount = new DevExpress.XtraEditors.CheckEdit();
      this.rbPercentage = new DevExpress.XtraEditors.CheckEdit();
      this.edFixedAmt = new DevExpress.XtraEditors.SpinEdit();
      this.edPercentage = new DevExpress.XtraEditors.SpinEdit();
      this.rbInvoiceRaised = new DevExpress.XtraEditors.CheckEdit();
      this.rbPaymentReceived = new DevExpress.XtraEditors.CheckEdit();
      this.panel1 = new System.Windows.Forms.Panel();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.rbAllItems = new DevExpress.XtraEditors.CheckEdit();
      this.rbSelectedItems = new DevExpress.XtraEditors.CheckEdit();
      this.gridControlItems = new DevExpress.XtraGrid.GridControl();
      this.viewItems = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.lbSelectAll1 = new System.Windows.Forms.LinkLabel();
      this.lbDiv1 = new System.Windows.Forms.Label();
      this.lbSelectNone1 = new System.Windows.Forms.LinkLabel();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.rbAllStaff = new DevExpress.XtraEditors.CheckEdit();
      this.rbSelectedStaff = new DevExpress.XtraEditors.CheckEdit();
      this.clbStaff = new DevExpress.XtraEditors.CheckedListBoxControl();
      this.lbSelectAll2 = new System.Windows.Forms.LinkLabel();
      this.lbDiv2 = new System.Windows.Forms.Label();
      this.lbSelectNone2 = new System.Windows.Forms.LinkLabel();
      this.edNotes = new DevExpress.XtraEditors.MemoEdit();
      this.btDelete = new DevExpress.XtraEditors.SimpleButton();
      this.btOK = new DevExpress.XtraEditors.SimpleButton();
      this.btCancel = new DevExpress.XtraEditors.SimpleButton();
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.lbStatusBar = new System.Windows.Forms.ToolStripStatusLabel();
      this.cmsItems = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.tsiShowHide = new System.Windows.Forms.ToolStripMenuItem();
      this.tsiDiv1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsiExpand = new System.Windows.Forms.ToolStripMenuItem();
      this.tsiCollapse = new System.Windows.Forms.ToolStripMenuItem();
      this.tsiDiv2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
      this.tsiSelectNone = new System.Windows.Forms.ToolStripMenuItem();
      this.tsiDiv3 = new System.Windows.Forms.ToolStripSeparator();
      this.tsiSelectGroup = new System.Windows.Forms.ToolStripMenuItem();
      this.tsiUnselectGroup = new System.Windows.Forms.ToolStripMenuItem();
      this.tsiDiv5 = new System.Windows.Forms.ToolStripSeparator();
      this.tsiShowInactiveItems = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsStaff = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.tsiSelectAll2 = new System.Windows.Forms.ToolStripMenuItem();
      this.tsiSelectNone2 = new System.Windows.Forms.ToolStripMenuItem();
      this.tsiDiv4 = new System.Windows.Forms.ToolStripSeparator();
      this.tsiShowDeletedStaff = new System.Windows.Forms.ToolStripMenuItem();
      this.images16 = new System.Windows.Forms.ImageList(this.components);
      this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.gridControlItems)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.viewItems)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.clbStaff)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
      this.statusStrip1.SuspendLayout();
      this.cmsItems.SuspendLayout();
      this.cmsStaff.SuspendLayout();
      this.SuspendLayout();
      // 
      // captionBar1
      // 
      this.captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
      this.captionBar1.Location = new System.Drawing.Point(0, 0);
      this.captionBar1.Name = "captionBar1";
      this.captionBar1.Size = new System.Drawing.Size(700, 30);
      this.captionBar1.TabIndex = 0;
      this.captionBar1.Text = "Automatic Fee Rule";
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(12, 42);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(60, 13);
      this.label7.TabIndex = 1;
      this.label7.Text = "Rule name:";
      // 
      // edRuleName
      // 
      this.edRuleName.Location = new System.Drawing.Point(100, 39);
      this.edRuleName.Name = "edRuleName";
      this.edRuleName.Size = new System.Drawing.Size(300, 20);
      this.edRuleName.TabIndex = 2;
      // 
      // cbDisableRule
      // 
      this.cbDisableRule.Location = new System.Drawing.Point(420, 39);
      this.cbDisableRule.Name = "cbDisableRule";
      this.cbDisableRule.Properties.Caption = "Disable this rule";
      this.cbDisableRule.Size = new System.Drawing.Size(150, 19);
      this.cbDisableRule.TabIndex = 3;
      this.cbDisableRule.CheckedChanged += new System.EventHandler(this.cbDisableRule_CheckedChanged);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(12, 70);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(28, 13);
      this.label2.TabIndex = 4;
      this.label2.Text = "Fee:";
      // 
      // rbFixedAmount
      // 
      this.rbFixedAmount.EditValue = true;
      this.rbFixedAmount.Location = new System.Drawing.Point(100, 68);
      this.rbFixedAmount.Name = "rbFixedAmount";
      this.rbFixedAmount.Properties.Caption = "Fixed amount";
      this.rbFixedAmount.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbFixedAmount.Properties.RadioGroupIndex = 1;
      this.rbFixedAmount.Size = new System.Drawing.Size(110, 19);
      this.rbFixedAmount.TabIndex = 5;
      this.rbFixedAmount.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
      // 
      // edFixedAmt
      // 
      this.edFixedAmt.EditValue = 0M;
      this.edFixedAmt.Location = new System.Drawing.Point(220, 68);
      this.edFixedAmt.Name = "edFixedAmt";
      this.edFixedAmt.Properties.IsFloatValue = true;
      this.edFixedAmt.Properties.MaxValue = 100000M;
      this.edFixedAmt.Size = new System.Drawing.Size(90, 20);
      this.edFixedAmt.TabIndex = 6;
      // 
      // rbPercentage
      // 
      this.rbPercentage.Location = new System.Drawing.Point(100, 92);
      this.rbPercentage.Name = "rbPercentage";
      this.rbPercentage.Properties.Caption = "Percentage";
      this.rbPercentage.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbPercentage.Properties.RadioGroupIndex = 1;
      this.rbPercentage.Size = new System.Drawing.Size(110, 19);
      this.rbPercentage.TabIndex = 7;
      this.rbPercentage.TabStop = false;
      this.rbPercentage.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
      // 
      // edPercentage
      // 
      this.edPercentage.EditValue = 0M;
      this.edPercentage.Location = new System.Drawing.Point(220, 92);
      this.edPercentage.Name = "edPercentage";
      this.edPercentage.Properties.IsFloatValue = true;
      this.edPercentage.Properties.MaxValue = 100M;
      this.edPercentage.Size = new System.Drawing.Size(90, 20);
      this.edPercentage.TabIndex = 8;
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(12, 122);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(56, 13);
      this.label10.TabIndex = 9;
      this.label10.Text = "Pay when:";
      // 
      // rbInvoiceRaised
      // 
      this.rbInvoiceRaised.EditValue = true;
      this.rbInvoiceRaised.Location = new System.Drawing.Point(100, 120);
      this.rbInvoiceRaised.Name = "rbInvoiceRaised";
      this.rbInvoiceRaised.Properties.Caption = "Invoice raised";
      this.rbInvoiceRaised.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbInvoiceRaised.Properties.RadioGroupIndex = 2;
      this.rbInvoiceRaised.Size = new System.Drawing.Size(110, 19);
      this.rbInvoiceRaised.TabIndex = 10;
      // 
      // rbPaymentReceived
      // 
      this.rbPaymentReceived.Location = new System.Drawing.Point(220, 120);
      this.rbPaymentReceived.Name = "rbPaymentReceived";
      this.rbPaymentReceived.Properties.Caption = "Payment received";
      this.rbPaymentReceived.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbPaymentReceived.Properties.RadioGroupIndex = 2;
      this.rbPaymentReceived.Size = new System.Drawing.Size(130, 19);
      this.rbPaymentReceived.TabIndex = 11;
      this.rbPaymentReceived.TabStop = false;
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.Black;
      this.panel1.Location = new System.Drawing.Point(12, 148);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(676, 1);
      this.panel1.TabIndex = 12;
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point(12, 158);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(100, 13);
      this.labelControl1.TabIndex = 13;
      this.labelControl1.Text = "Items and services:";
      // 
      // rbAllItems
      // 
      this.rbAllItems.EditValue = true;
      this.rbAllItems.Location = new System.Drawing.Point(12, 176);
      this.rbAllItems.Name = "rbAllItems";
      this.rbAllItems.Properties.Caption = "All items";
      this.rbAllItems.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbAllItems.Properties.RadioGroupIndex = 3;
      this.rbAllItems.Size = new System.Drawing.Size(95, 19);
      this.rbAllItems.TabIndex = 14;
      this.rbAllItems.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
      // 
      // rbSelectedItems
      // 
      this.rbSelectedItems.Location = new System.Drawing.Point(110, 176);
      this.rbSelectedItems.Name = "rbSelectedItems";
      this.rbSelectedItems.Properties.Caption = "Selected items";
      this.rbSelectedItems.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbSelectedItems.Properties.RadioGroupIndex = 3;
      this.rbSelectedItems.Size = new System.Drawing.Size(120, 19);
      this.rbSelectedItems.TabIndex = 15;
      this.rbSelectedItems.TabStop = false;
      this.rbSelectedItems.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
      // 
      // gridControlItems
      // 
      this.gridControlItems.ContextMenuStrip = this.cmsItems;
      this.gridControlItems.Location = new System.Drawing.Point(12, 200);
      this.gridControlItems.MainView = this.viewItems;
      this.gridControlItems.Name = "gridControlItems";
      this.gridControlItems.Size = new System.Drawing.Size(400, 250);
      this.gridControlItems.TabIndex = 16;
      this.gridControlItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewItems});
      // 
      // viewItems
      // 
      this.viewItems.GridControl = this.gridControlItems;
      this.viewItems.Name = "viewItems";
      this.viewItems.OptionsView.ShowGroupPanel = false;
      this.viewItems.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.viewItems_CustomDrawGroupRow);
      this.viewItems.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.viewItems_RowCellStyle);
      this.viewItems.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.viewItems_RowClick);
      // 
      // lbSelectAll1
      // 
      this.lbSelectAll1.AutoSize = true;
      this.lbSelectAll1.Location = new System.Drawing.Point(12, 456);
      this.lbSelectAll1.Name = "lbSelectAll1";
      this.lbSelectAll1.Size = new System.Drawing.Size(50, 13);
      this.lbSelectAll1.TabIndex = 17;
      this.lbSelectAll1.TabStop = true;
      this.lbSelectAll1.Text = "Select all";
      this.lbSelectAll1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.tsiSelectAll_Click);
      // 
      // lbDiv1
      // 
      this.lbDiv1.AutoSize = true;
      this.lbDiv1.Location = new System.Drawing.Point(66, 456);
      this.lbDiv1.Name = "lbDiv1";
      this.lbDiv1.Size = new System.Drawing.Size(9, 13);
      this.lbDiv1.TabIndex = 18;
      this.lbDiv1.Text = "|";
      // 
      // lbSelectNone1
      // 
      this.lbSelectNone1.AutoSize = true;
      this.lbSelectNone1.Location = new System.Drawing.Point(78, 456);
      this.lbSelectNone1.Name = "lbSelectNone1";
      this.lbSelectNone1.Size = new System.Drawing.Size(63, 13);
      this.lbSelectNone1.TabIndex = 19;
      this.lbSelectNone1.TabStop = true;
      this.lbSelectNone1.Text = "Select none";
      this.lbSelectNone1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.tsiSelectNone_Click);
      // 
      // labelControl3
      // 
      this.labelControl3.Location = new System.Drawing.Point(425, 158);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(30, 13);
      this.labelControl3.TabIndex = 20;
      this.labelControl3.Text = "Staff:";
      // 
      // rbAllStaff
      // 
      this.rbAllStaff.EditValue = true;
      this.rbAllStaff.Location = new System.Drawing.Point(425, 176);
      this.rbAllStaff.Name = "rbAllStaff";
      this.rbAllStaff.Properties.Caption = "All staff";
      this.rbAllStaff.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbAllStaff.Properties.RadioGroupIndex = 4;
      this.rbAllStaff.Size = new System.Drawing.Size(90, 19);
      this.rbAllStaff.TabIndex = 21;
      this.rbAllStaff.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
      // 
      // rbSelectedStaff
      // 
      this.rbSelectedStaff.Location = new System.Drawing.Point(520, 176);
      this.rbSelectedStaff.Name = "rbSelectedStaff";
      this.rbSelectedStaff.Properties.Caption = "Selected staff";
      this.rbSelectedStaff.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbSelectedStaff.Properties.RadioGroupIndex = 4;
      this.rbSelectedStaff.Size = new System.Drawing.Size(120, 19);
      this.rbSelectedStaff.TabIndex = 22;
      this.rbSelectedStaff.TabStop = false;
      this.rbSelectedStaff.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
      // 
      // clbStaff
      // 
      this.clbStaff.CheckOnClick = true;
      this.clbStaff.ContextMenuStrip = this.cmsStaff;
      this.clbStaff.Location = new System.Drawing.Point(425, 200);
      this.clbStaff.Name = "clbStaff";
      this.clbStaff.Size = new System.Drawing.Size(263, 250);
      this.clbStaff.TabIndex = 23;
      this.clbStaff.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.clbStaff_DrawItem);
      // 
      // lbSelectAll2
      // 
      this.lbSelectAll2.AutoSize = true;
      this.lbSelectAll2.Location = new System.Drawing.Point(425, 456);
      this.lbSelectAll2.Name = "lbSelectAll2";
      this.lbSelectAll2.Size = new System.Drawing.Size(50, 13);
      this.lbSelectAll2.TabIndex = 24;
      this.lbSelectAll2.TabStop = true;
      this.lbSelectAll2.Text = "Select all";
      this.lbSelectAll2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.tsiSelectAll2_Click);
      // 
      // lbDiv2
      // 
      this.lbDiv2.AutoSize = true;
      this.lbDiv2.Location = new System.Drawing.Point(479, 456);
      this.lbDiv2.Name = "lbDiv2";
      this.lbDiv2.Size = new System.Drawing.Size(9, 13);
      this.lbDiv2.TabIndex = 25;
      this.lbDiv2.Text = "|";
      // 
      // lbSelectNone2
      // 
      this.lbSelectNone2.AutoSize = true;
      this.lbSelectNone2.Location = new System.Drawing.Point(491, 456);
      this.lbSelectNone2.Name = "lbSelectNone2";
      this.lbSelectNone2.Size = new System.Drawing.Size(63, 13);
      this.lbSelectNone2.TabIndex = 26;
      this.lbSelectNone2.TabStop = true;
      this.lbSelectNone2.Text = "Select none";
      this.lbSelectNone2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.tsiSelectNone2_Click);
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Location = new System.Drawing.Point(12, 480);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(38, 13);
      this.label11.TabIndex = 27;
      this.label11.Text = "Notes:";
      // 
      // edNotes
      // 
      this.edNotes.Location = new System.Drawing.Point(100, 478);
      this.edNotes.Name = "edNotes";
      this.edNotes.Size = new System.Drawing.Size(588, 60);
      this.edNotes.TabIndex = 28;
      // 
      // label6
      // 
      this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label6.Location = new System.Drawing.Point(12, 548);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(676, 2);
      this.label6.TabIndex = 29;
      // 
      // btDelete
      // 
      this.btDelete.Location = new System.Drawing.Point(12, 558);
      this.btDelete.Name = "btDelete";
      this.btDelete.Size = new System.Drawing.Size(75, 23);
      this.btDelete.TabIndex = 30;
      this.btDelete.Text = "&Delete";
      this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
      // 
      // btOK
      // 
      this.btOK.Location = new System.Drawing.Point(532, 558);
      this.btOK.Name = "btOK";
      this.btOK.Size = new System.Drawing.Size(75, 23);
      this.btOK.TabIndex = 31;
      this.btOK.Text = "OK";
      this.btOK.Click += new System.EventHandler(this.btOK_Click);
      // 
      // btCancel
      // 
      this.btCancel.CausesValidation = false;
      this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btCancel.Location = new System.Drawing.Point(613, 558);
      this.btCancel.Name = "btCancel";
      this.btCancel.Size = new System.Drawing.Size(75, 23);
      this.btCancel.TabIndex = 32;
      this.btCancel.Text = "Cancel";
      // 
      // statusStrip1
      // 
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbStatusBar});
      this.statusStrip1.Location = new System.Drawing.Point(0, 590);
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.Size = new System.Drawing.Size(700, 22);
      this.statusStrip1.TabIndex = 33;
      // 
      // lbStatusBar
      // 
      this.lbStatusBar.Name = "lbStatusBar";
      this.lbStatusBar.Size = new System.Drawing.Size(0, 17);
      // 
      // cmsItems
      // 
      this.cmsItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiShowHide,
            this.tsiDiv1,
            this.tsiExpand,
            this.tsiCollapse,
            this.tsiDiv2,
            this.tsiSelectAll,
            this.tsiSelectNone,
            this.tsiDiv3,
            this.tsiSelectGroup,
            this.tsiUnselectGroup,
            this.tsiDiv5,
            this.tsiShowInactiveItems});
      this.cmsItems.Name = "cmsItems";
      this.cmsItems.Opening += new System.ComponentModel.CancelEventHandler(this.cmsItems_Opening);
      // 
      // tsiShowHide
      // 
      this.tsiShowHide.Name = "tsiShowHide";
      this.tsiShowHide.Text = "Show/&hide group";
      this.tsiShowHide.Click += new System.EventHandler(this.tsiShowHide_Click);
      // 
      // tsiDiv1
      // 
      this.tsiDiv1.Name = "tsiDiv1";
      // 
      // tsiExpand
      // 
      this.tsiExpand.Name = "tsiExpand";
      this.tsiExpand.Text = "E&xpand all groups";
      this.tsiExpand.Click += new System.EventHandler(this.tsiExpand_Click);
      // 
      // tsiCollapse
      // 
      this.tsiCollapse.Name = "tsiCollapse";
      this.tsiCollapse.Text = "Coll&apse all groups";
      this.tsiCollapse.Click += new System.EventHandler(this.tsiCollapse_Click);
      // 
      // tsiDiv2
      // 
      this.tsiDiv2.Name = "tsiDiv2";
      // 
      // tsiSelectAll
      // 
      this.tsiSelectAll.Name = "tsiSelectAll";
      this.tsiSelectAll.Text = "Select &all";
      this.tsiSelectAll.Click += new System.EventHandler(this.tsiSelectAll_Click);
      // 
      // tsiSelectNone
      // 
      this.tsiSelectNone.Name = "tsiSelectNone";
      this.tsiSelectNone.Text = "Select &none";
      this.tsiSelectNone.Click += new System.EventHandler(this.tsiSelectNone_Click);
      // 
      // tsiDiv3
      // 
      this.tsiDiv3.Name = "tsiDiv3";
      // 
      // tsiSelectGroup
      // 
      this.tsiSelectGroup.Name = "tsiSelectGroup";
      this.tsiSelectGroup.Text = "Select &group";
      this.tsiSelectGroup.Click += new System.EventHandler(this.tsiSelectGroup_Click);
      // 
      // tsiUnselectGroup
      // 
      this.tsiUnselectGroup.Name = "tsiUnselectGroup";
      this.tsiUnselectGroup.Text = "&Unselect group";
      this.tsiUnselectGroup.Click += new System.EventHandler(this.tsiUnselectGroup_Click);
      // 
      // tsiDiv5
      // 
      this.tsiDiv5.Name = "tsiDiv5";
      // 
      // tsiShowInactiveItems
      // 
      this.tsiShowInactiveItems.Name = "tsiShowInactiveItems";
      this.tsiShowInactiveItems.Text = "Show &inactive items";
      this.tsiShowInactiveItems.Click += new System.EventHandler(this.tsiShowInactiveItems_Click);
      // 
      // cmsStaff
      // 
      this.cmsStaff.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiSelectAll2,
            this.tsiSelectNone2,
            this.tsiDiv4,
            this.tsiShowDeletedStaff});
      this.cmsStaff.Name = "cmsStaff";
      // 
      // tsiSelectAll2
      // 
      this.tsiSelectAll2.Name = "tsiSelectAll2";
      this.tsiSelectAll2.Text = "Select &all";
      this.tsiSelectAll2.Click += new System.EventHandler(this.tsiSelectAll2_Click);
      // 
      // tsiSelectNone2
      // 
      this.tsiSelectNone2.Name = "tsiSelectNone2";
      this.tsiSelectNone2.Text = "Select &none";
      this.tsiSelectNone2.Click += new System.EventHandler(this.tsiSelectNone2_Click);
      // 
      // tsiDiv4
      // 
      this.tsiDiv4.Name = "tsiDiv4";
      // 
      // tsiShowDeletedStaff
      // 
      this.tsiShowDeletedStaff.CheckOnClick = true;
      this.tsiShowDeletedStaff.Name = "tsiShowDeletedStaff";
      this.tsiShowDeletedStaff.Text = "Show &deleted staff";
      this.tsiShowDeletedStaff.Click += new System.EventHandler(this.tsiShowDeletedStaff_Click);
      // 
      // images16
      // 
      this.images16.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.images16.ImageSize = new System.Drawing.Size(16, 16);
      this.images16.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // frmAFRuleEditor
      // 
      this.AcceptButton = this.btOK;
      this.CancelButton = this.btCancel;
      this.ClientSize = new System.Drawing.Size(700, 612);
      this.Controls.Add(this.statusStrip1);
      this.Controls.Add(this.btCancel);
      this.Controls.Add(this.btOK);
      this.Controls.Add(this.btDelete);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.edNotes);
      this.Controls.Add(this.label11);
      this.Controls.Add(this.lbSelectNone2);
      this.Controls.Add(this.lbDiv2);
      this.Controls.Add(this.lbSelectAll2);
      this.Controls.Add(this.clbStaff);
      this.Controls.Add(this.rbSelectedStaff);
      this.Controls.Add(this.rbAllStaff);
      this.Controls.Add(this.labelControl3);
      this.Controls.Add(this.lbSelectNone1);
      this.Controls.Add(this.lbDiv1);
      this.Controls.Add(this.lbSelectAll1);
      this.Controls.Add(this.gridControlItems);
      this.Controls.Add(this.rbSelectedItems);
      this.Controls.Add(this.rbAllItems);
      this.Controls.Add(this.labelControl1);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.rbPaymentReceived);
      this.Controls.Add(this.rbInvoiceRaised);
      this.Controls.Add(this.label10);
      this.Controls.Add(this.edPercentage);
      this.Controls.Add(this.rbPercentage);
      this.Controls.Add(this.edFixedAmt);
      this.Controls.Add(this.rbFixedAmount);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.cbDisableRule);
      this.Controls.Add(this.edRuleName);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.captionBar1);
      this.MinimizeBox = false;
      this.Name = "frmAFRuleEditor";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Automatic Fee Rule";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAFRuleEditor_FormClosed);
      this.Shown += new System.EventHandler(this.frmRecallEditor_Shown);
      this.Resize += new System.EventHandler(this.frmAFRuleEditor_Resize);
      ((System.ComponentModel.ISupportInitialize)(this.gridControlItems)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.viewItems)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.clbStaff)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.cmsItems.ResumeLayout(false);
      this.cmsStaff.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }

  /// <summary>
  /// A staff entry in clbStaff. Its text is what the list shows and what DrawItem writes, so a
  /// deleted team called Reception reads "Reception (team) (deleted)".
  /// </summary>
  class cStaffObj
  {
    internal long id;
    internal string name;
    internal bool isteam;
    internal bool isdisabledstaff;

    internal cStaffObj(long AID, string aName, bool aIsTeam, bool aIsDisabledStaff)
    {
      id = AID;
      name = aName;
      isteam = aIsTeam;
      isdisabledstaff = aIsDisabledStaff;
    }

    public override string ToString()
    {
      return name + (isteam ? " (team)" : "") + (isdisabledstaff ? " (deleted)" : "");
    }
  }
}
