using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ClinicOffice;
using CO_DB;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using ObvaNex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Finance (issue 16), driven from frmMain's ribbon after logging on as ADM / admin: the payment
    /// editor, its allocation to the payer's invoices, and the invoices' balances in the database.
    /// </summary>
    public class FinanceTests : IDisposable
    {
        public void Dispose()
        {
            COLib.CO.LoggedOn = false;
        }

        private static object Field(object o, string Name) { return ClinicOfficeDbTests.Field(o, Name); }

        /// <summary>Lets the screen run for a while (the editor sets itself up shortly after it is shown).</summary>
        private static void Pump(int Milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(Milliseconds);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>A patient with one invoice of Total, and the clinic's payment method Cash; gives the patient and invoice.</summary>
        private static long[] PatientWithInvoice(decimal Total)
        {
            long clinic = Convert.ToInt64(SQL.Scalar("SELECT clinic_id FROM staff WHERE username = 'ADM'"));
            if (SQL.Table("SELECT 1 FROM clinicmethod WHERE clinic_id = {0}", CommandFlags.Parameters, clinic).Rows.Count == 0)
                SQL.Execute("INSERT INTO clinicmethod (clinic_id, method_id, name, is_default) VALUES ({0}, 1, 'Cash', 1)", CommandFlags.Parameters, clinic);
            long per = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', {0}, 'Ann', {1}) RETURNING id",
                CommandFlags.Parameters, clinic, "Payer" + Guid.NewGuid().ToString("N").Substring(0, 8)));
            long inv = Convert.ToInt64(SQL.Scalar("INSERT INTO invoice (per_id, clinic_id, number, total) VALUES ({0}, {1}, 'INV1', {2}) RETURNING id",
                CommandFlags.Parameters, per, clinic, Total));
            return new[] { per, inv };
        }

        private static decimal Balance(long Invoice)
        {
            return Convert.ToDecimal(SQL.Scalar("SELECT balance FROM invoice WHERE id = {0}", CommandFlags.Parameters, Invoice));
        }

        /// <summary>Clicks New › Payment and gives the editor it opens, set up for a new payment from Payer.</summary>
        private static frmEditorPayment NewPayment(frmMain Main, long Payer, decimal Amount)
        {
            Main.FindRibbonItem("bbiNewPayment").PerformClick();
            frmEditorPayment ed = Application.OpenForms.OfType<frmEditorPayment>().Single(f => f.Visible);
            Pump(700);
            ((MyPerLookupEdit)Field(ed, "edPayer")).PersonID = Payer;
            ((CalcEdit)Field(ed, "edAmount")).Value = Amount;
            return ed;
        }

        [Fact]
        public void PaymentAllocatedToAnInvoiceIsSavedAndTheInvoiceBalanceFalls()
        {
            long[] ids = PatientWithInvoice(50m);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                frmEditorPayment ed = NewPayment(main, ids[0], 80m);
                Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(ed.SaveRecord)));
                Assert.True(ed.IDData > 0);
                Assert.Equal(80m, Convert.ToDecimal(SQL.Scalar("SELECT amount FROM payment WHERE id = {0}", CommandFlags.Parameters, ed.IDData)));

                // The saved payment lists the payer's invoice; ticking it gives it all that is owed.
                var view = (GridView)Field(ed, "view1");
                var alloc = (DataTable)Field(ed, "m_tblAlloc");
                int row = alloc.Rows.IndexOf(alloc.Rows.Cast<DataRow>().Single(r => Convert.ToInt64(r["id"]) == ids[1]));
                view.FocusedRowHandle = row;
                view.SetRowCellValue(row, "done", true);
                Assert.Equal(50m, alloc.Rows[row]["value"]);
                Assert.Contains("50.00 of", ((Label)Field(ed, "lbAllocStatus")).Text);

                // More than is owed, or nothing, is set back to what is owed, as the code has it.
                view.SetRowCellValue(row, "value", 70m);
                Assert.Equal(50m, alloc.Rows[row]["value"]);
                view.SetRowCellValue(row, "value", 0m);
                Assert.Equal(50m, alloc.Rows[row]["value"]);

                Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(ed.SaveRecord)));
                Assert.Equal(0m, Balance(ids[1]));
                Assert.Equal(50m, Convert.ToDecimal(SQL.Scalar("SELECT value FROM paymentalloc WHERE pay_id = {0}", CommandFlags.Parameters, ed.IDData)));
                ed.Close();
            }
        }
    }
}
