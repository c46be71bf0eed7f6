/*
 * Shows client invoices in a grid built on ucGridBase and decides what deleting one means.
 * OnInitialize points the base at the client_invoices table, its key and its sequence, then
 * rebuilds a fixed set of columns and turns on the footer. QuickSearch builds a SELECT with a
 * computed status_code, in one of two modes, before handing off to the base search. DeleteRecord
 * refuses invoices that already have a code or rows with differing due dates, and sends plain
 * invoices to the base delete. For consolidated or finance-charge invoices it asks first, then
 * marks their payments as refunded and sets the invoice state to cancelled instead of removing the
 * row. The popup menu adds patient, clinical-note and printed-status actions.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraPrinting;


namespace ClinicOffice
{
  /// <summary>
  /// Invoice grid view; the table, columns, search SQL and delete rules all come from the overrides
  /// below.
  /// </summary>
  public class ucGridInvoices : ucGridBase
  {

    // *****************************************************************
    public ucGridInvoices()
    // *****************************************************************
    {
      this.InitializeComponent();
    }


    // *****************************************************************
    public override void OnInitialize()
    // *****************************************************************
    {
      // Tag holds the view id and is also passed as the first argument to MsgBox.Show in
      // DeleteRecord.
      this.Tag = ViewId.Invoices;
      // These are set before base.OnInitialize is called, so the base routine already has this
      // view's table, key field and sequence.
      this.PrimaryTable = "client_invoices";
      this.PrimaryKeyField = "invoice_id";
      this.PrimarySequence = "client_invoices_invoice_id_seq";
      // Starts empty; QuickSearch later sets it to "arrears" or "current", depending on the search
      // mode.
      this.ItemsUIArgument = "";
      this.EnableEdit = false;

      base.OnInitialize(); // Call the base initialize routine

      // Columns are only rebuilt when the base has created a grid.
      if (this.PrimaryViewGrid != null)
      {
        // If there were no columns in the data layout, make sure they are cleared
        for (int i = this.PrimaryView.Columns.Count - 1; i >= 0; i--)
          this.PrimaryView.Columns.RemoveAt(i);

        // Each call gives the field name, caption, column kind and width; only the invoice code
        // uses the identity kind.
        this.InitColumn("invoice_code", "Code", Glob.COL_IDENTITY, 100);
        this.InitColumn("status_name", "Status", Glob.COL_STRING, 100);
        this.InitColumn("attending_name", "Attending", Glob.COL_STRING, 150);
        this.InitColumn("patient_name", "Patient", Glob.COL_STRING, 150);
        this.InitColumn("patient_code", "Patient ID", Glob.COL_STRING, 100);
        this.InitColumn("client_name_last", "Client Last", Glob.COL_STRING, 100);
        this.InitColumn("client_name_first", "Client First", Glob.COL_STRING, 100);
        this.InitColumn("invoice_date", "Invoice Date", Glob.COL_DATE, 100);
        this.InitColumn("invoice_due_date", "Due Date", Glob.COL_DATE, 100);
        this.InitColumn("total_due", "Amount Due", Glob.COL_MONEY, 100);
        this.PrimaryView.OptionsView.ShowFooter = true;
      }
    }


    // *****************************************************************
    public override void OnActivated()
    // *****************************************************************
    {
      base.OnActivated();
    }


    // *****************************************************************
    protected override void DeleteRecord()
    // *****************************************************************
    {
      // A null key is treated as no selection, and nothing is deleted.
      object[] PK = this.GetCurrentPK(1);
      if (PK == null)
        this.MsgBox.Show("No record selected to delete. Cannot continue." + PK + ".");
      else
      {
        // Fetches the rows matching the selected key; if the table is empty, the method ends
        // without doing anything.
        DataTable dt = this.GetRowsByID(this.PrimaryKeyField, PK[0]);

        if (dt.Rows.Count > 0)
        {
          // paymentDue holds the due date of the first row scanned; hasSentInvoices records
          // whether any row needs cancelling instead of deleting.
          bool hasSentInvoices = false;
          DateTime? paymentDue = null;
          foreach (DataRow row in dt.Rows)
          {
            // A row with any non-empty invoice code stops the whole operation before anything is
            // changed.
            string code = row["invoice_code"].ToString();
            if (!string.IsNullOrEmpty(code))
            {
              this.MsgBox.Show("Cannot delete invoices already assigned an invoice code!");
              return;
            }
            else if (paymentDue != null && paymentDue != (DateTime?)row["invoice_due_date"])
            {
              this.MsgBox.Show("Cannot delete invoices from multiple invoices at once!");
              return;
            }
            else
            {
              paymentDue = (DateTime?)row["invoice_due_date"];
              // invoice_state is read as a nullable int and compared with the Consolidated and
              // FinanceCharge values.
              int? status = (int?)row["invoice_state"];

              // Only consolidated invoices can be cancelled, or finance charges
              if (status == (int)InvoiceStatus.Consolidated || status == (int)InvoiceStatus.FinanceCharge)
              {
                hasSentInvoices = true;
                // The loop stops at the first such row, so the rows after it are not checked for a
                // code or a due date.
                break;
              }
            }
          }

          // If the invoice is not on the "consolidated" state, it can safely be deleted
          if (!hasSentInvoices)
            base.DeleteRecord();

          // Otherwise, ask the user before proceeding
          else
          {
            // Nothing is changed unless the user answers Yes.
            if (this.MsgBox.Show(this.Tag, "This action cannot be undone, and will change the status of the invoice(s) to 'cancelled', so that it cannot be paid, nor included in any statements." +
                          "\n\nAre you sure to cancel the selected invoice?", "Cancel Invoice Confirmation", MessageBox.Buttons.YesNo, MessageBox.Icons.Question) == MessageBox.ResultYes)
            {
              foreach (DataRow row in dt.Rows)
              {
                // Refund all payments of this invoice
                this.MainDB.Update(_dbControl, "client_payments", "refund_invoice_id = " + row["invoice_id"], "invoice_id = " + row["invoice_id"]);

                // The invoice row stays in the table; only its state becomes Cancelled, cast to
                // smallint.
                int result = this.MainDB.Execute(_dbControl, "UPDATE client_invoices SET invoice_state = " + (int)InvoiceStatus.Cancelled + "::smallint WHERE invoice_id = " + row["invoice_id"]);
                // On success, the selected grid rows are removed and a "Clinic Cancelled" entry is
                // logged with the selected key.
                if (result == Engine.ENGINE_RESULT_OK) // Otherwise, ASSUME it was deleted - the same as a record lock situation! )
                {
                  this.PrimaryView.DeleteSelectedRows();

                  this.MainDB.Log(this.UserName, this.ModuleName, "Clinic Cancelled", PK[0].ToString(), "Id", "client_invoices");
                }
                else if (result >= 0)
                {
                  this.MainDB.Log(this.UserName, this.ModuleName, "Record Changed/Deleted", PK.ToString(), "Id", "client_invoices");
                  this.PrimaryView.DeleteSelectedRows();
                }
                else
                  throw new Exception("ClinicOffice Engine Error: " + result);
              }
            }
          }
        }
      }
    }


    // *****************************************************************
    public override void QuickSearch(string SearchStr)
    // *****************************************************************
    {
      // The query starts from every column of client_invoices_view; a status_code column is
      // appended below.
      this.SQL = "SELECT v.*";

      string state_sql = "";
      // Only the exact string "arrears" picks the longer status rule set; any other text,
      // including an empty one, uses the current set.
      if (SearchStr == "arrears")
      {
        // SQL CASE takes the first matching branch. An unconsolidated invoice is NotConsolidated.
        // Otherwise it becomes Arrears once the arrears date is reached, Unpaid within the 15 days
        // before it, FullyPaid when the balance is zero within 15 days of the invoice date, then
        // Overdue, Late or Paid, and finally PartiallyPaid. For example, a consolidated invoice
        // with a zero balance, five days after its invoice date and far from its arrears date, is
        // FullyPaid.
        state_sql = "CASE WHEN consolidation_date IS NULL THEN " + (int)InvoiceStatus.NotConsolidated
          + "::smallint WHEN current_date >= invoice_due_arrears_date THEN " + (int)InvoiceStatus.Arrears
          + "::smallint WHEN current_date >= invoice_due_arrears_date - '15 days'::interval THEN " + (int)InvoiceStatus.Unpaid
          + "::smallint WHEN current_date <= invoice_date + '15 days'::interval AND due_balance_amount = 0 THEN " + (int)InvoiceStatus.FullyPaid
          + "::smallint WHEN current_date >= invoice_due_date AND due_balance_amount <> 0 THEN " + (int)InvoiceStatus.Overdue
          + "::smallint WHEN current_date >= invoice_date + '15 days'::interval AND due_balance_amount = 0 THEN " + (int)InvoiceStatus.Late
          + "::smallint WHEN due_balance_amount = 0 THEN " + (int)InvoiceStatus.Paid
          + "::smallint ELSE                    " + (int)InvoiceStatus.PartiallyPaid + "::smallint END";

        this.ItemsUIArgument = "arrears";
      }
      else
      {
        // The current mode skips the arrears, unpaid and fully-paid branches and falls back to
        // Due. For example, an invoice with an open balance that is not yet past its due date is
        // Due.
        state_sql = "CASE WHEN consolidation_date IS NULL THEN " + (int)InvoiceStatus.NotConsolidated
          + "::smallint WHEN current_date >= invoice_due_date AND due_balance_amount <> 0 THEN " + (int)InvoiceStatus.Overdue
          + "::smallint WHEN current_date >= invoice_date + '15 days'::interval AND due_balance_amount = 0 THEN " + (int)InvoiceStatus.Late
          + "::smallint WHEN due_balance_amount = 0 THEN " + (int)InvoiceStatus.Paid
          + "::smallint ELSE                    " + (int)InvoiceStatus.Due + "::smallint END";

        this.ItemsUIArgument = "current";
      }

      // Invoices with a related invoice or a cancelled state get a NULL status_code, so the state
      // CASE applies only to the rest.
      this.SQL += ", CASE WHEN i.related_invoice_id IS NOT NULL OR i.invoice_state = "
          + (int)InvoiceStatus.Cancelled + " THEN NULL ELSE " + state_sql + " END AS status_code";
      // The LEFT JOIN to client_invoices supplies the i.related_invoice_id and i.invoice_state
      // columns used in the outer CASE.
      this.SQL += " FROM client_invoices_view v LEFT JOIN client_invoices i ON v.invoice_id = i.invoice_id ";

      // Closed invoices are left out of every search; the base search then runs with this SQL and
      // filter.
      this.SQLWhere = "v.invoice_state != " + (int)InvoiceStatus.Closed;

      base.QuickSearch(SearchStr);
    }


    // *****************************************************************
    protected override void BuildGridPopupMenu()
    // *****************************************************************
    {
      // The base entries are added first; the entries below follow them, and "-" adds a separator.
      base.BuildGridPopupMenu();

      // Each entry gives the caption, the action kind, the shortcut key and the handler to call.
      this.PopupMenu.add("Open Patient Record...", Glob.UIM_APP_EXEC, Glob.UIM_KEY_SHIFT_F6, this.OnOpenPatientRecord);
      this.PopupMenu.add("-");
      this.PopupMenu.add("Initiate Clinical Note", Glob.UIM_APP_EXEC, Glob.UIM_KEY_CTRL_SHIFT_N, this.OnOpenClinicalNotes);
      this.PopupMenu.add("Clinical Summary", Glob.UIM_APP_EXEC, Glob.UIM_KEY_CTRL_F, this.OnOpenClinicalSummary);
      this.PopupMenu.add("-");
      // Both printed-status entries call SetPrintedStatus, with true or false.
      this.PopupMenu.add("Mark as Printed", Glob.UIM_APP_EXEC, Glob.UIM_KEY_F5, this.OnMarkAsPrinted);
      this.PopupMenu.add("Mark as Not Printed", Glob.UIM_APP_EXEC, Glob.UIM_KEY_F6, this.OnMarkAsNotPrintedClick);
    }


    // *****************************************************************
    protected override void PreparePopupMenu()
    // *****************************************************************
    {
      base.PreparePopupMenu();
    }


    // *****************************************************************
    private void OnOpenPatientRecord(object Sender, EventArgs e)
    // *****************************************************************
    {
      this.OpenPatientRecord();
    }


    // *****************************************************************
    private void OnOpenClinicalNotes(object Sender, EventArgs e)
    // *****************************************************************
    {
      // An invalid key makes the handler return without opening anything.
      object[] pk = this.GetCurrentPK();
      if (!this.ValidatePK(pk))
        return;
      // Looks up the "Clinical Notes" plugin among action modules; if none is found, the click
      // does nothing.
      _Plugin uiPlugin = this.Host.PluginLoader.FindPlugin(null, Glob.UIP_ACTION_MODULE, "Clinical Notes");
      if (uiPlugin != null)
      {
        // Starts a "New Note" action for the selected key.
        uiPlugin.OnUIMAction(this.Host, Glob.UIM_APP_EXEC, "New Note", pk[0]);
      }
    }


    // *****************************************************************
    private void OnOpenClinicalSummary(object Sender, EventArgs e)
    // *****************************************************************
    {
      object[] pk = this.GetCurrentPK();
      if (!this.ValidatePK(pk))
        return;
      // Looks up a plugin with the same name, but among clinical report plugins, then runs its
      // report for the selected key with false.
      _Plugin uiPlugin = this.Host.PluginLoader.FindPlugin(null, Glob.UIP_REPORT_CLINICAL, "Clinical Notes");
      if (uiPlugin != null)
      {
        uiPlugin.OnUIMReportExecute(this.Host, pk[0], false);
      }
    }


    // *****************************************************************
    private void OnMarkAsPrinted(object Sender, EventArgs e)
    // *****************************************************************
    {
      this.SetPrintedStatus(true);
    }


    // *****************************************************************
    private void OnMarkAsNotPrintedClick(object Sender, EventArgs e)
    // *****************************************************************
    {
      this.SetPrintedStatus(false);
    }


    // *****************************************************************
    protected override void OnBeforeBatchUpdateField(string fldname, string value, ref string update_sql)
    // *****************************************************************
    {
      base.OnBeforeBatchUpdateField(fldname, value, ref update_sql);
    }


    // *****************************************************************
    protected override void Dispose(bool disposing)
    // *****************************************************************
    {
      base.Dispose(disposing);
    }


    #region Component Designer generated code

    // *****************************************************************
    private void InitializeComponent()
    // *****************************************************************
    {
      //
      // ucGridInvoices
      //
      this.Name = "ucGridInvoices";
      this.Size = new System.Drawing.Size(982, 435);

    }
    #endregion
  }
}
