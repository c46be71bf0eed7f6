/*
 * Sets up a DevExpress grid look-up so its drop-down grid groups rows by category, colours item
 * cells, strikes out inactive rows and closes on a cell click or on Return. One constructor takes
 * a repository item used inside a master grid. The other takes a standalone GridLookUpEdit and
 * expands all groups each time it opens. Both run SetupRepositoryItem, which wires the view's
 * events and builds the right-click menu and the two check edits. SetupDataSource must then be
 * given a DataTable to bind the rows and set the grouping.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace ClinicOffice {
    public class cItemGridLookupHelper {
        /// <summary>
        /// Set only by the standalone constructor. When it is null, the handlers close the view's
        /// editor instead of a popup.
        /// </summary>
        DevExpress.XtraEditors.GridLookUpEdit m_editor;
        /// <summary>
        /// The grid that hosts the look-up as an in-place editor. It is null for a standalone
        /// editor, which is what IsInGrid tests.
        /// </summary>
        DevExpress.XtraGrid.Views.Grid.GridView m_masterGridView;
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit m_repositoryItem;
        DevExpress.XtraGrid.Views.Grid.GridView m_editorGridView;

        /// <summary>
        /// Right-click menu over the drop-down grid. Close disposes it.
        /// </summary>
        ContextMenuStrip m_cmsPopup;
        bool m_initialized;
        ToolStripItem m_tsiShowHide;
        ToolStripItem m_tsiExpand;
        ToolStripItem m_tsiCollapse;
        CheckEdit cbShowInactive;
        CheckEdit cbCombine;
        System.Drawing.Font m_boldFont;
        System.Drawing.Font m_FontStrikeout;
        bool IsInGrid {
            get {
                return m_masterGridView != null;
            }
        }

        /// <summary>
        /// Raised with a null sender and null args whenever the Show Inactive check changes.
        /// Subscribers must read ShowInactiveChecked for the new state.
        /// </summary>
        public event EventHandler OnShowInactiveClicked;
        /// <summary>Whether the lines are priced at their items' own prices (no discount is given).</summary>
        public bool CalcState { get; set; }

        /// <summary>Lets go of the look-up's menu as its form closes.</summary>
        public void Close() { m_cmsPopup.Dispose(); }
        public bool ShowInactiveChecked {
            get { return cbShowInactive.Checked; }
            set { cbShowInactive.Checked = value; }
        }
        public bool CombinedChecked {
            get { return cbCombine.Checked; }
            set { cbCombine.Checked = value; }
        }

        #region ItemGridLookupHelper
        /// <summary>
        /// Uses the given view as the drop-down. No Popup handler is attached here, so groups are
        /// not expanded when it opens.
        /// </summary>
        public cItemGridLookupHelper(DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit aRepLookupEdit, DevExpress.XtraGrid.Views.Grid.GridView aEditorGridView, DevExpress.XtraGrid.Views.Grid.GridView aMasterGridView) {
            m_editorGridView = aEditorGridView;
            m_masterGridView = aMasterGridView;
            m_repositoryItem = aRepLookupEdit;

            SetupRepositoryItem();
        }

        public cItemGridLookupHelper(DevExpress.XtraEditors.GridLookUpEdit aGridLookupEdit) {
            m_editor = aGridLookupEdit;
            m_repositoryItem = m_editor.Properties;
            // If the editor's view is not a GridView, a new GridView is made, and
            // SetupRepositoryItem installs it as the editor's view.
            m_editorGridView = m_repositoryItem.View as GridView;

            if (m_editorGridView == null) {
                m_editorGridView = new GridView();
            }
            SetupRepositoryItem();

            // Attached after setup, so every opening expands all groups that SetupDataSource
            // created.
            m_editor.Popup += m_editor_Popup;
        }
        #endregion

        #region SetupRepositoryItem
        private void SetupRepositoryItem() {
            DevExpress.Utils.SuperToolTip lSuper;
            DevExpress.Utils.ToolTipTitleItem lTitle;
            DevExpress.Utils.ToolTipItem lNormal;

            // Headers and the group panel are hidden, so the right-click menu is the way to
            // regroup, expand or collapse.
            m_editorGridView.OptionsView.ShowColumnHeaders = false;
            m_editorGridView.OptionsView.ShowGroupPanel = false;
            m_editorGridView.OptionsView.ShowGroupedColumns = false;
            m_editorGridView.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Standard;
            // The cells are read-only, so a click selects a row rather than starting an edit.
            // MouseUp then closes the look-up.
            m_editorGridView.OptionsBehavior.Editable = false;
            m_editorGridView.OptionsMenu.ShowGroupSortSummaryItems = true;
            m_editorGridView.OptionsMenu.ShowGroupSortSummaryItems = true;

            m_editorGridView.CustomDrawGroupRow += m_editorGridView_CustomDrawGroupRow;
            m_editorGridView.RowCellStyle += m_editorGridView_RowCellStyle;
            m_editorGridView.KeyUp += m_editorGridView_KeyUp;
            m_editorGridView.MouseUp += m_editorGridView_MouseUp;

            // Writing the view back matters in the standalone case, where m_editorGridView may be
            // a new GridView.
            m_repositoryItem.View = m_editorGridView;
            m_repositoryItem.ImmediatePopup = true;

            // This caption is only the initial one. m_cmsPopup_Opening rewrites it each time the
            // menu opens.
            m_tsiShowHide = new ToolStripMenuItem("Show All Categories", null, new EventHandler(ShowHideCategories));
            m_tsiExpand = new ToolStripMenuItem("Expand All Categories", null, new EventHandler(ExpandGroups));
            m_tsiCollapse = new ToolStripMenuItem("Collapse All Categories", null, new EventHandler(CollapseGroups));

            m_cmsPopup = new ContextMenuStrip();
            m_cmsPopup.SuspendLayout();

            m_cmsPopup.Items.AddRange(new ToolStripItem[] { m_tsiShowHide, new ToolStripSeparator() ,m_tsiExpand, m_tsiCollapse });

            m_cmsPopup.ResumeLayout(true);

            m_cmsPopup.Opening += m_cmsPopup_Opening;

            // Setup check options
            lSuper = new DevExpress.Utils.SuperToolTip();
            lTitle = new DevExpress.Utils.ToolTipTitleItem();
            lNormal = new DevExpress.Utils.ToolTipItem();

            // The check edits are private. Their state is reached through ShowInactiveChecked and
            // CombinedChecked, and changing it fires the handlers wired below.
            cbShowInactive = new CheckEdit();
            cbShowInactive.Properties.Caption = "Show Inactive";
            cbCombine = new CheckEdit();
            cbCombine.Properties.Caption = "Combine";
            cbShowInactive.CheckedChanged += cbShowInactive_CheckedChanged;
            cbCombine.CheckedChanged += cbCombined_CheckedChanged;

            lSuper.Items.Add(lTitle);
            lSuper.Items.Add(lNormal);
            lTitle.Text = "Show Inactive Options";
            lNormal.Text = "Show the inactive options in this list";
            cbShowInactive.SuperTip = lSuper;
            m_repositoryItem.AppearanceFocused.BackColor = Color.FromArgb(199, 253, 199);
            // End check options
            m_initialized = true;
        }
        #endregion
        #region Events
        /// <summary>
        /// Binds the table and rebuilds the columns from it. With a "category" column, rows are
        /// grouped by it. The sort follows the "order" column: Int32 sorts the groups ascending,
        /// any other type leaves them unsorted, and no "order" column sorts them descending.
        /// </summary>
        public void SetupDataSource(DataTable aDataTable) {
            DataColumn lCategoryColumn, lOrderColumn;
            DataColumn[] lPKey;
            
            // A table without a primary key gets its first column as key. Setting the key throws
            // if that column holds duplicate values, and a table with no columns fails at
            // Columns[0].
            if (aDataTable.PrimaryKey.Length == 0) {
                lPKey = new DataColumn[1];
                // Assume first column is always key
                lPKey[0] = aDataTable.Columns[0];
                aDataTable.PrimaryKey = lPKey;
            }

            // Clearing first means PopulateColumns leaves exactly one column per field of the new
            // table, with none kept from an earlier binding.
            m_editorGridView.Columns.Clear();

            // Binding, column creation and grouping are batched between BeginDataUpdate and
            // EndDataUpdate, so the view refreshes once.
            m_editorGridView.BeginDataUpdate();
            m_repositoryItem.DataSource = aDataTable;
            m_editorGridView.PopulateColumns();

            lCategoryColumn = aDataTable.Columns["category"];
            lOrderColumn = aDataTable.Columns["order"];
            if (lCategoryColumn != null && m_editorGridView.Columns["category"] != null) {
                // In a GroupFormat, {1} is the group value's text and {2} the summary, so the
                // column caption ({0}) is left out of group rows.
                m_editorGridView.GroupFormat = "{1} {2}";
                m_editorGridView.Columns["category"].GroupIndex = 0;
                if (lOrderColumn != null) {
                    m_editorGridView.Columns["category"].SortOrder = lOrderColumn.DataType == Type.GetType("System.Int32") ? ColumnSortOrder.Ascending : ColumnSortOrder.None;
                } else
                    m_editorGridView.Columns["category"].SortOrder = ColumnSortOrder.Descending; 
            } 

            m_editorGridView.EndDataUpdate();
        }


        /// <summary>
        /// Takes the view from the sender's properties, so it acts on whichever view the editor
        /// holds when it opens.
        /// </summary>
        void m_editor_Popup(object sender, EventArgs e) {
            DevExpress.XtraEditors.GridLookUpEdit lLookup;
            DevExpress.XtraGrid.Views.Grid.GridView lView;

            lLookup = (DevExpress.XtraEditors.GridLookUpEdit)sender;
            lView = lLookup.Properties.View as DevExpress.XtraGrid.Views.Grid.GridView;
          
            if (lView != null) {
                lView.ExpandAllGroups();
            }
        }

        void my_ctrl_Disposed(object sender, EventArgs e) {

        }

        /// <summary>
        /// Up and Down are ignored, so moving through the list leaves it open.
        /// </summary>
        void m_editorGridView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) {
                return;
            }

            // Return closes only when there is no master grid. A standalone editor closes its
            // popup; otherwise the view's editor is closed. KeyData includes modifiers, so
            // Shift+Return does not match.
            if (!IsInGrid && (e.KeyData == Keys.Return)) {
                if (m_editor == null) {
                    m_editorGridView.CloseEditor();
                } else {
                    m_editor.ClosePopup();
                }
            }
        }

        /// <summary>
        /// A right click shows the menu at the click point, given relative to the grid control. A
        /// left-button release on a data cell closes the look-up.
        /// </summary>
        void m_editorGridView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            DXMouseEventArgs lDxE;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo lHInfo;

            if (e.Button == MouseButtons.Right) {
                m_cmsPopup.Show(m_editorGridView.GridControl, e.Location);
                return;
            }

            lDxE = e as DXMouseEventArgs;
            if (lDxE == null)
                lHInfo = m_editorGridView.CalcHitInfo(e.Location);
            else
                lHInfo = m_editorGridView.CalcHitInfo(lDxE.Location);

            // Only data cells close it. Clicks on group rows, where groups are expanded or
            // collapsed, leave it open.
            if (lHInfo != null && lHInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell) {
                if (m_editor== null) {
                    m_editorGridView.CloseEditor();
                    if (m_masterGridView != null)
                        m_masterGridView.CloseEditor();
                } else {
                    // BeginInvoke posts ClosePopup to run after this mouse handler returns, rather
                    // than during it.
                    m_editor.BeginInvoke(new MethodInvoker(m_editor.ClosePopup));
                }
            }
        }

        /// <summary>
        /// Shortens group captions to a fixed label. For example, text holding "System Default"
        /// plus a count is shown as just "System Default". The first match wins, so text containing
        /// both "User" and "Practice" shows "User".
        /// </summary>
        void m_editorGridView_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e) {
            GridGroupRowInfo lInfo = e.Info as GridGroupRowInfo;
            if (lInfo == null)
                return;

            if (lInfo.GroupText.Contains("System Default")) {
                lInfo.GroupText = "System Default";
            } else if (lInfo.GroupText.Contains("User")) {
                lInfo.GroupText = "User";
            } else if (lInfo.GroupText.Contains("Practice")) {
                lInfo.GroupText = "Practice";
            }

            int lRowHandle = e.RowHandle;
            // Negative handles are group rows. For these it fills the background and draws the
            // group object itself, then sets Handled to skip default drawing. Data rows keep
            // default drawing.
            if (lRowHandle < 0) {
                e.Appearance.FillRectangle(e.Cache, e.Bounds);
                e.Painter.DrawObject(e.Info);
                e.Handled = true;
            }

        }

        /// <summary>
        /// Category cells get a dark background with white text. "text" and "phone_id" cells are
        /// styled by the row's active_yn value and by whether the cell holds a cColour.
        /// </summary>
        void m_editorGridView_RowCellStyle(object sender, RowCellStyleEventArgs e) {
            GridView lView = sender as GridView;
            cColour colour = null;
            object lActiveValue;
            bool lActive;

            if (e.Column.FieldName == "category") { 
                e.Appearance.BackColor = Color.FromArgb(57, 54, 66);
                e.Appearance.ForeColor = Color.FromArgb(255, 255, 255);
                e.Appearance.BorderColor = Color.FromArgb(255, 255, 255);
                e.Appearance.FontStyleDelta = FontStyle.Regular;
            }

            if (e.Column.FieldName == "text" || e.Column.FieldName == "phone_id") {
                lActiveValue = lView.GetRowCellValue(e.RowHandle, "active_yn");
                // Only a boolean false counts as inactive. A null or non-bool active_yn, or a
                // missing column, leaves the row active.
                lActive = !(lActiveValue is bool) || (bool)lActiveValue;

                // An active row whose cell value is not a cColour keeps its default look.
                if (e.CellValue is cColour && lActive) {

                    colour = e.CellValue as cColour;
                    // An active row with a cColour is drawn bold in that colour unless the row is
                    // expanded, in which case it is plain black on white.
                    if (colour != null && lView.GetRowExpanded(e.RowHandle) == false) {
                        e.Appearance.BackColor = colour.BackColour;
                        e.Appearance.ForeColor = colour.ForeColour;
                        e.Appearance.BorderColor = colour.BorderColour;
                        e.Appearance.FontStyleDelta = FontStyle.Bold;
                        e.Appearance.ForeColor = colour.ForeColour;
                    } else {
                        e.Appearance.BackColor = Color.White;
                        e.Appearance.ForeColor = Color.Black;
                        e.Appearance.BorderColor = Color.Black;
                        e.Appearance.FontStyleDelta = FontStyle.Regular;
                    }
                } else if (!lActive) {
                    e.Appearance.BackColor = Color.White;
                    e.Appearance.ForeColor = Color.Black;
                    e.Appearance.BorderColor = Color.Black;
                    // Inactive rows are black on white and struck out, whatever their cell value.
                    e.Appearance.FontStyleDelta = FontStyle.Strikeout;
                    e.Appearance.ForeColor = Color.Black;
                }
            }
        }

        private void cbShowInactive_CheckedChanged(object sender, EventArgs e) {
            if (OnShowInactiveClicked != null)
                OnShowInactiveClicked(null, null);
        }

        /// <summary>
        /// Groups or ungroups by the "combine" column to follow the Combine check. Nothing happens
        /// if the bound table has no such column.
        /// </summary>
        private void cbCombined_CheckedChanged(object sender, EventArgs e) {
            GridColumn combineGroup = m_editorGridView.Columns["combine"];

            if (combineGroup != null) {
                if (CombinedChecked) {
                    combineGroup.Group();
                } else {
                    combineGroup.UnGroup();
                }
            }
        }

        void ExpandGroups(object sender, EventArgs e) {
            m_editorGridView.ExpandAllGroups();
        }
        void CollapseGroups(object sender, EventArgs e) {
            m_editorGridView.CollapseAllGroups();
        }

        /// <summary>
        /// Toggles grouping by "category". A GroupIndex of zero or more means it is grouped now, so
        /// it is ungrouped; otherwise it is regrouped and every group expanded.
        /// </summary>
        void ShowHideCategories(object sender, EventArgs e) {
            var groupColumn = m_editorGridView.Columns["category"];
            if (groupColumn == null)
                return;

            if (groupColumn.GroupIndex >= 0) {
                groupColumn.UnGroup();
            } else {
                groupColumn.Group();
                m_editorGridView.ExpandAllGroups();
            }
        }

        /// <summary>
        /// Sets the toggle's caption from the grouping state just before the menu shows, so it
        /// names the action a click will take.
        /// </summary>
        void m_cmsPopup_Opening(object sender, CancelEventArgs e) {
            var groupColumn = m_editorGridView.Columns["category"];
            if (groupColumn != null && groupColumn.GroupIndex >= 0) {
                m_tsiShowHide.Text = "Hide All Categories";
            } else {
                m_tsiShowHide.Text = "Show All Categories";
            }
        }
        #endregion

    }

}
