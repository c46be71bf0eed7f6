/*
 * Shows invoice line items from the invoice_items table in a ucGrid2Base grid. On initialize it
 * registers two repositories, replaces the column specs, builds the grid and fits the widths, and
 * it refits the widths on each activation. Rows come up sorted by description, and deleting does
 * nothing. InitializeComponent leaves both opening and creating records enabled.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraReports.UI;
using CO_DB;
using System.ServiceModel;
using DevExpress.XtraGrid.Columns;
using PracticeMessenger;
using PracticeMessageIntegration;
using System.Runtime.CompilerServices;
using PracticeMailboxIntegration;

namespace ClinicOffice
{
    public class ucGridItems : ucGrid2Base
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ucGridItems() : base() { InitializeComponent(); }
        //********************************************************************

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override void OnInitialize()
        {
            base.OnInitialize();

            // These repositories are registered with the grid so the invoice number and money
            // columns below can use them to format their cells.
            grid.RepositoryItems.Add(ofcCommon.rel.repositoryItemReference);
            grid.RepositoryItems.Add(ofcCommon.rel.repositoryItemCurrencyValue);

            // Clearing first keeps only the item columns defined below, so none of the base's
            // specs remain.
            cols.Clear();

            SetColSpec("invoice_number", "Invoice", 8, visible: true, repo: ofcCommon.rel.repositoryItemReference);
            // Description is the only sorted column, and the memo repository lets long item text
            // be shown in the cell.
            SetColSpec("description", "Description", 30, sortOrder: DevExpress.Data.ColumnSortOrder.Ascending, visible: true, repo: ofcCommon.rel.repositoryItemMemoEx);
            SetColSpec("doctor_mnemonic", "Practitioner", 15, visible: false);
            SetColSpec("date_of_service", "Date", 15, visible: true, repo: ofcCommon.rel.repositoryItemDateStandardLocal);
            SetColSpec("quantity", "Qnty", 15, visible: true, repo: ofcCommon.rel.repositoryItemNumber);
            SetColSpec("price", "Item Price", 15, visible: true, repo: ofcCommon.rel.repositoryItemCurrencyValue);
            SetColSpec("taxable", "VAT", 15, visible: false, repo: ofcCommon.rel.repositoryItemBool);
            SetColSpec("total_amount", "Subtotal", 15, visible: true, repo: ofcCommon.rel.repositoryItemCurrencyValue);
            SetColSpec("total_tax", "Vat", 15, visible: false, repo: ofcCommon.rel.repositoryItemCurrencyValue);
            SetColSpec("total_price", "Total", 15, visible: true, repo: ofcCommon.rel.repositoryItemCurrencyValue);
            // The appointment id is loaded but hidden, under the caption "DB Id".
            SetColSpec("appointment_id", "DB Id", 5, visible: false);

            SetBuiltInColSpec("edited_info", "Last Updated", visible: false, width: 10);
            SetBuiltInColSpec("created_info", "Created", width: 10);
            SetBuiltInColSpec("institution", "Institute/Building", visible: false, width: 10);
            SetBuiltInColSpec("clinic", "Department/Clinic", visible: false, width: 10);
            SetBuiltInColSpec("room", "Room", visible: false, width: 10);

            // The columns must be built from the specs before best-fit can measure them.
            SetupGridFromCols();
            GridView.BestFitColumns();
        }

        //********************************************************************
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override void OnActivated()
        {
            base.OnActivated();

            // Widths are fitted again on activation, since the rows may have changed since the
            // last fit.
            GridView.BestFitColumns();
        }

        //********************************************************************
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void DeleteRecord()
        {
        }

        //********************************************************************
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Dispose only forwards to the base, as there is nothing extra for this grid to
            // release.
            base.Dispose(disposing);
        }

        //********************************************************************
        #region Windows Form Designer generated code

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.Name = "ucGridItems";
            this.BaseCaption = "Items";
            this.BaseRecordTableName = "invoice_items";
            this.RecordType = eRecordType.Item;
            this.RecordDesc = "item";
            this.SuppressOpenRecord = this.SuppressNewRecord = false;
        }
        #endregion

    }
}
