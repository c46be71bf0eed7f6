/*
 * Adds grouping, styling and a right-click menu to a DevExpress item lookup, used either as a
 * repository item in a grid column or as a standalone GridLookUpEdit. Both constructors end in
 * SetupRepositoryItem, which finds the popup window, hooks key and mouse handlers to it, and gives
 * it a menu to show inactive items, show or hide a group, and expand or collapse groups. The
 * standalone form finds the popup window again on each Popup. Showing or hiding a group writes
 * straight to the database, rebuilds the item views and raises OnShowInactiveClicked, as the
 * show-inactive item also does.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using System.Data;
using ZenleVo;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using ClinicOffice;
using PSConstant;

namespace ClinicOffice
{
  public class cItemGridLookupHelper
  {
    /// <summary>
    /// Set only by the GridLookUpEdit constructor; IsInGrid treats a null value as the in-grid
    /// case.
    /// </summary>
    DevExpress.XtraEditors.GridLookUpEdit m_editor;
    /// <summary>
    /// The grid whose editor Escape reopens; the standalone constructor sets it only when the
    /// editor has a ParentView.
    /// </summary>
    DevExpress.XtraGrid.Views.Grid.GridView m_masterGridView;
    DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit m_repositoryItem;
    DevExpress.XtraGrid.Views.Grid.GridView m_editorGridView;
    /// <summary>
    /// Raised with this helper as sender by the show-inactive menu item, and with a new object as
    /// sender after a group is shown or hidden.
    /// </summary>
    public event EventHandler OnShowInactiveClicked;

    Control m_popupWindow;
    ContextMenuStrip m_cmsPopup;
    ToolStripItem m_tsiShowHide;
    ToolStripItem m_tsiExpand;
    ToolStripItem m_tsiCollapse;

    /// <summary>
    /// Set true at the end of SetupRepositoryItem; m_editor_Popup runs the setup again only while
    /// this is false.
    /// </summary>
    bool m_initialized = false;
    List<Control> m_myCtrls;

    Font m_boldFont;
    Font m_FontStrikeout;

    /// <summary>
    /// Reads and writes the Checked state of menu item 0, which SetupRepositoryItem adds first as
    /// the show-inactive item, so that item must stay first.
    /// </summary>
    public bool ShowInactiveChecked
    {
      set
      {
        ((ToolStripMenuItem)m_cmsPopup.Items[0]).Checked = value;
      }
      get
      {
        return ((ToolStripMenuItem)m_cmsPopup.Items[0]).Checked;
      }
    }

    private bool IsInGrid
    {
      get
      {
        return this.m_editor == null;
      }
    }

    /// <summary>
    /// In-grid form: m_editor stays null, so Escape reopens the editor in aMasterGridView.
    /// </summary>
    public cItemGridLookupHelper(RepositoryItemGridLookUpEdit aRepLookupEdit, GridView aEditorGridView, GridView aMasterGridView)
    {
      m_repositoryItem = aRepLookupEdit;
      m_editorGridView = aEditorGridView;
      m_masterGridView = aMasterGridView;

      SetupRepositoryItem();
    }

    /// <summary>
    /// Standalone form: the repository item and its view come from the editor, and the Popup
    /// handler is hooked after setup, so it finds m_initialized already true.
    /// </summary>
    public cItemGridLookupHelper(GridLookUpEdit aGridLookupEdit)
    {
      m_editor = aGridLookupEdit;

      if (m_editor.ParentView != null)
        m_masterGridView = (GridView)m_editor.ParentView;

      m_repositoryItem = m_editor.Properties;
      m_editorGridView = (GridView)m_repositoryItem.View;

      SetupRepositoryItem();

      m_editor.Popup += new EventHandler(m_editor_Popup);
    }

    private void SetupRepositoryItem()
    {
      // A fresh list each time setup runs; MyCtrlExists searches it by name and ctrl_Disposed
      // removes from it.
      m_myCtrls = new List<Control>();

      // Overwrites a shared static, so the helper set up last decides which repository item
      // the rule editor uses.
      cItemDB.repositoryItemGridLookUpEditIncInactiveAndDeleted = m_repositoryItem;

      m_editorGridView.CustomDrawGroupRow += new RowObjectCustomDrawEventHandler(m_editorGridView_CustomDrawGroupRow);
      m_editorGridView.RowCellStyle += new RowCellStyleEventHandler(m_editorGridView_RowCellStyle);


      // The popup window found here receives the key and mouse handlers and the context menu.
      m_popupWindow = LookUpEditOwnerControlHelper.FindExistingWindow(((IPopupOwner)m_repositoryItem), LookUpEditOwnerControlNames.PopupWindowName);

      m_popupWindow.KeyUp += new KeyEventHandler(m_editorGridView_KeyUp);
      m_popupWindow.MouseUp += new MouseEventHandler(m_editorGridView_MouseUp);


      // create the context menu

      m_cmsPopup = new ContextMenuStrip();

      ToolStripItem tsi = new ToolStripMenuItem("&Show inactive items");
      ((ToolStripMenuItem)tsi).CheckOnClick = true;
      m_cmsPopup.Items.Add(tsi);
      tsi.Click += new EventHandler(cbShowInactive_CheckedChanged);

      // Kept in a field so the Opening handler can enable it only when a group row is focused.
      m_tsiShowHide = tsi = new ToolStripMenuItem("Show/&hide group");
      m_cmsPopup.Items.Add(tsi);
      tsi.Click += new EventHandler(ShowHideCategories);

      tsi = new ToolStripSeparator();
      m_cmsPopup.Items.Add(tsi);

      m_tsiExpand = tsi = new ToolStripMenuItem("E&xpand all groups");
      m_cmsPopup.Items.Add(tsi);
      tsi.Click += new EventHandler(ExpandGroups);

      m_tsiCollapse = tsi = new ToolStripMenuItem("Coll&apse all groups");
      m_cmsPopup.Items.Add(tsi);
      tsi.Click += new EventHandler(CollapseGroups);

      m_cmsPopup.Opening += new System.ComponentModel.CancelEventHandler(m_cmsPopup_Opening);
      m_popupWindow.ContextMenuStrip = m_cmsPopup;


      m_boldFont = cGUIFunctions.GetBoldFont();
      m_FontStrikeout = cGUIFunctions.GetStrikeoutFont();

      m_initialized = true;
    }

    public void SetupDataSource(DataTable aDataTable)
    {
      // Wraps the table in an unfiltered, unsorted view of current rows, so rows marked deleted
      // are not offered.
      cGUIFunctions.SetupItemRepLookupEdit(m_repositoryItem, new DataView(aDataTable, "", "", DataViewRowState.CurrentRows), m_editorGridView);
    }

    private void m_editor_Popup(object sender, EventArgs e)
    {
      if (!m_initialized)
        SetupRepositoryItem();

      // Fetched again on every popup. Handlers are removed before being added so a window seen
      // twice keeps only one of each, because delegates with the same target and method compare
      // equal.
      m_popupWindow = LookUpEditOwnerControlHelper.FindExistingWindow(((IPopupOwner)m_repositoryItem), LookUpEditOwnerControlNames.PopupWindowName);

      m_popupWindow.KeyUp -= new KeyEventHandler(m_editorGridView_KeyUp);
      m_popupWindow.MouseUp -= new MouseEventHandler(m_editorGridView_MouseUp);
      m_popupWindow.KeyUp += new KeyEventHandler(m_editorGridView_KeyUp);
      m_popupWindow.MouseUp += new MouseEventHandler(m_editorGridView_MouseUp);

      m_editorGridView.ExpandAllGroups();
    }

    /// <summary>
    /// Drops the disposed control, then unhooks Popup from the first control of the shared
    /// repository item whose handle is zero, and stops there.
    /// </summary>
    private void ctrl_Disposed(object sender, EventArgs e)
    {
      m_myCtrls.Remove((Control)sender);
      RepositoryItemGridLookUpEdit ri = cItemDB.repositoryItemGridLookUpEditIncInactiveAndDeleted;

      foreach (GridLookUpEdit k1 in cGeneralFunctions.GetAllControlsOfType(ri, typeof(GridLookUpEdit)))
      {
        if (k1.Handle.Equals(IntPtr.Zero))
        {
          k1.Popup -= new EventHandler(m_editor_Popup);
          break;
        }
      }
    }

    private bool MyCtrlExists(string CtrlName)
    {
      foreach(Control k1 in m_myCtrls)
        if(k1.Name.Equals(CtrlName))
          return true;

      return false;
    }

    private void m_editorGridView_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
      {
        // Picks the grid to reopen: the master view when in a grid, otherwise the ParentView of a
        // GridLookUpEdit that contains the editor. Any other parent ends the handler.
        GridView aGridView = IsInGrid ? m_masterGridView : m_editor.Parent is GridLookUpEdit ? (GridView)((GridLookUpEdit)m_editor.Parent).ParentView : null;

        if (aGridView == null)
          return;

        if (aGridView.FocusedColumn != null)
          aGridView.ShowEditor();
      }
    }

    void m_editorGridView_MouseUp(object sender, MouseEventArgs e)
    {
      // A middle click toggles the focused group, just as the Show/hide menu item does.
      if (e.Button == MouseButtons.Middle)
        ShowHideCategories(sender, new EventArgs());
    }

    private void m_editorGridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
    {
      DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo gri = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;

      if (gri == null || gri.GroupText == null)
        return;

      // A null group value counts as 0, and values of 0 or less keep their text. The cast assumes
      // the grouping column holds long values.
      long GroupValue = gri.GroupValue != null ? (long)gri.GroupValue : 0;

      if (GroupValue <= 0)
        return;

      DataRow dr = m_editorGridView.GetDataRow(gri.RowHandle);

      if (dr == null)
        return;

      // Deleted wins over inactive: a row with it_dlt true shows as "(deleted) name" even when it
      // is also inactive.
      if ((bool)dr["it_dlt"])
        gri.GroupText = "(deleted) " + gri.GroupText;
      else if (!(bool)dr["it_bIsActive"])
        gri.GroupText = "(inactive) " + gri.GroupText;
    }

    private void m_editorGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
    {
      // Group styling applies only in the standalone editor. The null check on the value guards
      // the bool cast.
      if (!IsInGrid)
      {
        if (e == null)
          return;

        if (m_editorGridView.GetRowCellValue(e.RowHandle, "it_is_group") != null && (bool)m_editorGridView.GetRowCellValue(e.RowHandle, "it_is_group"))
          e.Appearance.Assign(cCommon.ItemGroupStyle);
      }
    }

    private void cbShowInactive_CheckedChanged(object sender, EventArgs e)
    {
      if (OnShowInactiveClicked != null)
        OnShowInactiveClicked(this, new EventArgs());
    }

    private void ExpandGroups(object sender, EventArgs e)
    {
      m_editorGridView.ExpandAllGroups();
    }

    private void CollapseGroups(object sender, EventArgs e)
    {
      m_editorGridView.CollapseAllGroups();
    }

    private void ShowHideCategories(object sender, EventArgs e)
    {
      // Reads it_id from the focused row and flips it_bShowInList for that id in whichever table
      // the view's schema helpers name, matching both id columns to the same value.
      long categoryID = (long)cGUIFunctions.GetItemListRowValue(m_editorGridView, "it_id");
      cDBMan dbMan = new cDBMan();

      try
      {
        dbMan.ExecuteSQL("UPDATE " + cGUIFunctions.GetItemListView_ItemTableSchema(m_editorGridView) + " SET it_bShowInList=NOT it_bShowInList" +
          " WHERE it_id=" + categoryID.ToString()
          + " AND " + cGUIFunctions.GetItemListView_ItemIDFieldSchema(m_editorGridView) + "=" + categoryID.ToString());
      }
      finally
      {
        // The connection is released even when the UPDATE throws; in that case the views below are
        // not rebuilt.
        dbMan.Dispose();
      }

      // Only the table name ITEM rebuilds the item views. Every other name rebuilds the
      // item-service views, each in both its plain form and its inactive-and-deleted form.
      if (cGUIFunctions.GetItemListView_ItemTableSchema(m_editorGridView) == "ITEM")
      {
        cItemDB.RecreateItemiserView(DevNoteFunctions.GetCoDBType());
        cItemDB.RecreateItemiserViewIncInactiveAndDeleted(DevNoteFunctions.GetCoDBType());
      }
      else
      {
        cItemDB.RecreateItemServiceiserView(DevNoteFunctions.GetCoDBType());
        cItemDB.RecreateItemServiceiserViewIncInactiveAndDeleted(DevNoteFunctions.GetCoDBType());
      }

      // tell the outside world to do this
      if (OnShowInactiveClicked != null)
        OnShowInactiveClicked(new object(), new EventArgs());
    }

    void m_cmsPopup_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Show/hide is enabled only on rows whose it_is_group is true, and the null check covers
      // rows with no value there. The menu itself is always allowed to open.
      m_tsiShowHide.Enabled = m_editorGridView.GetFocusedRowCellValue("it_is_group") != null
        && (bool)m_editorGridView.GetFocusedRowCellValue("it_is_group");

      e.Cancel = false;
    }
  }
}
