/*
 * Shows invoice records from the invoices_list table in a grid built on ucGrid2Base. OnInitialize
 * registers editor repositories, replaces the column specs and builds the grid from them, and
 * OnActivated refits the column widths. QuickSearch reloads the rows either unfiltered or filtered
 * by patient name, and keeps any patient filter that is already set. The right-click menu passes
 * the selected row's id to InvoicesIntegrationMck before it opens the patient card, the clinical
 * notes or the clinical summary. It also flips the PAR printed flag by sending an integrator
 * message and then refreshing the invoices.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraReports.UI;
using CO_DB;
using System.IO;
using System.ServiceModel;
using DevExpress.XtraGrid.Columns;
using PracticeMessenger;
using PracticeMessageIntegration;
using System.Runtime.CompilerServices;
using PracticeCommon;
using PracticeMailboxIntegration;

namespace ClinicOffice
{
    public class ucGridInvoices : ucGrid2Base
    {
        /// <summary>
        /// InitializeComponent runs after the base constructor and sets the table name, caption and
        /// record type that the base grid works from.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ucGridInvoices() : base() { InitializeComponent(); }
        //********************************************************************

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override void OnInitialize()
        {

            // Base initialization runs first, so the column setup below replaces what the base
            // prepares instead of being overwritten by it.
            base.OnInitialize();

            // These repositories are added to the grid's own collection so the column specs below
            // can use them as cell editors.
            grid.RepositoryItems.Add(ofcCommon.rel.repositoryItemDateEditLocal);
            grid.RepositoryItems.Add(ofcCommon.rel.repositoryItemParChecked);
            grid.RepositoryItems.Add(ofcCommon.rel.repositoryItemDateEdit24hLongDate);
            grid.RepositoryItems.Add(ofcCommon.rel.repositoryItemPractitioner);




            // Clearing the list first means only the specs below shape the grid, with no leftover
            // columns from the base.
            cols.Clear();

            // Each spec gives a data field, a caption, a size, whether the column is shown, and
            // optionally the repository that formats its cells.
            SetColSpec("invoice_number", "Invoice", 8, visible: true, repo: ofcCommon.rel.repositoryItemReference);
            SetColSpec("invoice_date", "Date", 15, visible: true, repo: ofcCommon.rel.repositoryItemDateEditLocal);
            SetColSpec("given_date", "Time", 10, visible: true, repo: ofcCommon.rel.repositoryItemDateEdit24hLongDate);
            SetColSpec("reference_for_patient", "Account For", 20, visible: false, repo: ofcCommon.rel.repositoryItemReference);
            SetColSpec("patient_id", "Patient MRN", 20, visible: false, repo: ofcCommon.rel.repositoryItemMRN);
            SetColSpec("last_name", "Last", 20, visible: false, repo: ofcCommon.rel.repositoryItemPerson);
            SetColSpec("first_name", "First", 20, visible: false, repo: ofcCommon.rel.repositoryItemPerson);
            // Name is the only column given a sort order, so the rows come up in ascending order
            // of patient name.
            SetColSpec("name", "Name", 30, sortOrder: DevExpress.Data.ColumnSortOrder.Ascending, visible: true, repo: ofcCommon.rel.repositoryItemPerson);
            SetColSpec("gross_total", "Billed", 15, visible: true, repo: ofcCommon.rel.repositoryItemCurrencyValue);
            SetColSpec("patient_cover", "Patient Co-Pay", 15, visible: true, repo: ofcCommon.rel.repositoryItemCurrencyValue);
            SetColSpec("amount_due", "Balance Due", 15, visible: true, repo: ofcCommon.rel.repositoryItemCurrencyValue);
            SetColSpec("par_printed", "PAR Printed", 7, visible: false, repo: ofcCommon.rel.repositoryItemParChecked);
            SetColSpec("par_date", "PAR Printed Date/Time", 25, visible: false, repo: ofcCommon.rel.repositoryItemDateEdit24hLongDate);
            SetColSpec("invoice_type", "Type", 5, visible: false, repo: ofcCommon.rel.repositoryItemInvoiceType);
            SetColSpec("invoice_status", "Status", 7, visible: false);
            SetColSpec("appt_prac_id", "Apt. Practitioner", 12, visible: false, repo: ofcCommon.rel.repositoryItemPractitioner);
            SetColSpec("inv_prac_id", "Bill Practitioner", 12, visible: false,repo: ofcCommon.rel.repositoryItemPractitioner);

            SetColSpec("email_date", "Emailed", 15, visible: false, repo: ofcCommon.rel.repositoryItemDateEdit24hLongDate);
            SetColSpec("letter_date", "Letter Date", 15, visible: false, repo: ofcCommon.rel.repositoryItemDateEdit24hLongDate);
            SetColSpec("invoice_id", "DB Id", 5, visible: true);

            // The built-in specs add the audit and location columns through the base, with their
            // width passed by name.
            SetBuiltInColSpec("edited_info", "Last Updated", visible: false, width: 10);
            SetBuiltInColSpec("created_info", "Created", width: 10);
            SetBuiltInColSpec("institution", "Place of Service", visible: false, width: 10);
            SetBuiltInColSpec("clinic", "Business Unit", visible: false, width: 10);
            SetBuiltInColSpec("room", "Room", visible: false, width: 10);

            // The grid columns are built from the collected specs before best-fit runs, because
            // fitting needs the columns to exist.
            SetupGridFromCols();
            GridView.BestFitColumns();
        }

        //********************************************************************
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override void OnActivated()
        {
            base.OnActivated();

            // Widths are fitted again each time the grid is activated, since the loaded rows may
            // have changed.
            GridView.BestFitColumns();
        }

        //********************************************************************
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void DeleteRecord()
        {
        }

        //********************************************************************
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override void QuickSearch(string SearchStr)
        {
            // An empty search string reloads all rows without a condition. SearchStr must not be
            // null, because its Length is read directly.
            if (SearchStr.Length == 0)
                LoadData();
            else
            {
                // The condition is built in pieces. When a patient filter is set, it comes first
                // and is joined with AND. For example, a filter "b.patient_id = 5" gives
                // "b.patient_id = 5 AND " followed by the name clause.
                SqlHelper h = new SqlHelper();
                if (helper.patient_filter != null && helper.patient_filter.Length > 0)
                    h.Append(helper.patient_filter + " AND ");
                // Words matching runs against the b-prefixed name columns, so this alias has to
                // match the query that LoadData runs.
                h.Append(CreatePersonNameWhereClause("b.first_name", "b.last_name", SearchStr, PracticeCommon.SearchType.Words));
                LoadData(h.Condition);
            }
        }

        //********************************************************************
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void BuildGridPopupMenu()
        {
            // The captions given here are also the keys that PreparePopupMenu uses to enable
            // items, so a renamed caption must be changed in both places.
            SetMenuItem("Open Patient", OnOpenPatientRecord);

            // A "-" entry adds a separator between the groups of menu items.
            Items.Add("-");

            SetMenuItem("Open Clinical Notes", OnOpenClinicalNotes);
            SetMenuItem("Open Clinical Summary", OnOpenClinicalSummary);
            SetMenuItem("Print Invoice", OnPrintData);
            SetMenuItem("Print Patient Statement", OnPrintPatientData);

            Items.Add("-");
            SetMenuItem("Mark as Printed", OnMarkAsPrinted);
            SetMenuItem("Mark as Not Printed", OnMarkAsNotPrintedClick);

            SetMenuItem("-");
        }
            //********************************************************************
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void PreparePopupMenu()
        {
            // Row actions are enabled only while the grid holds data. Delete is always disabled,
            // which matches the empty DeleteRecord override.
            SetMenuItemEnable("Open Patient", HasData);

            SetMenuItemEnable("Open Clinical Notes", HasData);
            SetMenuItemEnable("Open Clinical Summary", HasData);
            SetMenuItemEnable("Print Invoice", HasData);

            SetMenuItemEnable("Mark as Printed", HasData);
            SetMenuItemEnable("Mark as Not Printed", HasData);
            SetMenuItemEnable("Delete", false);
        }

        //********************************************************************
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnOpenPatientRecord(object Sender, EventArgs e)
        {
            // The selected row's id is handed over first, and the patient card is shown only after
            // that.
            PracticeMessenger.InvoicesIntegrationMck.Create(GetRowId());

            // The title, path and operation passed to DPSShowApp all come from
            // PracticeCommon.Common.
            SharedOfcFunctions.DPSShowApp(PracticeCommon.Common.PatientCardTitle, PracticeCommon.Common.PatientCardPath, PracticeCommon.Common.operation);
        }

        //********************************************************************
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnOpenClinicalNotes(object Sender, EventArgs e)
        {
            PracticeMessenger.InvoicesIntegrationMck.Create(GetRowId());

            SharedOfcFunctions.DPSShowApp(PracticeCommon.Common.ClinicalNotesTitle, PracticeCommon.Common.ClinicalNotesPath, PracticeCommon.Common.operation);
        }

        //********************************************************************
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnOpenClinicalSummary(object Sender, EventArgs e)
        {
            PracticeMessenger.InvoicesIntegrationMck.Create(GetRowId());

            // The parent form opens the summary after the row id has been passed on, just as the
            // other open actions do.
            parentForm.OpenClinicalSummary();
        }
        //********************************************************************
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnMarkAsPrinted(object Sender, EventArgs e)
        {
            // The message carries the row id and records a change from not printed (false) to
            // printed (true). UpdateInvoices then refreshes the grid so the change shows.
            SendMessageToIntegrator((new InvoiceParBillChangedIntegrator { id = GetRowId().id, oldVal = false, newVal = true }).ToIntegratorMessage());

            UpdateInvoices();
        }

        //********************************************************************
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnMarkAsNotPrintedClick(object Sender, EventArgs e)
        {
            // This is the reverse of OnMarkAsPrinted: the flag goes from true to false for the
            // selected row's id, followed by the same refresh.
            SendMessageToIntegrator((new InvoiceParBillChangedIntegrator { id = GetRowId().id, oldVal = true, newVal = false }).ToIntegratorMessage());

            UpdateInvoices();
        }

        //********************************************************************
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void OnBeforeBatchUpdateField(string fldname, string value, ref string update_sql)
        {
            // The override only forwards to the base, so update_sql is left as the base sets it
            // for each field in a batch update.
            base.OnBeforeBatchUpdateField(fldname, value, ref update_sql);

        }

        //********************************************************************
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // There is nothing to release here beyond what the base disposes.
            base.Dispose(disposing);
        }

        //********************************************************************
        #region Windows Form Designer generated code

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.Name = "ucGridInvoices";
            this.BaseCaption = "Invoices";
            this.BaseRecordTableName = "invoices_list";
            this.RecordType = eRecordType.Invoice;
            this.RecordDesc = "invoice";
            this.SuppressOpenRecord = false;
        }
        #endregion
    }
}
