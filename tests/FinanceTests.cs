/*
 * Drives the program's finance screens end to end under xUnit. Each test seeds its own rows with
 * SQL, logs on to the main form, and works the editors and lists by reaching their private
 * controls through reflection. It then checks both what the forms show and what the tables hold.
 * Helpers build the common fixtures (a payer with an invoice, an uninvoiced charge), open editors
 * from the ribbon or from a list's popup menu, and click ribbon buttons while collecting the
 * message boxes they raise. Dialogs are worked through callbacks handed to shared helpers or by a
 * timer in DriveDialog, and Dispose resets the logged-on flag after each test.
 */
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
    /// Finance, driven from frmMain's ribbon after logging on as ADM / admin: the payment
    /// editor, its allocation to the payer's invoices, and the invoices' balances in the database.
    /// </summary>
    public class FinanceTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test and disposes it afterwards, so clearing the
        /// flag here lets the next test's LogOn start from a logged-off state.
        /// </summary>
        public void Dispose()
        {
            // Reset even if the test failed midway, because Dispose runs after a failing test too.
            COLib.CO.LoggedOn = false;
        }

        /// <summary>
        /// Thin forwarder so the tests can read a form's private fields by name; the result is cast
        /// by each caller to the control type it expects.
        /// </summary>
        private static object Field(object o, string Name) { return ClinicOfficeDbTests.Field(o, Name); }

        /// <summary>Runs the screen until the editor has set itself up (shortly after it is shown, on a timer).</summary>
        internal static void SetUp(Form Editor)
        {
            // The cast assumes the editor declares a bool field of this name; WaitFor keeps the
            // message loop going until it turns true.
            RecordsTests.WaitFor(() => (bool)Field(Editor, "m_isInitialized"), "the editor set up");
        }

        /// <summary>A patient with one invoice of Total, and the clinic's payment method Cash; gives the patient and invoice.</summary>
        private static long[] PatientWithInvoice(decimal Total)
        {
            // The fixtures are tied to the clinic of the ADM staff member, the account the tests
            // log on with, so the screens see them.
            long clinic = Convert.ToInt64(SQL.Scalar("SELECT clinic_id FROM staff WHERE username = 'ADM'"));
            // A payment needs a method; one named Cash with method id 1 is added only when the
            // clinic has none, so repeated runs do not duplicate it.
            if (SQL.Table("SELECT 1 FROM clinicmethod WHERE clinic_id = {0}", CommandFlags.Parameters, clinic).Rows.Count == 0)
                SQL.Execute("INSERT INTO clinicmethod (clinic_id, method_id, name, is_default) VALUES ({0}, 1, 'Cash', 1)", CommandFlags.Parameters, clinic);
            // The random eight-character suffix on the last name keeps each run's payer distinct
            // from earlier ones left in the database.
            long per = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', {0}, 'Ann', {1}) RETURNING id",
                CommandFlags.Parameters, clinic, "Payer" + Guid.NewGuid().ToString("N").Substring(0, 8)));
            // The invoice number is the fixed text INV1; because it is not purely numeric it is
            // skipped by the next-number query in the invoice test.
            long inv = Convert.ToInt64(SQL.Scalar("INSERT INTO invoice (per_id, clinic_id, number, total) VALUES ({0}, {1}, 'INV1', {2}) RETURNING id",
                CommandFlags.Parameters, per, clinic, Total));
            // Index 0 is the person and index 1 the invoice; several tests use only index 0 as a
            // plain account or patient.
            return new[] { per, inv };
        }

        /// <summary>
        /// Reads the invoice's balance column as stored, so the value reflects whatever the
        /// database keeps for it after the editor saves.
        /// </summary>
        private static decimal Balance(long Invoice)
        {
            // Convert.ToDecimal would throw on DBNull, so the invoice row is expected to exist
            // with a balance.
            return Convert.ToDecimal(SQL.Scalar("SELECT balance FROM invoice WHERE id = {0}", CommandFlags.Parameters, Invoice));
        }

        /// <summary>Clicks New › Payment and gives the editor it opens, set up for a new payment from Payer.</summary>
        private static frmEditorPayment NewPayment(frmMain Main, long Payer, decimal Amount)
        {
            // The ribbon item is found by name and clicked as a user would; the editor is then
            // looked up among the open forms.
            Main.FindRibbonItem("bbiNewPayment").PerformClick();
            // Single throws when no visible payment editor, or more than one, is open, so a
            // leftover editor from another test fails here.
            frmEditorPayment ed = Application.OpenForms.OfType<frmEditorPayment>().Single(f => f.Visible);
            // Payer and amount are set only after set-up finishes, so the editor's own
            // initialisation does not overwrite them.
            SetUp(ed);
            ((MyPerLookupEdit)Field(ed, "edPayer")).PersonID = Payer;
            ((CalcEdit)Field(ed, "edAmount")).Value = Amount;
            // The editor is returned unsaved; each test decides when to save it.
            return ed;
        }

        [Fact]
        public void PaymentAllocatedToAnInvoiceIsSavedAndTheInvoiceBalanceFalls()
        {
            // Invoice of 50 against a payment of 80, so the payment is larger than what is owed.
            long[] ids = PatientWithInvoice(50m);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                frmEditorPayment ed = NewPayment(main, ids[0], 80m);
                // An empty joined string means the save raised no message box at all.
                Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(ed.SaveRecord)));
                Assert.True(ed.IDData > 0);
                // IDData is the new payment's id, read back to confirm the amount stored.
                Assert.Equal(80m, Convert.ToDecimal(SQL.Scalar("SELECT amount FROM payment WHERE id = {0}", CommandFlags.Parameters, ed.IDData)));

                // The saved payment lists the payer's invoice; ticking it gives it all that is owed.
                var view = (GridView)Field(ed, "view1");
                // m_tblAlloc is the editor's allocation table; its rows carry the invoice id, a
                // done flag and the value allocated.
                var alloc = (DataTable)Field(ed, "m_tblAlloc");
                // The table may list other invoices of the payer, so the row is found by the
                // fixture invoice's id and turned into its row index, used as the grid row handle
                // below.
                int row = alloc.Rows.IndexOf(alloc.Rows.Cast<DataRow>().Single(r => Convert.ToInt64(r["id"]) == ids[1]));
                // Focusing the row first makes the cell edits below act on the row the editor
                // treats as current.
                view.FocusedRowHandle = row;
                view.SetRowCellValue(row, "done", true);
                // Ticking allocates the smaller of owed and unallocated: min(50 owed, 80 paid) =
                // 50.
                Assert.Equal(50m, alloc.Rows[row]["value"]);
                // The status label is expected to start with the allocated total, here 50.00,
                // followed by the payment amount.
                Assert.Contains("50.00 of", ((Label)Field(ed, "lbAllocStatus")).Text);

                // More than is owed, or nothing, is set back to what is owed, as the code has it.
                view.SetRowCellValue(row, "value", 70m);
                // 70 exceeds the 50 owed, so the value is expected to return to 50.
                Assert.Equal(50m, alloc.Rows[row]["value"]);
                view.SetRowCellValue(row, "value", 0m);
                // Zero is treated the same way and comes back as the full 50 owed.
                Assert.Equal(50m, alloc.Rows[row]["value"]);

                // The second save stores the allocation of the already saved payment.
                Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(ed.SaveRecord)));
                // Invoice of 50 less 50 allocated leaves a balance of 0.
                Assert.Equal(0m, Balance(ids[1]));
                // Scalar reads the first allocation row, so this expects the single 50 allocation
                // against the payment.
                Assert.Equal(50m, Convert.ToDecimal(SQL.Scalar("SELECT value FROM paymentalloc WHERE pay_id = {0}", CommandFlags.Parameters, ed.IDData)));
                ed.Close();
            }
        }
        [Fact]
        public void PaymentNotAllocatedIsSavedAgainWithoutAnError()
        {
            // Invoice of 20 and payment of 15, but the payment is left unallocated so the invoice
            // plays no part.
            long[] ids = PatientWithInvoice(20m);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                frmEditorPayment ed = NewPayment(main, ids[0], 15m);
                ((RadioGroup)Field(ed, "rgAllocation")).SelectedIndex = 0;   // Not allocated: no allocation table is loaded
                // First save inserts the payment and sets IDData.
                Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(ed.SaveRecord)));
                ((TextEdit)Field(ed, "edReference")).Text = "Cheque 12";
                // The same editor saved again updates the stored payment rather than inserting
                // another.
                Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(ed.SaveRecord)));
                // The reference typed after the first save is found on the same row, proving the
                // second save wrote to it.
                Assert.Equal("Cheque 12", SQL.Str("SELECT reference FROM payment WHERE id = {0}", CommandFlags.Parameters, ed.IDData));
                ed.Close();
            }
        }
        /// <summary>
        /// Inserts an uninvoiced charge of quantity 1 where unit cost, net and total all equal
        /// Total, so there is no tax; Account is the billed person and Patient may be null.
        /// </summary>
        private static long Charge(long Account, long? Patient, string Description, decimal Total)
        {
            // The charge is put in the ADM user's clinic so the raise-invoices screen for that
            // user lists it.
            long clinic = Convert.ToInt64(SQL.Scalar("SELECT clinic_id FROM staff WHERE username = 'ADM'"));
            // The same parameter {4} fills unitcost, net and total, so Total=40 gives 40, 40, 40.
            return Convert.ToInt64(SQL.Scalar("INSERT INTO charge (clinic_id, per_id, patient_per_id, description, qty, unitcost, net, total) " +
                "VALUES ({0}, {1}, {2}, {3}, 1, {4}, {4}, {4}) RETURNING id", CommandFlags.Parameters, clinic, Account, Patient, Description, Total));
        }

        [Fact]
        public void RaiseInvoicesPutsTheTickedChargesOfAnAccountOnOneInvoice()
        {
            // Two separate accounts; only each person id is kept, the 1.00 invoices are
            // incidental.
            long a = PatientWithInvoice(1m)[0], b = PatientWithInvoice(1m)[0];
            // Account a gets 40 with a patient and 25 with none; account b gets 30, so raising a's
            // charges alone should leave c3 untouched.
            long c1 = Charge(a, a, "Consultation", 40m), c2 = Charge(a, null, "Brace", 25m), c3 = Charge(b, b, "X-ray", 30m);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                main.FindRibbonItem("bbiViewRaiseInvoices").PerformClick();
                // The form is matched by type name, so the test does not reference its type
                // directly.
                Form frm = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "frmRaiseInvoices");
                // The list is filled after the form opens; m_initialized turning true means
                // m_tblCharges is ready.
                RecordsTests.WaitFor(() => (bool)Field(frm, "m_initialized"), "the charges listed");
                var charges = (DataTable)Field(frm, "m_tblCharges");
                // Other charges left in the database may also be listed, so only the three seeded
                // here are checked.
                DataRow[] rows = charges.Rows.Cast<DataRow>().Where(r => new[] { c1, c2, c3 }.Contains((long)r["id"])).ToArray();
                Assert.Equal(3, rows.Length);
                // Every listed charge starts ticked for raising.
                Assert.All(rows, r => Assert.True((bool)r["raise"]));

                // Nothing ticked: nothing can be raised.
                frm.GetType().GetMethod("lbUntickAll_LinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(frm, new object[] { null, null });
                // With every charge unticked the Raise button is expected to be disabled.
                Assert.False(((SimpleButton)Field(frm, "btRaise")).Enabled);

                // The account's charges, ticked from its row's menu, go on one invoice of their total.
                var view = (GridView)Field(frm, "gridView1");
                // The grid shows the DefaultView's order, so c1's index is taken from that view
                // rather than from the table's rows.
                view.FocusedRowHandle = charges.DefaultView.Cast<DataRowView>().ToList().FindIndex(v => (long)v["id"] == c1);
                ((ToolStripMenuItem)Field(frm, "miTickFor")).PerformClick();
                ((SimpleButton)Field(frm, "btRaise")).PerformClick();
                // The invoice id is read back from the charge to find which invoice the raise
                // created.
                long inv = Convert.ToInt64(SQL.Scalar("SELECT inv_id FROM charge WHERE id = {0}", CommandFlags.Parameters, c1));
                // c2 has no patient but the same account, so it must land on the same invoice as
                // c1.
                Assert.Equal(inv, Convert.ToInt64(SQL.Scalar("SELECT inv_id FROM charge WHERE id = {0}", CommandFlags.Parameters, c2)));
                // 40 + 25 = 65, and the invoice belongs to account a.
                Assert.Equal(65m, Convert.ToDecimal(SQL.Scalar("SELECT total FROM invoice WHERE id = {0} AND per_id = {1}", CommandFlags.Parameters, inv, a)));
                // inv_desc is expected to be filled from the charge's own description.
                Assert.Equal("Consultation", SQL.Str("SELECT inv_desc FROM charge WHERE id = {0}", CommandFlags.Parameters, c1));
                // c3 belongs to account b and was not ticked, so its inv_id stays DBNull.
                Assert.True(SQL.Scalar("SELECT inv_id FROM charge WHERE id = {0}", CommandFlags.Parameters, c3) is DBNull);

                // The list now holds only the other account's charge.
                charges = (DataTable)Field(frm, "m_tblCharges");
                // Of the three seeded charges only c3 remains listed, since c1 and c2 are now
                // invoiced.
                Assert.Equal(new[] { c3 }, charges.Rows.Cast<DataRow>().Select(r => (long)r["id"]).Where(id => new[] { c1, c2, c3 }.Contains(id)));
                frm.Close();
            }
        }
        [Fact]
        public void NewInvoiceIsSavedWithTheNextNumberAndOpensAgainWithWhatIsOwed()
        {
            // Only the person is needed as the account to invoice.
            long per = PatientWithInvoice(1m)[0];
            using (frmMain main = AdminToolsTests.LogOn())
            {
                main.FindRibbonItem("bbiNewInvoice").PerformClick();
                frmEditorInvoice ed = Application.OpenForms.OfType<frmEditorInvoice>().Single(f => f.Visible);
                SetUp(ed);
                // The editor proposes the number when it opens; it is kept to find the stored
                // invoice.
                string number = ((TextEdit)Field(ed, "edNumber")).Text;
                // Expected number is the highest purely numeric invoice number plus one, or 1 when
                // there are none; e.g. numbers 7 and INV1 give 8.
                Assert.Equal(number, SQL.Str("SELECT (COALESCE(MAX(number::bigint), 0) + 1)::varchar FROM invoice WHERE number ~ '^[0-9]+$'"));
                // Save && Close with no account gets the form's message, stores nothing and keeps the window.
                Func<frmEditorInvoice, string> save = e => string.Join("|", ClickEditorButton(e, "Save"));
                // Save && Close without an account is expected to raise exactly this one message.
                Assert.Equal(new[] { "Please enter the account to invoice." }, ClickEditorButton(ed, "Save && Close"));
                // Not disposed means the window stayed open after the failed save.
                Assert.False(ed.IsDisposed);
                // Nothing was stored under the proposed number.
                Assert.Equal(0L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM invoice WHERE number = {0}", CommandFlags.Parameters, number)));
                ((MyPerLookupEdit)Field(ed, "edAccount")).PersonID = per;
                ((CalcEdit)Field(ed, "edTotal")).Value = 120m;
                // Save leaves the editor open, so IDData can be read from it next.
                Assert.Equal("", save(ed));
                long id = ed.IDData;
                // With nothing paid the balance equals the total of 120, and the row must match
                // the chosen account and proposed number.
                Assert.Equal(120m, Convert.ToDecimal(SQL.Scalar("SELECT balance FROM invoice WHERE id = {0} AND per_id = {1} AND number = {2}", CommandFlags.Parameters, id, per, number)));
                ed.Close();

                // Opened again, through the controller as the program opens a record: what is paid and owed.
                SQL.Execute("UPDATE invoice SET paid = 20 WHERE id = {0}", CommandFlags.Parameters, id);
                // Opened through the same static entry point the program uses to open a stored
                // record by type and id.
                frmEditorBaseRec.OpenRecord(eRecordType.Invoice, id);
                ed = Application.OpenForms.OfType<frmEditorInvoice>().Single(f => f.Visible);
                SetUp(ed);
                // 120 total less 20 paid = 100 owed.
                Assert.Equal("Paid 20.00, owed 100.00", ((Label)Field(ed, "lbPaid")).Text);
                // A stored invoice is saved again (its balance is the database's to compute).
                ((MemoEdit)Field(ed, "edNotes")).Text = "Second visit";
                // Saving the stored invoice again must raise no message.
                Assert.Equal("", save(ed));
                // The notes change shows the second save updated the same row.
                Assert.Equal("Second visit", SQL.Str("SELECT notes FROM invoice WHERE id = {0}", CommandFlags.Parameters, id));
                ed.Close();
            }
        }

        [Fact]
        public void PurchaseOrderFromTheFrameIsSavedWithItsPricedLines()
        {
            // Random tag keeps the item code, supplier name and PO number unique for this run.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            // Item at 4.50 with 20% tax, used to check the line's pricing.
            long item = Convert.ToInt64(SQL.Scalar("INSERT INTO item (code, description, unitcost, taxpercent) VALUES ({0}, 'Gloves', 4.50, 20) RETURNING id", CommandFlags.Parameters, "G" + tag));
            // Kind 'C' with an address so the supplier fills the editor's address box.
            long supplier = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname, address1, towncity) VALUES ('C', 1, 'Sue', {0}, '1 Mill Lane', 'York') RETURNING id",
                CommandFlags.Parameters, "Supplies" + tag));
            // A purchase order already holding the number this test will type, to trigger the
            // number clash.
            SQL.Execute("INSERT INTO po (clinic_id, number) VALUES (1, {0})", CommandFlags.Parameters, "PO" + tag);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                // The editor is opened through the list's New menu item rather than the ribbon.
                frmEditorPO ed = NewFromList<ucGridPOs, frmEditorPO>(main, "bbiNavPurchaseOrders");
                SetUp(ed);

                // The supplier gives the address; a line of three of the item is priced from it.
                ((MyPerLookupEdit)Field(ed, "edSupplier")).PersonID = supplier;
                // Expected address is first and last name, then each address line, separated by
                // new lines.
                Assert.Equal("Sue Supplies" + tag + Environment.NewLine + "1 Mill Lane" + Environment.NewLine + "York", ((MemoEdit)Field(ed, "edAddress")).Text);
                ((ToolStripMenuItem)Field(ed, "miNewLine")).PerformClick();
                // Lines are added with the grid's context-menu item; the new line is the focused
                // row.
                var view = (GridView)Field(ed, "view1");
                view.SetRowCellValue(view.FocusedRowHandle, "item_id", item);
                // The cell's formatted value is read, which shows the lookup's display text rather
                // than the stored id.
                Assert.Equal("G" + tag, ((DataGridView)Field(ed, "grid1")).Rows[view.FocusedRowHandle].Cells["item_id"].FormattedValue);   // the item's code, not its id
                view.SetRowCellValue(view.FocusedRowHandle, "quantity", 3);
                // Three at 4.50 gives 13.50 net, 20% tax 2.70, total 16.20.
                Assert.Equal(16.20m, Convert.ToDecimal(((TextEdit)Field(ed, "edTotal")).EditValue));

                // A number another order has gets the form's message and the next free number.
                ((ButtonEdit)Field(ed, "edPONum")).Text = "PO" + tag;
                // The next number is taken before saving so it can be compared with the one the
                // editor falls back to.
                string next = CO_DB.cPo.NextNumber();
                // The clash is reported in a box answered OK, and the order is saved under the
                // next free number instead.
                Assert.Equal(new[] { "The PO number \"PO" + tag + "\" is missing or in use by another purchase order. The order is saved as number " + next + "." },
                    ClinicOfficeDbTests.AnswerBoxes(ed.SaveRecord, DialogResult.OK));
                // Read back by the saved id to check the header figures.
                DataTable po = SQL.Table("SELECT id, number, supplier_id, net, tax, total FROM po WHERE id = {0}", CommandFlags.Parameters, ed.IDData);
                // Skip(1) drops the id, leaving number, supplier, net 13.50, tax 2.70 and total
                // 16.20.
                Assert.Equal(new object[] { next, supplier, 13.50m, 2.70m, 16.20m }, po.Rows[0].ItemArray.Skip(1).ToArray());
                // The line keeps the item's description, the quantity 3 and the taxed total 16.20.
                Assert.Equal("Gloves|3|16.20", string.Join("|", SQL.Table("SELECT description, quantity, total FROM poline WHERE po_id = {0}", CommandFlags.Parameters, ed.IDData).Rows[0].ItemArray));
                ed.Close();
            }
        }

        [Fact]
        public void QuoteFromTheQuotesListIsSavedWithItsLinesAndListed()
        {
            // Random tag keeps the item code and patient name unique for this run.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            // Item at 200 with 20% tax.
            long item = Convert.ToInt64(SQL.Scalar("INSERT INTO item (code, description, unitcost, taxpercent) VALUES ({0}, 'Crown', 200, 20) RETURNING id", CommandFlags.Parameters, "Q" + tag));
            long patient = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Quin', {0}) RETURNING id", CommandFlags.Parameters, "Quote" + tag));
            using (frmMain main = AdminToolsTests.LogOn())
            {
                // The quote editor is opened from the quotes list's New menu; the list frame is
                // kept to check it later.
                frmEditorQuote ed = NewFromList<ucGridQuotes, frmEditorQuote>(main, "bbiNavQuotes");
                // Kept before the editor work so the list can be refreshed after the quote is
                // saved.
                var grid = (ucGridQuotes)main.CurrentFrame;
                // A new quote is ready once its lines table exists and its title starts with New.
                RecordsTests.WaitFor(() => ed.tblLines != null && ed.Text.StartsWith("New"), "the new quote set up");

                // An invoice of a quote not yet saved gets the editor's message.
                var raise = ed.ribbonControl1.Manager.Items.OfType<DevExpress.XtraBars.BarItem>().Single(i => i.Caption == "Raise Invoice");
                // Before saving, raising an invoice is refused with this message.
                Assert.Equal(new[] { "Quote must be saved first" }, ClinicOfficeDbTests.AnswerBoxes(raise.PerformClick, DialogResult.OK));

                // The patient is the recipient too; a line of two of the item is priced from it.
                ((MyPerLookupEdit)Field(ed, "edPatient")).PersonID = patient;
                ((ButtonEdit)Field(ed, "edQuoteNum")).PerformClick(new DevExpress.XtraEditors.Controls.EditorButton());
                ((ToolStripMenuItem)Field(ed, "miNewLine")).PerformClick();
                // Lines are added and priced on the focused grid row, as in the purchase-order
                // test.
                var view = (GridView)Field(ed, "view1");
                view.SetRowCellValue(view.FocusedRowHandle, "item_id", item);
                // Here the lookup displays the item's description where the purchase-order grid
                // shows its code.
                Assert.Equal("Crown", ((DataGridView)Field(ed, "grid1")).Rows[view.FocusedRowHandle].Cells["item_id"].FormattedValue);   // the item's name, not its id
                view.SetRowCellValue(view.FocusedRowHandle, "quantity", 2);
                // Two at 200 gives 400 net, plus 20% tax 80, total 480.00.
                Assert.Equal("480.00", ((TextEdit)Field(ed, "edTotal")).Text);
                // Saving sets IDData for the checks on the stored quote.
                ed.SaveRecord();

                // The row is fetched by the saved id; quote_number is read but not compared.
                DataRow q = SQL.Row("SELECT per_id, recipient_per_id, total, taxtotal, quote_number FROM quote WHERE id = {0}", SQL.Return.No, CommandFlags.Parameters, ed.IDData);
                // Take(4) leaves out quote_number; the patient is stored as both owner and
                // recipient, with total 480 and tax 80.
                Assert.Equal(new object[] { patient, patient, 480.00m, 80.00m }, q.ItemArray.Take(4).ToArray());
                // The stored line holds quantity 2, net 400 and total 480.
                Assert.Equal("Crown|2.00|400.00|480.00", string.Join("|", SQL.Table("SELECT description, quantity, net, total FROM quoteline WHERE quote_id = {0}",
                    CommandFlags.Parameters, ed.IDData).Rows[0].ItemArray));

                // A stored line deleted, the staff check (run as the staff cell is left) passes it by; the line is then put back.
                ((ToolStripMenuItem)Field(ed, "miDeleteLine")).PerformClick();
                // The logged-on staff member becomes the quote's staff.
                long adm = Convert.ToInt64(SQL.Scalar("SELECT id FROM staff WHERE username = 'ADM'"));
                ((MyGridLookupEdit)Field(ed, "edStaff")).EditValue = adm;
                // The private staff check is wrapped so it can be run directly and again later
                // under AnswerBoxes.
                Action check = () => typeof(frmEditorQuote).GetMethod("CheckStaffConsistency", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(ed, null);
                // With the only stored line deleted, the check is expected to ask nothing.
                check();
                // RejectChanges undoes the deletion, putting the stored line back for the next
                // step.
                ed.tblLines.RejectChanges();

                // Its item owned by other staff, it is asked about; Yes gives it the quote's staff, and a line of an unowned item keeps its own.
                RecordsTests.WaitFor(() => !((System.Windows.Forms.Timer)Field(ed, "m_timerStaffConsistency")).Enabled, "the check the form runs once shown");
                // A second staff member, who will own the item.
                long other = Convert.ToInt64(SQL.Scalar("INSERT INTO staff (clinic_id, username, name) VALUES (1, 'QSO', 'Quote Other') RETURNING id"));
                // Owning the item links its lines to another staff member, which the check is
                // expected to question.
                SQL.Execute("UPDATE item SET owner_staff_id = {0} WHERE id = {1}", CommandFlags.Parameters, other, item);
                ((ToolStripMenuItem)Field(ed, "miNewLine")).PerformClick();
                // A second line with a new item that has no owner.
                view.SetRowCellValue(view.FocusedRowHandle, "item_id", Convert.ToInt64(SQL.Scalar("INSERT INTO item (code, description) VALUES ({0}, 'Post') RETURNING id", CommandFlags.Parameters, "U" + tag)));
                // The second line is given the other staff member directly.
                view.SetRowCellValue(view.FocusedRowHandle, "staff_id", other);
                Assert.Equal(new[] { "Do you want to update the staff on the following lines to " + ((MyGridLookupEdit)Field(ed, "edStaff")).Text + ": 1 ? " },
                    ClinicOfficeDbTests.AnswerBoxes(check, DialogResult.Yes));
                Assert.Equal(new object[] { adm, other }, ed.tblLines.Rows.Cast<DataRow>().Select(r => r["staff_id"]).ToArray());
                // Undoing the changes leaves only the saved line for the invoice step.
                ed.tblLines.RejectChanges();
                // The ownership and the extra staff member are removed so later tests see the
                // previous state.
                SQL.Execute("UPDATE item SET owner_staff_id = NULL WHERE id = {0}; DELETE FROM staff WHERE id = {1}", CommandFlags.Parameters, item, other);
                // Totals are recomputed after the lines were rolled back.
                ed.UpdateTotals();

                // The saved quote's lines go on an invoice to the patient, which opens; the quote then reads as accepted.
                raise.PerformClick();
                // Raising opens the invoice editor for the new invoice.
                frmEditorInvoice inv = Application.OpenForms.OfType<frmEditorInvoice>().Single(f => f.Visible);
                // The invoice carries the quote's 480 total and belongs to the patient.
                Assert.Equal(480.00m, SQL.Scalar("SELECT total FROM invoice WHERE id = {0} AND per_id = {1}", CommandFlags.Parameters, inv.IDData, patient));
                // The quote line becomes one charge on the invoice.
                Assert.Equal("Crown|2.00|480.00", string.Join("|", SQL.Table("SELECT description, qty, total FROM charge WHERE inv_id = {0}", CommandFlags.Parameters, inv.IDData).Rows[0].ItemArray));
                // The status label updates after the raise, so it is waited for rather than read
                // at once.
                RecordsTests.WaitFor(() => ((LabelControl)Field(ed, "lbQuoteStatus")).Text.StartsWith("Accepted (transfered to invoice #"), "the quote accepted");
                inv.Close();
                ed.Close();
                // The list reloads on activation; the new quote then appears by patient name.
                grid.OnActivated();
                RecordsTests.WaitFor(() => grid.GridTable.Select("patient_name = 'Quin Quote" + tag + "'").Length == 1, "the quote in the list");
            }
        }

        [Fact]
        public void QuickTransactionRecordsTheInvoiceAndThePartPayment()
        {
            // Random tag keeps the item code unique.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            // Item at 100 plus 20% tax with one in stock, so a quantity of 2 triggers the stock
            // question.
            long item = Convert.ToInt64(SQL.Scalar("INSERT INTO item (code, description, unitcost, taxpercent, stock) VALUES ({0}, 'Splint', 100, 20, 1) RETURNING id", CommandFlags.Parameters, "T" + tag));
            // An account with a zero invoice; only the person id is used.
            long client = PatientWithInvoice(0m)[0];
            // An unallocated credit of 30 (negative amount) and an unallocated payment of 10 for
            // the client.
            SQL.Execute("INSERT INTO payment (per_id, amount) VALUES ({0}, -30), ({0}, 10)", CommandFlags.Parameters, client);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                // Two of an item with one in stock get the form's question; No leaves the form open and nothing stored.
                var boxes = DiaryTests.WithDialog<frmQuickTransaction>(main.FindRibbonItem("bbiNewQuickTransaction").PerformClick, f =>
                {
                    f.edClient.PersonID = client;
                    ((ToolStripMenuItem)Field(f, "miNewLine")).PerformClick();
                    var view = (GridView)Field(f, "view1");
                    view.SetRowCellValue(view.FocusedRowHandle, "item_id", item);
                    view.SetRowCellValue(view.FocusedRowHandle, "quantity", 2);
                    // The client's 30.00 credit comes off the 240.00 while its box is ticked, once, and goes back when unticked.
                    var credits = (CheckEdit)Field(f, "cbUnallocCredits");
                    var nets = new List<decimal>();
                    // Each pass flips the box and records the net total: from unticked, 2 x 120 =
                    // 240 less 30 credit = 210, then 240, then 210 again, so the credit is not
                    // taken twice.
                    for (int i = 0; i < 3; i++) { credits.Checked = !credits.Checked; nets.Add(f.Inv.m_InvDoc.NetTotal); }
                    Assert.Equal(new[] { 210m, 240m, 210m }, nets);
                    // Left unticked so the payment step starts from no credit.
                    credits.Checked = false;
                    // The 10.00 payment alone, against the 30.00 credit, gets the form's message; the form stays open.
                    var payments = (CheckEdit)Field(f, "cbUnallocPayments");
                    // Ticking only the payments gives 10 against a 30 credit, which the form
                    // refuses with its first message.
                    payments.Checked = true;
                    ((SimpleButton)Field(f, "btOK")).PerformClick();
                    // Unticked, OK now reaches the stock question; No keeps the form open.
                    payments.Checked = false;
                    ((SimpleButton)Field(f, "btOK")).PerformClick();
                    // Guard so the steps below run only while the dialog is still open, not after
                    // an OK closed it.
                    if (f.DialogResult == DialogResult.OK) return;
                    // One of the item fits the single unit in stock, so the save no longer asks.
                    view.SetRowCellValue(view.FocusedRowHandle, "quantity", 1);
                    // A line stored before (accepted) and deleted is passed over by the discount and the save; 10% comes off the line.
                    ((ToolStripMenuItem)Field(f, "miNewLine")).PerformClick();
                    view.SetRowCellValue(view.FocusedRowHandle, "item_id", item);
                    // AcceptChanges makes the second line look stored, so deleting it marks it
                    // deleted instead of removing it.
                    f.tblLines.AcceptChanges();
                    ((ToolStripMenuItem)Field(f, "miDeleteLine")).PerformClick();
                    // The deleted line is skipped: 10% off the one line's 120 gives 108.
                    f.edDiscPerc.Value = 10m;
                    // The total is read through the form's invoice document, which holds the
                    // computed figures.
                    Assert.Equal(108m, f.Inv.m_InvDoc.InvoiceTotal);
                    // Discount cleared so the saved invoice has the full 120.
                    f.edDiscPerc.Value = 0m;
                    // The third payment option with a part payment of 50 in method 1, the Cash
                    // method the fixture ensures.
                    f.rgPayOptions.SelectedIndex = 2;
                    f.edPayAmt.Value = 50m;
                    f.edPayMethod.EditValue = 1L;
                    ((SimpleButton)Field(f, "btOK")).PerformClick();
                }, DialogResult.OK, DialogResult.No, DialogResult.OK);
                // The three boxes in order are answered OK, No, OK: the payment refusal, the stock
                // question and the deletion notice.
                Assert.Equal(new[] { "Must chose an unallocated credit or leave payment amount at zero.", "Insufficient stock to save. Do you want to use negative stock?", "Line item deleted." }, boxes);
            }
            // The quick transaction's invoice is found by the client and its expected notes text.
            DataRow inv = SQL.Row("SELECT id, total, paid, balance FROM invoice WHERE per_id = {0} AND notes = 'Quick transaction'", SQL.Return.No, CommandFlags.Parameters, client);
            // Total 120, paid 50, balance 120 - 50 = 70.
            Assert.Equal(new object[] { 120.00m, 50.00m, 70.00m }, inv.ItemArray.Skip(1).ToArray());
            // One charge for the single item: quantity 1, total 120.
            Assert.Equal("Splint|1.00|120.00", string.Join("|", SQL.Table("SELECT description, qty, total FROM charge WHERE inv_id = {0}", CommandFlags.Parameters, inv["id"]).Rows[0].ItemArray));
            // The 50 payment is linked to the invoice through invoice_id.
            Assert.Equal(50.00m, SQL.Scalar("SELECT amount FROM payment WHERE invoice_id = {0}", CommandFlags.Parameters, inv["id"]));
            // One in stock less one sold leaves 0; the boxed Scalar is compared with an int.
            Assert.Equal(0, SQL.Scalar("SELECT stock FROM item WHERE id = {0}", CommandFlags.Parameters, item));
        }

        /// <summary>Clicks the editor's ribbon button of the caption (Save, Save && Close...); gives the texts of the boxes it shows, answered OK.</summary>
        private static List<string> ClickEditorButton(frmEditorBaseRec Editor, string Caption)
        {
            // Single requires exactly one ribbon item with that caption in the editor's bar
            // manager.
            var item = Editor.ribbonControl1.Manager.Items.OfType<DevExpress.XtraBars.BarItem>().Single(i => i.Caption == Caption);
            // Every box the click raises is answered OK, and their texts come back in order; an
            // empty list means none appeared.
            return ClinicOfficeDbTests.AnswerBoxes(item.PerformClick, DialogResult.OK);
        }

        /// <summary>Selects the row of the record in the mounted list and clicks Open in its menu; gives the editor it opens, set up.</summary>
        private static TEditor OpenFromList<TEditor>(frmMain Main, long ID) where TEditor : frmEditorBaseRec
        {
            // The list is the frame currently mounted in the main form, cast to the shared grid
            // base.
            var grid = (ucGrid2Base)Main.CurrentFrame;
            // Waits until the list holds exactly one row with that id, since it may load after
            // mounting.
            RecordsTests.WaitFor(() => grid.GridTable.Select("id = " + ID).Length == 1, "the record in the list");
            // Selection sets the record the Open menu item acts on.
            grid.SelectRow(ID);
            // The popup menu is read from ucGrid2Base itself because reflection does not return a
            // base class's private fields when asked on the derived type.
            var menu = (ContextMenuStrip)typeof(ucGrid2Base).GetField("m_popupMenu", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(grid);
            menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Open").PerformClick();
            // The opened editor is set up before it is handed back, unlike NewFromList.
            TEditor ed = Application.OpenForms.OfType<TEditor>().Single(f => f.Visible);
            SetUp(ed);
            return ed;
        }

        [Fact]
        public void NewItemIsListedInItemsOfferedToTheFinanceScreensAndOpensAgainFromTheList()
        {
            // Random code keeps the item unique and is used to find it afterwards.
            string code = "I" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The ADM staff id becomes the item's owner.
            long staff = Convert.ToInt64(SQL.Scalar("SELECT id FROM staff WHERE username = 'ADM'"));
            using (frmMain main = AdminToolsTests.LogOn())
            {
                main.FindRibbonItem("bbiNewItem").PerformClick();
                frmEditorItem ed = Application.OpenForms.OfType<frmEditorItem>().Single(f => f.Visible);
                SetUp(ed);
                // An item with no description gets the editor's message and is not stored.
                ((TextEdit)Field(ed, "edCode")).Text = code;
                // The code alone is not enough; the description is required.
                Assert.Equal(new[] { "Please enter the item's description." }, ClickEditorButton(ed, "Save && Close"));
                // Nothing stored under the code after the refused save.
                Assert.Equal(0L, SQL.Scalar("SELECT count(*) FROM item WHERE code = {0}", CommandFlags.Parameters, code));

                ((TextEdit)Field(ed, "edDescription")).Text = "Bandage " + code;
                ((TextEdit)Field(ed, "edCategory")).Text = "Dressings";
                ((CalcEdit)Field(ed, "edUnitCost")).Value = 12.5m;
                ((CalcEdit)Field(ed, "edTaxPercent")).Value = 20m;
                ((TextEdit)Field(ed, "edStock")).Text = "7";
                ((MyGridLookupEdit)Field(ed, "edOwner")).EditValue = staff;
                // A clean Save && Close raises no box and disposes the editor.
                Assert.Empty(ClickEditorButton(ed, "Save && Close"));
                Assert.True(ed.IsDisposed);
                DataRow item = SQL.Row("SELECT id, description, category, unitcost, taxpercent, active, stock, owner_staff_id FROM item WHERE code = {0}", SQL.Return.No, CommandFlags.Parameters, code);
                // Skip(1) drops the id; the item is expected to be active by default, with 7 in
                // stock and ADM as owner.
                Assert.Equal(new object[] { "Bandage " + code, "Dressings", 12.50m, 20.00m, true, 7, staff }, item.ItemArray.Skip(1).ToArray());
                long id = (long)item["id"];
                // The charge, quick transaction (invoice), quote and purchase-order lines choose it from these lists.
                Assert.Equal(1L, SQL.Scalar("SELECT count(*) FROM item WHERE active AND id = {0}", CommandFlags.Parameters, id));
                // The cached items lookup used by the line grids must hold the new item.
                Assert.Equal(1, RalsaVan.Common.CachedItemsLookupTable().Select("item_id = " + id).Length);
                // The fee view lists it, not discontinued, with its 12.50 unit cost as the fee.
                Assert.Equal(12.50m, SQL.Scalar("SELECT fee FROM custom.view_fee_desc WHERE id = {0} AND discontinued = 0", CommandFlags.Parameters, id));

                // Items lists it; opened from the list, it shows what was saved.
                main.FindRibbonItem("bbiNavItems").PerformClick();
                // The items list is mounted before opening the record from it.
                ed = OpenFromList<frmEditorItem>(main, id);
                // The four text boxes show code, description, category and the stock as text.
                Assert.Equal(new[] { code, "Bandage " + code, "Dressings", "7" }, new[] { "edCode", "edDescription", "edCategory", "edStock" }.Select(n => ((TextEdit)Field(ed, n)).Text));
                Assert.Equal(12.5m, ((CalcEdit)Field(ed, "edUnitCost")).Value);
                Assert.Equal(staff, ((MyGridLookupEdit)Field(ed, "edOwner")).EditValue);
                ed.Close();
            }
        }

        [Fact]
        public void NewCreditNoteIsListedInCreditNotesAndCountsOnThePersonsAccount()
        {
            // Person with an invoice of 100, so the account balance starts at 100.
            long per = PatientWithInvoice(100m)[0];
            using (frmMain main = AdminToolsTests.LogOn())
            {
                main.FindRibbonItem("bbiNewCredit").PerformClick();
                frmEditorCredit ed = Application.OpenForms.OfType<frmEditorCredit>().Single(f => f.Visible);
                SetUp(ed);
                // The proposed credit number, kept to look the note up.
                string number = ((TextEdit)Field(ed, "edNumber")).Text;
                // A credit note for no one gets the editor's message and is not stored.
                ((CalcEdit)Field(ed, "edTotal")).Value = -30m;
                // A credit with no person is refused with this message and nothing is stored.
                Assert.Equal(new[] { "Please enter the person to credit." }, ClickEditorButton(ed, "Save"));
                Assert.Equal(0L, SQL.Scalar("SELECT count(*) FROM credit WHERE number = {0}", CommandFlags.Parameters, number));

                ((MyPerLookupEdit)Field(ed, "edPerson")).PersonID = per;
                Assert.Empty(ClickEditorButton(ed, "Save && Close"));
                // The stored note is found by person, number and the -30 total; Convert.ToInt64
                // fails if none matches.
                long id = Convert.ToInt64(SQL.Scalar("SELECT id FROM credit WHERE per_id = {0} AND number = {1} AND total = -30", CommandFlags.Parameters, per, number));
                // 100 owed less 30 credit = 70.
                Assert.Equal(70m, new cPer(per).AccountBalance);

                // Credit Notes lists it; opened from the list, it shows what was saved.
                main.FindRibbonItem("bbiNavCredits").PerformClick();
                // The credit notes list is mounted first, then the note is opened from it.
                ed = OpenFromList<frmEditorCredit>(main, id);
                Assert.Equal(per, ((MyPerLookupEdit)Field(ed, "edPerson")).PersonID);
                Assert.Equal(-30m, ((CalcEdit)Field(ed, "edTotal")).Value);
                ed.Close();
            }
        }

        /// <summary>Mounts the list of the navigation item and clicks New in its menu; gives the editor it opens.</summary>
        private static TEditor NewFromList<TGrid, TEditor>(frmMain Main, string NavItem) where TEditor : Form
        {
            ((DevExpress.XtraBars.BarItem)Field(Main, NavItem)).PerformClick();
            // IsType both asserts the mounted frame's type and casts it.
            var grid = Assert.IsType<TGrid>(Main.CurrentFrame);
            // As in OpenFromList, the private menu is declared on ucGrid2Base and read through
            // that type.
            var menu = (ContextMenuStrip)typeof(ucGrid2Base).GetField("m_popupMenu", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(grid);
            menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "New").PerformClick();
            // Set-up is left to the caller, which waits on its own condition.
            return Application.OpenForms.OfType<TEditor>().Single(f => f.Visible);
        }

        /// <summary>
        /// Clicks the ribbon item and, while the dialog it opens is up, calls Step on each tick with
        /// the open forms until Step says it is done (Step asserts nothing: it runs in the dialog's
        /// loop); after 30 s every form it saw open, but Main, is closed.
        /// </summary>
        private static void DriveDialog(frmMain Main, string Item, Func<Form[], bool> Step)
        {
            // Deadline measured from the call; once passed, each tick cancels the open forms
            // instead of stepping.
            DateTime end = DateTime.Now.AddSeconds(30);
            // Every form seen open is remembered so the timeout can close nested dialogs too.
            var seen = new HashSet<Form>();
            // The timer is disposed when the click returns, after the dialog it opened has closed.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // Once Step returns true it is not called again, even though ticks go on until the
                // dialog closes.
                bool done = false;
                // Ticks are delivered by the modal dialog's own message loop, so Step runs while
                // PerformClick below is still blocked.
                timer.Tick += (s, e) =>
                {
                    // Main is excluded and only visible forms are passed to Step.
                    Form[] open = Application.OpenForms.Cast<Form>().Where(f => f != Main && f.Visible).ToArray();
                    // Forms are added on every tick, so any that appeared later are cancelled on
                    // timeout too.
                    seen.UnionWith(open);
                    // Setting DialogResult on a modal form closes it, ending its loop.
                    if (DateTime.Now > end)
                        foreach (Form f in seen.Where(f => !f.IsDisposed)) f.DialogResult = DialogResult.Cancel;
                    else if (!done)
                        done = Step(open);
                };
                // Started before the click because the click does not return until the dialog
                // closes.
                timer.Start();
                // Opens the dialog; control comes back only when it closes.
                Main.FindRibbonItem(Item).PerformClick();
            }
        }

        [Fact]
        public void TeamsStoreTheStaffMovedIntoATeam()
        {
            // Existing teams and members are cleared so the membership lists hold only this test's
            // data.
            SQL.Execute("DELETE FROM team_member; DELETE FROM team");
            // Surgery is the only team when the form opens, so it is the one shown.
            SQL.Execute("INSERT INTO team (name) VALUES ('Surgery')");
            // Set inside Step and asserted afterwards, since Step itself asserts nothing.
            bool moved = false;
            using (frmMain main = AdminToolsTests.LogOn())
            {
                // The closure returns false until the form's lists are ready, so it is retried on
                // later ticks.
                DriveDialog(main, "bbiViewTeamMembership", open =>
                {
                    // The membership form is found among the open forms passed in by the timer.
                    var membership = open.OfType<frmMembership>().FirstOrDefault();
                    // The team's lists are shown as the form opens: every staff member goes in, and OK stores them.
                    if (membership == null || membership.NonMemberIDs.Count == 0)
                        return false;
                    ((SimpleButton)Field(membership, "btAddAll")).PerformClick();
                    // Records whether Add All emptied the non-member list, for the assertion after
                    // the dialog closes.
                    moved = membership.NonMemberIDs.Count == 0;
                    // A new team is picked at once with the staff to move in; from the loop, for its name box.
                    membership.BeginInvoke((Action)(() =>
                    {
                        // The new group's name dialog is answered from its own loop by WithDialog;
                        // adding all staff to the new team follows.
                        DiaryTests.WithDialog<frmQuickText>(((SimpleButton)Field(membership, "btNewGroup")).PerformClick, q =>
                        {
                            ((TextEdit)Field(q, "edText")).Text = "Physio";
                            ((SimpleButton)Field(q, "btOK")).PerformClick();
                        });
                        ((SimpleButton)Field(membership, "btAddAll")).PerformClick();
                        ((SimpleButton)Field(membership, "btOK")).PerformClick();
                    }));
                    // Returning true stops further Step calls before the queued action opens the
                    // nested dialog.
                    return true;
                });
            }
            // Every staff member had moved out of the non-member list.
            Assert.True(moved);
            // All staff ids in order, which each team must match exactly.
            var staff = SQL.Table("SELECT id FROM staff ORDER BY id").Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["id"])).ToList();
            // Both the pre-existing team and the new one must hold every staff member.
            foreach (string name in new[] { "Surgery", "Physio" })
                Assert.Equal(staff, SQL.Table("SELECT staff_id FROM team_member m JOIN team t ON t.id = m.team_id WHERE t.name = {0} ORDER BY staff_id", CommandFlags.Parameters, name).Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["staff_id"])));
        }
    
        [Fact]
        public void PeopleMembershipNewGroupStartsEmptyAndRemoveAllEmptiesTheGroup()
        {
            // Nothing in the program opens frmPerMembership: its owner keeps the groups' members, here in memory.
            var stored = new Dictionary<long, List<long>> { { 1, new List<long> { 1, 2, 3 } } };
            using (var frm = new frmPerMembership())
            {
                // At start-up the form gets a single group, id 1.
                frm.OnInitData += () => { frm.AddGroup(1, "Yoga"); return 0; };
                // With one stored group the new one gets id 2 and an empty member list.
                frm.OnNewGroup += (string Name, out long ID) => { ID = stored.Count + 1; stored[ID] = new List<long>(); return 0; };
                // Builds the member table the form expects from the stored ids; every member gets
                // the same placeholder name and patient flag.
                frm.OnLoadGroupMembership += (Name, ID) =>
                {
                    var members = new DataTable();
                    members.Columns.Add("CoPatID", typeof(long));
                    members.Columns.Add("IsPatient", typeof(bool));
                    members.Columns.Add("LastName");
                    members.Columns.Add("FirstName");
                    stored[ID].ForEach(id => members.Rows.Add(id, true, "Doe", "Jo"));
                    // AcceptChanges marks the rows unchanged, so they count as loaded rather than
                    // added.
                    members.AcceptChanges();
                    frm.tblMembers = members;
                    return 0;
                };
                // Saving stores whatever member ids the form currently holds for the group.
                frm.OnSaveGroupMembership += (Name, ID) => { stored[ID] = frm.MemberIDs; return 0; };
                frm.Show();
                var groups = (ImageListBoxControl)Field(frm, "lbxGroups");
                // Selects group 1 before the new group is added.
                groups.SelectedIndex = 0;
                DiaryTests.WithDialog<ReInputString>(((SimpleButton)Field(frm, "btNewGroup")).PerformClick, f =>
                {
                    ((TextEdit)Field(f, "edText")).Text = "Pilates";
                    ((SimpleButton)Field(f, "btOK")).PerformClick();
                });
                // The new group loaded from an empty stored list.
                Assert.Empty(frm.MemberIDs);   // the new group's members: none

                // Back to the first group: its members are as stored; Remove All and Save store none.
                groups.SelectedIndex = 0;
                // Reselecting group 1 reloads the three stored members.
                Assert.Equal(new long[] { 1, 2, 3 }, frm.MemberIDs);
                ((ToolStripMenuItem)Field(frm, "miRemoveAll")).PerformClick();
                ((SimpleButton)Field(frm, "btSave")).PerformClick();
                // Remove All then Save stored an empty list for group 1.
                Assert.Empty(stored[1]);
                // The new group, id 2, was never given members.
                Assert.Empty(stored[2]);
            }
        }

        [Fact]
        public void ClassTemplateEditorOpensWithNoTemplatesAndNewListsOne()
        {
            // Clearing memberships and templates leaves the editor with no templates.
            SQL.Execute("DELETE FROM permembership; DELETE FROM clmembership");
            using (frmMain main = AdminToolsTests.LogOn())
            using (var editor = new frmClassTemplateEditor())   // nothing in the program opens it; it reads the templates as it is made
            {
                var list = (ListBoxControl)Field(editor, "lbxClassTemplates");
                // With no templates, nothing is selected.
                Assert.Equal(-1, list.SelectedIndex);
                editor.Show();
                // The name box is accepted unchanged, so the template takes the default name.
                DiaryTests.WithDialog<ReInputString>(((SimpleButton)Field(editor, "btNew")).PerformClick, f => ((SimpleButton)Field(f, "btOK")).PerformClick());
                // The new template becomes the selected item.
                Assert.Equal("New class template", ((cClasst)list.SelectedItem).name);
            }
        }

        [Fact]
        public void ClassTemplateEditorSavesAPersonRemovedToItsOwnTemplateOnChoosingAnotherAndOnClose()
        {
            // Starts from no templates so the list holds only A and B.
            SQL.Execute("DELETE FROM permembership; DELETE FROM clmembership");
            long ann = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Ann', 'Alpha') RETURNING id"));
            long bob = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Bob', 'Beta') RETURNING id"));
            // Templates A and B are inserted in that order, so A is listed first.
            long a = Convert.ToInt64(SQL.Scalar("INSERT INTO clmembership (groupdesc) VALUES ('A') RETURNING id"));
            long b = Convert.ToInt64(SQL.Scalar("INSERT INTO clmembership (groupdesc) VALUES ('B') RETURNING id"));
            // Parameters {0}=a, {1}=first person, {2}=b, {3}=second person: A holds both people, B
            // holds the second only.
            SQL.Execute("INSERT INTO permembership (groupid, perid) VALUES ({0}, {1}), ({0}, {3}), ({2}, {3})", CommandFlags.Parameters, a, ann, b, bob);
            // Reads a template's member ids straight from the database.
            Func<long, long[]> members = t => SQL.Table("SELECT perid FROM permembership WHERE groupid = {0}", CommandFlags.Parameters, t).Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["perid"])).ToArray();
            try
            {
                using (frmMain main = AdminToolsTests.LogOn())
                using (var editor = new frmClassTemplateEditor())
                {
                    editor.Show();
                    var list = (ListBoxControl)Field(editor, "lbxClassTemplates");
                    var grid = (DevExpress.XtraGrid.GridControl)Field(editor, "gridControl1");
                    // A is shown: Ann and Bob, both selected, are removed, then B is chosen; A loses both and B keeps Bob.
                    grid.Rows[0].Selected = grid.Rows[1].Selected = true;
                    ((SimpleButton)Field(editor, "btRemove")).PerformClick();
                    // Choosing B is the moment A's removals are expected to be saved.
                    list.SelectedIndex = 1;
                    Assert.Empty(members(a));
                    // B still holds its member; the removal from A did not touch it.
                    Assert.Equal(new[] { bob }, members(b));
                    // B: Bob is chosen, Remove is on again, he is removed and the form is closed.
                    grid.Rows[0].Selected = true;
                    // Selecting a row in B enables Remove.
                    Assert.True(((SimpleButton)Field(editor, "btRemove")).Enabled);
                    ((SimpleButton)Field(editor, "btRemove")).PerformClick();
                    // Closing the form is expected to save B's removal.
                    editor.Close();
                    Assert.Empty(members(b));
                }
            }
            finally
            {
                // Removes the seeded templates, memberships and both people even when an assertion
                // failed.
                SQL.Execute("DELETE FROM permembership; DELETE FROM clmembership; DELETE FROM per WHERE id IN ({0}, {1})", CommandFlags.Parameters, ann, bob);
            }
        }

        [Fact]
        public void ChargeAddedFromThePatientsUnbilledChargesIsSavedToTheAccountAndListed()
        {
            // Patient account with a 1.00 invoice, plus one unbilled 40.00 charge below.
            long per = PatientWithInvoice(1m)[0];
            long c1 = Charge(per, per, "Consultation", 40m);
            string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Item at 10 with 20% tax, to be added as a charge.
            SQL.Execute("INSERT INTO item (code, description, unitcost, taxpercent) VALUES ({0}, 'Splint', 10, 20)", CommandFlags.Parameters, code);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                main.bbiNavPatients.PerformClick();
                var grid = Assert.IsType<ucGridPatients>(main.CurrentFrame);
                string surname = SQL.Str("SELECT lastname FROM per WHERE id = {0}", CommandFlags.Parameters, per);
                // Waits for the patient list to contain this patient's surname.
                RecordsTests.WaitFor(() => grid.GridTable.Rows.Cast<DataRow>().Any(r => (string)r["SURNAME"] == surname), "the patient in the list");
                grid.SelectRow(per);
                // The private parameterless OpenRecord overload of the grid base is called;
                // Type.EmptyTypes picks it among overloads.
                typeof(ucGrid2Base).GetMethod("OpenRecord", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(grid, null);
                // The patient editor for this record, matched by its RecordID.
                frmEditorPatient ed = Application.OpenForms.OfType<frmEditorPatient>().Single(f => f.Visible && f.RecordID == per);
                // The Finances tab link reports the single unbilled charge once loaded.
                RecordsTests.WaitFor(() => ((Control)Field(ed, "infoCharges")).Text.Contains("1 unbilled charges"), "the unbilled charges link");
                List<long> listed = null;
                // The Finances tab's link, clicked on its text (shown as a link, from the message's start).
                var link = (Control)Field(Field(ed, "infoCharges"), "lbInfo");
                // Each handler deals with one window in order: the charges window, then the
                // add-charge window; the box texts come back.
                var boxes = ReportsTests.WithWindows(
                    () => DraraTixTests.Raise(link, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)),
                    charges =>
                    {
                        var uc = (ucCharges)Field(charges, "ucCharges1");
                        // At first only the seeded charge is listed.
                        Assert.Equal(new[] { c1 }, ((DataTable)Field(uc, "m_tblCharges")).Rows.Cast<DataRow>().Select(r => (long)r["id"]));
                        ((SimpleButton)Field(uc, "btAddCharge")).PerformClick();
                        // Taken after the add-charge window closes, so it includes the new charge.
                        listed = ((DataTable)Field(uc, "m_tblCharges")).Rows.Cast<DataRow>().Select(r => (long)r["id"]).ToList();
                    },
                    add =>
                    {
                        // OK with neither item nor description gets the editor's message; then the item is chosen.
                        SimpleButton ok = add.Controls.OfType<SimpleButton>().Single(b => b.Text == "OK");
                        // OK with nothing chosen is refused with the message checked below.
                        ok.PerformClick();
                        ComboBox item = add.Controls.OfType<ComboBox>().Single();
                        // The combo lists entries as code, dash, description.
                        item.SelectedIndex = item.Items.IndexOf(code + " - Splint");
                        // The first numeric box sets quantity 2.
                        add.Controls.OfType<NumericUpDown>().First().Value = 2;
                        ok.PerformClick();
                    });
                Assert.Equal(new[] { "Choose an item or enter a description for the charge." }, boxes);
                // Single fails unless exactly one charge with this item code was added to the
                // account.
                DataRow added = SQL.Table("SELECT * FROM charge WHERE per_id = {0} AND itemcode = {1}", CommandFlags.Parameters, per, code).Rows.Cast<DataRow>().Single();
                // Two at 10 gives net 20, tax 20% of 20 = 4, total 24.
                Assert.Equal(new object[] { "Splint", 2m, 20m, 4m, 24m }, new[] { added["description"], added["qty"], added["net"], added["tax"], added["total"] });
                // The new charge is listed before the seeded one.
                Assert.Equal(new[] { (long)added["id"], c1 }, listed);
                ed.Close();
            }
        }

        [Fact]
        public void AssociateFeesGiveThePractitionerTheRulesShareOfInvoicesAndPayments()
        {
            long staff = Convert.ToInt64(SQL.Scalar("SELECT id FROM staff WHERE username = 'ADM'"));
            long[] ids = PatientWithInvoice(100m);
            // A 100 charge, with no tax, so its net is 100.
            long charge = Charge(ids[0], ids[0], "Consultation", 100m);
            // The charge is attributed to ADM and put on the fixture invoice.
            SQL.Execute("UPDATE charge SET staff_id = {0}, inv_id = {1} WHERE id = {2}", CommandFlags.Parameters, staff, ids[1], charge);
            long pay = Convert.ToInt64(SQL.Scalar("INSERT INTO payment (per_id, amount) VALUES ({0}, 50) RETURNING id", CommandFlags.Parameters, ids[0]));
            // The 50 payment is allocated to the invoice; treatment_id carries the invoice id
            // here.
            SQL.Execute("INSERT INTO paymentalloc (pay_id, per_id, treatment_id, value) VALUES ({0}, {1}, {2}, 50)", CommandFlags.Parameters, pay, ids[0], ids[1]);
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            // Rule on invoices: 10% of the invoiced net.
            long onInvoices = Convert.ToInt64(SQL.Scalar("INSERT INTO afrule (name, calc_on_revenue, af_percent, pmt_or_invoice) VALUES ({0}, false, 10, 'INV') RETURNING id", CommandFlags.Parameters, "Ten percent " + tag));
            // Rule on payments: a fixed 20 per unit.
            long onPayments = Convert.ToInt64(SQL.Scalar("INSERT INTO afrule (name, calc_on_revenue, af_fixedamt, pmt_or_invoice) VALUES ({0}, true, 20, 'PMT') RETURNING id", CommandFlags.Parameters, "Twenty a unit " + tag));
            DataTable results = null;
            using (frmMain main = AdminToolsTests.LogOn())
            {
                // The handler drives the calculation window before it closes.
                var boxes = ReportsTests.WithWindows(() => main.FindRibbonItem("bbiAssociateFees").PerformClick(), calc =>
                {
                    var rules = (MyDBCheckedListBox)Field(calc, "clbRules");
                    // Every rule is unticked so the first calculation is refused.
                    for (int i = 0; i < rules.Items.Count; i++)
                        rules.SetItemChecked(i, false);
                    ((SimpleButton)Field(calc, "btCalc")).PerformClick();
                    // Only the two seeded rules are ticked, found by their tagged names.
                    rules.SetItemChecked(rules.Items.IndexOf("Ten percent " + tag), true);
                    rules.SetItemChecked(rules.Items.IndexOf("Twenty a unit " + tag), true);
                    ((SimpleButton)Field(calc, "btCalc")).PerformClick();
                    // Copied so the results stay readable after the window closes.
                    results = ((DataTable)Field(calc, "m_tblResults")).Copy();
                });
                // The one box is the refusal for no rules ticked.
                Assert.Equal(new[] { "Select at least one rule to calculate." }, boxes);
            }
            // 10% of the invoiced charge's net; and half the fixed 20, as the payment paid half the invoice.
            var mine = results.Rows.Cast<DataRow>().Where(r => (long)r["staff_id"] == staff && r["inv_id"] is long inv && inv == ids[1])
                .ToDictionary(r => (long)r["afrule_id"], r => (double)r["amount"]);
            // 10% of 100 = 10, and 20 x 50/100 paid = 10.
            Assert.Equal(new Dictionary<long, double> { { onInvoices, 10.0 }, { onPayments, 10.0 } }, mine);
        }

        [Fact]
        public void StockManagerStoresAnItemsStockAtTheClinicAndListsItWhenLow()
        {
            string code = "S" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The code doubles as the description to keep the item unique.
            long item = Convert.ToInt64(SQL.Scalar("INSERT INTO item (code, description) VALUES ({0}, {0}) RETURNING id", CommandFlags.Parameters, code));
            // ADM's clinic, the one the stock is stored against.
            long clinic = Convert.ToInt64(SQL.Scalar("SELECT clinic_id FROM staff WHERE username = 'ADM'"));
            // A second clinic with no stock, so its low-stock list is empty.
            SQL.Execute("INSERT INTO clinic (name) VALUES ({0})", CommandFlags.Parameters, "Empty " + code);
            List<long> low = null;
            using (frmMain main = AdminToolsTests.LogOn())
            {
                var boxes = ReportsTests.WithWindows(() => main.FindRibbonItem("bbiViewStockManager").PerformClick(), stock =>
                {
                    var view = (GridView)Field(stock, "gridView1");
                    var items = (DataTable)Field(stock, "m_tblItems");
                    // A clinic with nothing low: no item to save.
                    var clinics = (ComboBox)Field(stock, "edClinic");
                    // ADM's clinic is the selection the form opens on; kept to return to it.
                    int mine = clinics.SelectedIndex;
                    ((CheckEdit)Field(stock, "cbLowStock")).Checked = true;
                    // With low stock only and the empty clinic, the list has no item, so Save
                    // raises the message checked below.
                    clinics.SelectedIndex = clinics.Items.IndexOf("Empty " + code);
                    ((SimpleButton)Field(stock, "btSave")).PerformClick();
                    ((CheckEdit)Field(stock, "cbLowStock")).Checked = false;
                    clinics.SelectedIndex = mine;
                    // Re-read after the clinic changes back so the row is found in the table the
                    // form now holds.
                    items = (DataTable)Field(stock, "m_tblItems");
                    // The row handle is taken as the item's index in the table.
                    view.FocusedRowHandle = items.Rows.IndexOf(items.Select("id = " + item)[0]);
                    var details = (ucStockDetails)Field(stock, "ucStockDetails1");
                    ((CheckEdit)Field(details, "cbMonitorStock")).Checked = true;
                    ((SpinEdit)Field(details, "edInStock")).EditValue = 2m;
                    ((SpinEdit)Field(details, "edReorderReminder")).EditValue = 5m;
                    ((SimpleButton)Field(stock, "btSave")).PerformClick();
                    ((CheckEdit)Field(stock, "cbLowStock")).Checked = true;
                    // Read after ticking low stock again, once the item's levels are saved.
                    low = ((DataTable)Field(stock, "m_tblItems")).Rows.Cast<DataRow>().Select(r => (long)r["id"]).ToList();
                });
                // The only box is from saving with no item.
                Assert.Equal(new[] { "Choose an item first." }, boxes);
            }
            // Stored 2 in stock against a reorder reminder of 5.
            Assert.Equal("2/5", SQL.Str("SELECT qty || '/' || reorderrem FROM tblstockitems WHERE item_id = {0} AND clinic_id = {1}", CommandFlags.Parameters, item, clinic));
            // With 2 below the reminder of 5, the item is expected in the low-stock list.
            Assert.Contains(item, low);
        }
}
}
