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
        private bool m_modified;
        public bool Modified
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Groups the caption, tab page, grid, layout view and data table that belong to one tab,
        /// so each list of record types keeps its own set.
        /// </summary>
        internal class PageInfo
        {
            internal string _caption;
            internal DevExpress.XtraTab.XtraTabPage _page;
            internal DraraTix.cGridControl _grd;
            internal DataTable _tbl;
            internal DevExpress.XtraGrid.Views.Layout.LayoutView _view;
        }

        private PageInfo SelPageInfo
        {
            get
            {
                return  null ;
            }
        }
        System.Data.DataTable m_tblItems;
        private System.Data.DataTable m_tblAppTypeGrps;
        private DevExpress.XtraEditors.CheckEdit cbAppTypeShowGroups;

        cItemGridLookupHelper m_itemGridHelper;
        System.Drawing.Font m_FontStrikeout;
        bool m_inSaveChanges = false;
        bool m_ignoreTableEvents = false;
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
        public frmTypeEditor()
        {
        }

        private void frmTypeEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void CleanupPageInfos()
        {
        }

        private void CreatePage(string Caption, string tbl_name, PSImages.cImageManager.ImageIndex idx)
        {
        }
        private void CreatePage(string Caption, string tbl_name, string sql, PSImages.cImageManager.ImageIndex idx)
        {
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
        }

        private void view_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
        }

        private void view_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
        }
        string GetSingularRecordType()
        {
            return null;
        }

        private void view_EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
        }

        private void tbl_RowChanged(object sender, DataRowChangeEventArgs e)
        {
        }
        private void SaveChanges(DevExpress.XtraTab.XtraTabPage Page)
        {
        }

        private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
        }
        public void SelectPageFromCacheType(PSDataAccess.cCache.eCacheType CacheType)
        {
        }

        private void miNewRecord_Click(object sender, EventArgs e)
        {
        }

        private void miDeleteRecord_Click(object sender, EventArgs e)
        {
        }
        private void HandleDeleteRecord()
        {
        }

        private void tbl_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
        }

        private void lbCustomFieldLists_Click(object sender, EventArgs e)
        {
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void miMergeWith_Click(object sender, EventArgs e)
        {
        }

        private void cbShowDeleted_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void RefreshPageInfo(PageInfo pi)
        {
        }
        private void FilterOutDeletedRecs(System.Data.DataTable tbl)
        {
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
