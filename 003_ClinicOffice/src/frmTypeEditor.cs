/*
 * Edits the system's lists of types in tabs, one grid per tab, each bound to a DataTable loaded
 * from the database table of the same name. Edits are saved as they happen: a table's RowChanged
 * and RowDeleted events go to SaveChanges for the page that owns the table. Three flags stop
 * reloads, saves and deletes from starting saves of their own. Each tab's PageInfo is kept in the
 * page's Tag, and SelPageInfo reads it back from the selected tab. Reloading clears and refills
 * the same table, so the grid's binding stays in place.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Drawing.Design;
using DevExpress.XtraTab;
using PSDataRepo;
using PSDataTranslation;
using CO_Plugin.Interface;
using PSCrossDLL;
using PSService;
using PSDataAccess;
using PSDataDTO;
using PSDataModel;
namespace ClinicOffice
{
    /// <summary>
    /// The WinForm editor that manages the system types.
    /// </summary>
    public class frmTypeEditor : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set to true after each successful save and never cleared here, so Modified tells a
        /// caller whether anything was written while the form was open.
        /// </summary>
        private bool m_modified;
        public bool Modified
        {
            get
            {
                return m_modified;
            }
        }
        /// <summary>
        /// One per tab, held in the page's Tag; _tbl.TableName is the database table's name.
        /// </summary>
        internal class PageInfo
        {
            internal string _caption;
            internal DevExpress.XtraTab.XtraTabPage _page;
            internal DraraTix.cGridControl _grd;
            internal DataTable _tbl;
            internal DevExpress.XtraGrid.Views.Layout.LayoutView _view;
        }

        /// <summary>
        /// Null when no tab is selected, so every caller checks for null first.
        /// </summary>
        private PageInfo SelPageInfo
        {
            get
            {
                return tabControl1.SelectedTabPage == null ? null : tabControl1.SelectedTabPage.Tag as PageInfo;
            }
        }
        System.Data.DataTable m_tblItems;
        private System.Data.DataTable m_tblAppTypeGrps;
        private DevExpress.XtraEditors.CheckEdit cbAppTypeShowGroups;

        cItemGridLookupHelper m_itemGridHelper;
        System.Drawing.Font m_FontStrikeout;
        /// <summary>
        /// True while SaveChanges runs, so row events raised during the commit or a reload do not
        /// start another save.
        /// </summary>
        bool m_inSaveChanges = false;
        /// <summary>
        /// True while RefreshPageInfo empties and refills a table, so those bulk row events are not
        /// written back.
        /// </summary>
        bool m_ignoreTableEvents = false;
        /// <summary>
        /// Read only by tbl_RowDeleted; HandleDeleteRecord saves itself after changing the row.
        /// </summary>
        bool m_isDeleting = false;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btClose;
        protected internal System.Windows.Forms.ImageList images16;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.LabelControl label1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miNewRecord;
        private System.Windows.Forms.ToolStripMenuItem miDeleteRecord;
        private DraraTix.HyperlinkLabel lbCustomFieldLists;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miMergeWith;
        private DraraTix.CaptionBar captionBar1;
        private DevExpress.XtraEditors.CheckEdit cbShowDeleted;
        private DevExpress.XtraEditors.SimpleButton btPrint;
        #region INITIALIZING
        /// <summary>
        /// InitializeComponent must run first, because CreatePage adds pages to tabControl1 and
        /// gives each grid the context menu.
        /// </summary>
        public frmTypeEditor()
        {
            InitializeComponent();
            // Built from the form's font; view_RowStyle gives it to rows marked deleted.
            m_FontStrikeout = new System.Drawing.Font(Font, FontStyle.Strikeout);
            // The system's lists of types, each a table keyed by id (the custom lists have their own editor, linked below).
            CreatePage("Appointment types", "apptype", default(PSImages.cImageManager.ImageIndex));
            CreatePage("Appointment statuses", "appstatus", default(PSImages.cImageManager.ImageIndex));
            CreatePage("Rooms", "room", default(PSImages.cImageManager.ImageIndex));
            CreatePage("Staff categories", "staff_cat", default(PSImages.cImageManager.ImageIndex));
            CreatePage("Case types", "cn_casetype", default(PSImages.cImageManager.ImageIndex));
            CreatePage("Case outcomes", "cn_outcome", default(PSImages.cImageManager.ImageIndex));
            CreatePage("Teams", "team", default(PSImages.cImageManager.ImageIndex));
        }

        private void frmTypeEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            CleanupPageInfos();
        }

        /// <summary>
        /// Disposes the DataTable of each page that carries a PageInfo.
        /// </summary>
        private void CleanupPageInfos()
        {
            foreach (XtraTabPage page in tabControl1.TabPages)
                if (page.Tag is PageInfo pi)
                    pi._tbl.Dispose();
        }

        private void CreatePage(string Caption, string tbl_name, PSImages.cImageManager.ImageIndex idx)
        {
            // RefreshPageInfo uses the same query, so after a reload the rows return in id order,
            // as they first loaded.
            CreatePage(Caption, tbl_name, "SELECT * FROM " + tbl_name + " ORDER BY id", idx);
        }
        private void CreatePage(string Caption, string tbl_name, string sql, PSImages.cImageManager.ImageIndex idx)
        {
            PageInfo pi = new PageInfo();
            pi._caption = Caption;
            // The Tag links the page to its PageInfo. The page loops cast it without a check, so
            // every tab page must carry one.
            pi._page = new XtraTabPage(Caption) { Tag = pi };
            pi._tbl = CO_DB.SQL.Table(sql);
            // RefreshPageInfo builds its query from this name, and SelectPageFromCacheType matches
            // on it.
            pi._tbl.TableName = tbl_name;
            tabControl1.TabPages.Add(pi._page);
            // The table is loaded before this call because CreateGrid binds the grid to pi._tbl.
            CreateGrid(pi._page);
        }
        private void cbAppTypeShowGroups_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void lnkEditAppTypeGroups_Click(object sender, EventArgs e)
        {
        }

        private void btAssignStaffToAppTypes_Click(object sender, EventArgs e)
        {
        }

        private void btAssignAppTypesToConsent_Click(object sender, EventArgs e)
        {
        }

        private void CreateGrid(DevExpress.XtraTab.XtraTabPage page)
        {
            PageInfo pi = (PageInfo)page.Tag;
            // Every grid shares one context menu, and its items act on whichever page is selected.
            pi._grd = new DraraTix.cGridControl { Dock = DockStyle.Fill, ContextMenuStrip = contextMenuStrip1 };
            GridView view = new GridView();
            view.GridControl = pi._grd;
            pi._grd.MainView = view;
            pi._grd.DataSource = pi._tbl;
            view.OptionsView.ShowGroupPanel = false;
            // The id column is hidden only if the view already has one.
            if (view.Columns["id"] != null)
                view.Columns["id"].Visible = false;
            view.RowStyle += view_RowStyle;
            view.InitNewRow += view_InitNewRow;
            view.ValidatingEditor += view_ValidatingEditor;
            // Saving is driven by the table's events rather than the grid's, so a change made any
            // way reaches tbl_RowChanged.
            pi._tbl.RowChanged += tbl_RowChanged;
            pi._tbl.RowDeleted += tbl_RowDeleted;
            page.Controls.Add(pi._grd);
        }

        private void Refresh_tblItems()
        {
        }
        System.Data.DataTable GetItemLookupDataSource()
        {
            return null;
        }
        private void m_itemGridHelper_OnShowInactiveClicked(object sender, EventArgs e)
        {
        }
        #endregion
        private void view_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
        }

        private void viewAppType_GroupRowCollapsing(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
        {
        }

        private void view_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // A deleted type shows struck out.
            DataRow row = ((GridView)sender).GetDataRow(e.RowHandle);
            // This needs a deleted column holding true; a DBNull or false value keeps the normal
            // font.
            if (row != null && row.Table.Columns.Contains("deleted") && row["deleted"] is bool d && d)
                e.Appearance.Font = m_FontStrikeout;
        }

        private void view_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            // A room belongs to the logged-on staff member's clinic.
            DataRow row = ((GridView)sender).GetDataRow(e.RowHandle);
            // Only a new row in a table with a clinic_id column, still DBNull, is filled, and only
            // while a current staff member exists.
            if (row != null && row.Table.Columns.Contains("clinic_id") && row["clinic_id"] is DBNull && COLib.Staff.Current != null)
                row["clinic_id"] = COLib.Staff.Current.ClinicID;
        }

        private void view_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            // A type is known by its name: it may not be left empty.
            GridView view = (GridView)sender;
            // Only the name column is checked; a value of only spaces counts as empty and is
            // rejected with the message below.
            if (view.FocusedColumn != null && view.FocusedColumn.FieldName == "name" && string.IsNullOrWhiteSpace(Convert.ToString(e.Value)))
            {
                e.Valid = false;
                e.ErrorText = "Please enter a name for the " + GetSingularRecordType() + ".";
            }
        }
        string GetSingularRecordType()
        {
            // With no tab selected the word is "record"; otherwise it is the lower-cased caption.
            string caption = SelPageInfo == null ? "record" : SelPageInfo._caption.ToLower();
            // The "ies" test comes before "s": "staff categories" gives "staff category",
            // "appointment statuses" loses "es" to give "appointment status", and "rooms" gives
            // "room".
            return caption.EndsWith("ies") ? caption.Substring(0, caption.Length - 3) + "y" : caption.EndsWith("ses") ? caption.Substring(0, caption.Length - 2)
                : caption.EndsWith("s") ? caption.Substring(0, caption.Length - 1) : caption;
        }

        private void view_EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            // The navigator's Remove button goes through the same confirm-then-save path as the
            // Delete menu item.
            if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Remove)
            {
                e.Handled = true;
                HandleDeleteRecord();
            }
        }

        /// <summary>
        /// Commit actions come from AcceptChanges while rows are being accepted and are not real
        /// edits, so they are skipped.
        /// </summary>
        private void tbl_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Each change is written as it is made.
            if (m_ignoreTableEvents || m_inSaveChanges || e.Action == DataRowAction.Commit)
                return;
            // A new type is written once it has its name.
            if (e.Row.RowState == DataRowState.Added && e.Row.Table.Columns.Contains("name") && string.IsNullOrWhiteSpace(Convert.ToString(e.Row["name"])))
                return;
            // Each page has its own table, so this finds the page whose table raised the event.
            foreach (XtraTabPage page in tabControl1.TabPages)
                if (((PageInfo)page.Tag)._tbl == sender)
                    SaveChanges(page);
        }
        private void SaveChanges(DevExpress.XtraTab.XtraTabPage Page)
        {
            PageInfo pi = (PageInfo)Page.Tag;
            m_inSaveChanges = true;
            try
            {
                // Every row of the page's table is passed on, not only the one that changed.
                JalveLor.DBSchema.DataUtils.CommitRowChanges(pi._tbl.Rows, JalveLor.DBSchema.DbAlias.DbCommon);
                m_modified = true;
            }
            catch (Exception ex)
            {
                cError.ShowWarning(ex.Message, Text);
                RefreshPageInfo(pi);
            }
            finally
            {
                // In finally, so the flag is cleared even if the reload throws.
                m_inSaveChanges = false;
            }
        }

        private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (SelPageInfo != null)
                label1.Text = SelPageInfo._caption;
        }
        public void SelectPageFromCacheType(cCache.eCacheType CacheType)
        {
            // Only these three cache types have table names that differ from their own; any other
            // value's name is used as the table name. If no page matches, the selection stays as
            // it was.
            string table = CacheType == cCache.eCacheType.staffcat ? "staff_cat" : CacheType == cCache.eCacheType.casetype ? "cn_casetype"
                : CacheType == cCache.eCacheType.outcome ? "cn_outcome" : CacheType.ToString();
            foreach (XtraTabPage page in tabControl1.TabPages)
                if (((PageInfo)page.Tag)._tbl.TableName == table)
                    tabControl1.SelectedTabPage = page;
        }

        private void miNewRecord_Click(object sender, EventArgs e)
        {
            if (SelPageInfo == null)
                return;
            GridView view = (GridView)SelPageInfo._grd.MainView;
            // view_InitNewRow fills defaults, and tbl_RowChanged saves the row once it has a name.
            view.AddNewRow();
        }

        private void miDeleteRecord_Click(object sender, EventArgs e)
        {
            HandleDeleteRecord();
        }
        private void HandleDeleteRecord()
        {
            if (SelPageInfo == null)
                return;
            DataRow row = ((GridView)SelPageInfo._grd.MainView).GetFocusedDataRow();
            // "No" is the default button, and without a focused row nothing happens.
            if (row == null || cError.ShowQuestion("Are you sure you want to delete this " + GetSingularRecordType() + "?", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            // The flag is set only around the change to the row, before the save below.
            m_isDeleting = true;
            try
            {
                // Tables that keep their deleted rows mark them; the others lose them.
                if (row.Table.Columns.Contains("deleted"))
                    row["deleted"] = true;
                else
                    row.Delete();
            }
            finally
            {
                m_isDeleting = false;
            }
            // One save follows either branch.
            SaveChanges(SelPageInfo._page);
        }

        private void tbl_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // Deletions made outside HandleDeleteRecord and SaveChanges are saved through the same
            // path as other changes.
            if (!m_isDeleting && !m_inSaveChanges)
                tbl_RowChanged(sender, e);
        }

        private void lbCustomFieldLists_Click(object sender, EventArgs e)
        {
            using (var frm = new frmCustomListsEditor())
                frm.ShowDialog(this);
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Delete is enabled only when the selected grid has a focused data row. New stays
            // enabled.
            miDeleteRecord.Enabled = SelPageInfo != null && ((GridView)SelPageInfo._grd.MainView).GetFocusedDataRow() != null;
        }

        private void miMergeWith_Click(object sender, EventArgs e)
        {
        }

        private void cbShowDeleted_CheckedChanged(object sender, EventArgs e)
        {
            // Every page is reloaded, not only the selected one, so all tabs follow the checkbox.
            foreach (XtraTabPage page in tabControl1.TabPages)
                RefreshPageInfo((PageInfo)page.Tag);
        }
        private void RefreshPageInfo(PageInfo pi)
        {
            m_ignoreTableEvents = true;
            // Clear and Merge reuse the same DataTable object, so the grid's DataSource binding
            // stays valid.
            pi._tbl.Clear();
            using (DataTable fresh = CO_DB.SQL.Table("SELECT * FROM " + pi._tbl.TableName + " ORDER BY id"))
                pi._tbl.Merge(fresh);
            // Marks the merged rows unchanged so they are not later taken for new rows.
            pi._tbl.AcceptChanges();
            // Runs while the ignore flag is still set, so those removals are not saved.
            FilterOutDeletedRecs(pi._tbl);
            m_ignoreTableEvents = false;
            // The grid is refreshed only after the flag is cleared and the table holds its final
            // rows.
            pi._grd.RefreshDataSource();
        }
        private void FilterOutDeletedRecs(System.Data.DataTable tbl)
        {
            // Deleted rows show (struck out) only while Show deleted is ticked.
            if (!cbShowDeleted.Checked && tbl.Columns.Contains("deleted"))
            {
                // Select returns an array, so rows can be removed from the table while it is
                // iterated. Rows.Remove after AcceptChanges drops them only from the table.
                foreach (DataRow r in tbl.Select("deleted = true"))
                    tbl.Rows.Remove(r);
            }
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            // Opens a print preview of the selected page's grid.
            if (SelPageInfo != null)
                SelPageInfo._grd.ShowRibbonPrintPreview();
        }

        protected override void Dispose(bool disposing)
        {
            // The container holds the image list and the context menu created with it.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// tabControl1 is added to Controls first and so docks last, filling the space left by the
        /// caption bar and the two panels. Close has DialogResult OK and is the CancelButton, so
        /// Esc closes the form too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            this.btPrint = new DevExpress.XtraEditors.SimpleButton();
            this.images16 = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miNewRecord = new System.Windows.Forms.ToolStripMenuItem("New");
            this.miDeleteRecord = new System.Windows.Forms.ToolStripMenuItem("Delete");
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miMergeWith = new System.Windows.Forms.ToolStripMenuItem("Merge with") { Visible = false };
            this.lbCustomFieldLists = new DraraTix.HyperlinkLabel();
            this.captionBar1 = new DraraTix.CaptionBar();
            this.cbShowDeleted = new DevExpress.XtraEditors.CheckEdit();

            this.captionBar1.Dock = DockStyle.Top;
            this.captionBar1.Text = "Types && Categories";
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl1_SelectedPageChanged);

            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.miNewRecord, this.miDeleteRecord, this.toolStripMenuItem1, this.miMergeWith });
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.miNewRecord.Click += new EventHandler(this.miNewRecord_Click);
            this.miDeleteRecord.Click += new EventHandler(this.miDeleteRecord_Click);
            this.miMergeWith.Click += new EventHandler(this.miMergeWith_Click);

            // panel2: the page's name and the link to the custom lists, above the pages
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Height = 24;
            this.label1.Dock = DockStyle.Left;
            this.label1.AutoSize = true;
            this.lbCustomFieldLists.Dock = DockStyle.Right;
            this.lbCustomFieldLists.Text = "Custom lists...";
            this.lbCustomFieldLists.Click += new EventHandler(this.lbCustomFieldLists_Click);
            this.panel2.Controls.Add(this.lbCustomFieldLists);
            this.panel2.Controls.Add(this.label1);

            // panel1: Show deleted, Print and Close, below the pages
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Height = 36;
            this.cbShowDeleted.Text = "Show deleted";
            this.cbShowDeleted.Location = new Point(8, 8);
            this.cbShowDeleted.Width = 120;
            this.cbShowDeleted.CheckedChanged += new EventHandler(this.cbShowDeleted_CheckedChanged);
            this.btPrint.Text = "Print";
            this.btPrint.Dock = DockStyle.Right;
            this.btPrint.Width = 80;
            this.btPrint.Click += new EventHandler(this.btPrint_Click);
            this.btClose.Text = "Close";
            this.btClose.Name = "btClose";
            this.btClose.Dock = DockStyle.Right;
            this.btClose.Width = 80;
            this.btClose.DialogResult = DialogResult.OK;
            this.panel1.Padding = new Padding(4);
            this.panel1.Controls.Add(this.cbShowDeleted);
            this.panel1.Controls.Add(this.btPrint);
            this.panel1.Controls.Add(this.btClose);

            this.ClientSize = new Size(600, 450);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.captionBar1);
            this.Controls.Add(this.panel1);
            this.CancelButton = this.btClose;
            this.Name = "frmTypeEditor";
            this.Text = "Types && Categories";
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosed += new FormClosedEventHandler(this.frmTypeEditor_FormClosed);
        }
    }
}
