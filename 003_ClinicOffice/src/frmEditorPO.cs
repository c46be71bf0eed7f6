using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using ZenleVo;
using CO_DB;
using CO_Plugin;
using DevExpress.XtraGrid.Views.Grid;

namespace ClinicOffice
{
    /// <summary>
    /// Purchase-order editor. It fills in the record hooks that frmEditorBaseRec declares, such as
    /// ReadCtrlsFromRec, OnAfterNewRecord, OnBeforeSaveRecord and OnAfterSaveRecord.
    /// </summary>
    public class frmEditorPO : frmEditorBaseRec
    {
        /// <summary>
        /// Nested and private, so this enum can only be used inside frmEditorPO.
        /// </summary>
        private enum eAddOrRemove { Add, Remove };

        cPo m_PO;
        DataTable m_tblItems;
        DataTable m_tblLines;
        /// <summary>
        /// Typed as the provider-neutral DbDataAdapter base class, so any ADO.NET provider's
        /// adapter can be stored here.
        /// </summary>
        System.Data.Common.DbDataAdapter m_adapLines;
        bool m_loadingLines;
        bool m_invalidPONum;
        cItemGridLookupHelper m_itemGridHelper;

        private IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private MyPerLookupEdit edSupplier;
        private LayoutControlItem layoutControlItem1;
        private ButtonEdit edPONum;
        private LayoutControlItem layoutControlItem2;
        private DateEdit edDateTime;
        private LayoutControlItem layoutControlItem3;
        private TextEdit edReference;
        private LayoutControlItem layoutControlItem4;
        private MyGridLookupEdit edClinic;
        private LayoutControlItem layoutControlItem6;
        private MemoEdit edAddress;
        private SimpleButton btUpdateAddress;
        private GridControl grid1;
        private GridView view1;
        private LayoutControlItem layoutControlItem11;
        private LayoutControlItem layoutControlItem12;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlItem layoutControlItem13;
        private MemoEdit edNotes;
        private TextEdit edTotal;
        private TextEdit edTaxTotal;
        private TextEdit edNetTotal;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlItem layoutControlItem15;
        private LayoutControlItem layoutControlItem16;
        private LayoutControlItem layoutControlItem17;
        private LayoutControlItem layoutControlItem19;
        private LayoutControlGroup layoutControlGroup4;
        private GridColumn col_quantity;
        private GridColumn col_item_id;
        private GridColumn col_description;
        private GridColumn col_unitcost;
        private GridColumn col_net;
        private GridColumn col_taxpercent;
        private GridColumn col_tax;
        private GridColumn col_total;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private RepositoryItemCalcEdit repositoryItemCalcEdit1;
        private RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private GridColumn col_id;
        private ContextMenuStrip cmsItemsGrid;
        private ToolStripMenuItem miNewLine;
        private ToolStripMenuItem miDeleteLine;
        private GridColumn col_po_id;
        private GridColumn col_linenum;
        private ContextMenuStrip cmsInvAllocation;
        private ToolStripMenuItem miEnterPayment;
        private ToolStripSeparator miDiv2;
        private ToolStripMenuItem miPayments;
        private SimpleButton btDelivered;
        private LayoutControlItem layoutControlItem7;
        private Label lbDelivered;
        private LayoutControlItem layoutControlItem5;
        private CheckEdit cbPrinted;
        private LayoutControlItem layoutControlItem8;
        private RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
        private GridView repositoryItemGridLookUpEdit1View;

        public frmEditorPO()
        {
            InitializeComponent();
        }

        protected override void MyOnFormShown()
        {
        }

        private DataTable GetItemLookupDataSource()
        {
            return null;
        }

        private void m_itemGridHelper_OnShowInactiveClicked(object sender, EventArgs e)
        {
        }

        private string LookupItemCode(long item_id)
        {
            return null;
        }

        private void repositoryItemLookUpEdit1_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
        }

        private void Refresh_tblItems()
        {
        }

        private void LoadPOLines()
        {
        }

        protected override void UpdateControls()
        {
        }

        public override void SetupValuesFromString(string Values)
        {
        }


        public override void OnChangeNotification(cChangeInfo[] Infos)
        {
        }

        protected override string getRecordName()
        {
            return null;
        }

        protected override void ReadCtrlsFromRec()
        {
        }

        protected override void OnAfterNewRecord()
        {
        }

        protected override void OnAfterLoadRecord()
        {
        }

        protected override void OnBeforeSaveRecord()
        {
        }

        protected override void OnAfterSaveRecord()
        {
        }


        public override bool Modified
        {
            get 
            {
                return true;
            }
        }

        /// <summary>
        /// Setting e.Handled to true on NavigatorButtonClickEventArgs stops the grid navigator from
        /// running the button's built-in action.
        /// </summary>
        private void EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
        }

        /// <summary>
        /// RowDeleted fires after the row is marked deleted. Reading its current values throws
        /// DeletedRowInaccessibleException, so only DataRowVersion.Original can be read here.
        /// </summary>
        private void m_tblLines_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
        }

        private void col_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ClosedEventArgs.CloseMode tells whether the item popup closed normally or was cancelled.
        /// </summary>
        private void col_item_id_Closed(object sender, ClosedEventArgs e)
        {
        }

        private void UpdateLineRow(DataRow poline_row, bool ForceUpdateItem_ID)
        {
        }

        private void UpdateTotals()
        {
        }

        private void miNewLine_Click(object sender, EventArgs e)
        {
        }

        private void miDeleteLine_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// InitNewRow fires when the view adds a new row and before the user edits it, so default
        /// values can be set here.
        /// </summary>
        private void view1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
        }

        /// <summary>
        /// per_id is nullable, so this handler receives null as well as an id.
        /// </summary>
        void edSupplier_OnPerChanged(object sender, long? per_id)
        {
        }

        private void btUpdateAddress_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// e.Button identifies which of the PO number edit's buttons was pressed.
        /// </summary>
        private void edPONum_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
        }

        private void btDelivered_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// disposing is true when called through Dispose() and false when called from the
        /// finalizer. Only in the first case should other managed objects be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
