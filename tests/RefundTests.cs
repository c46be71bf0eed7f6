/*
 * Drives the refund editor end to end against the database after logging on as ADM. Each test
 * inserts its own patient and payment, opens frmEditorRefund through frmMain's controller, works
 * its private fields and buttons, and checks the refund and alloc rows that are written.
 * ClinicOfficeDbTests.Field reaches the editor's controls, and ClinicOfficeDbTests.AnswerBoxes
 * captures and answers message boxes, so an empty joined string means no box appeared. The card
 * test points the terminal options at a LocalHttpHost and reads the requests it received. Dispose
 * closes any refund editor still open and clears the logged-on flag so the next test starts logged
 * off.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice;
using CO_DB;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Refunds, after logging on as ADM / admin: the refund editor (frmEditorRefund) as frmMain's
    /// controller opens it for a payment, the Pins menu opens it again, and its Process Refund
    /// asks the DOJO terminal (a local stand-in); the refund and the part of the payment it gives back in the
    /// database.
    /// </summary>
    public class RefundTests : IDisposable
    {
        public void Dispose()
        {
            // ToList takes a snapshot of the open forms first, so closing one does not change the
            // collection being walked.
            foreach (frmEditorRefund ed in Application.OpenForms.OfType<frmEditorRefund>().ToList())
                ed.Close();
            COLib.CO.LoggedOn = false;
        }

        /// <summary>A patient's payment of Amount by the method Card; gives the patient and the payment.</summary>
        private static long[] Payment(decimal Amount)
        {
            // The payment belongs to the clinic of the ADM user that the tests log on as.
            long clinic = Convert.ToInt64(SQL.Scalar("SELECT clinic_id FROM staff WHERE username = 'ADM'"));
            // Of no clinic, so that the clinic's own methods are as the other tests set them.
            if (SQL.Table("SELECT 1 FROM clinicmethod WHERE method_id = 7").Rows.Count == 0)
                SQL.Execute("INSERT INTO clinicmethod (method_id, name) VALUES (7, 'Card')");
            // The random eight-character suffix on the last name keeps each patient distinct, so
            // per_id lookups in the tests match only this run's rows.
            long per = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', {0}, 'Rae', {1}) RETURNING id",
                CommandFlags.Parameters, clinic, "Refunded" + Guid.NewGuid().ToString("N").Substring(0, 8)));
            // Method 7 is the Card row ensured above. The returned pair is {patient id, payment
            // id}, which the tests read as ids[0] and ids[1].
            long pay = Convert.ToInt64(SQL.Scalar("INSERT INTO payment (per_id, clinic_id, amount, paymethod_id, num) VALUES ({0}, {1}, {2}, 7, 'R1') RETURNING id",
                CommandFlags.Parameters, per, clinic, Amount));
            return new[] { per, pay };
        }

        [Fact]
        public void RefundOfAPaymentIsSavedWithItsAllocationAndLessIsLeftToRefund()
        {
            long[] ids = Payment(50m);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                // Passing a cPay starts a new refund against that payment, with defaults taken
                // from it, rather than loading a stored refund by its id.
                var ed = (frmEditorRefund)((cController)main.Controller).ShowEditor(eRecordType.Refund, new cPay(ids[1]));
                var amount = (CalcEdit)ClinicOfficeDbTests.Field(ed, "edAmount");
                // The refund is to the payer, of all the payment's unallocated value, until changed.
                Assert.Equal(ids[0].ToString(), Convert.ToString(((MyPerLookupEdit)ClinicOfficeDbTests.Field(ed, "edRefundTo")).EditValue));
                Assert.Equal(50m, Convert.ToDecimal(amount.EditValue));
                amount.EditValue = 20m;
                // SaveRecord must raise no message box; any captured text would make the joined
                // string non-empty.
                Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(ed.SaveRecord)));

                // Single in DataRowOf also asserts that exactly one refund row exists for this
                // patient.
                DataRowOf("SELECT * FROM refund WHERE per_id = {0}", ids[0], r =>
                {
                    Assert.Equal(20m, r["amount"]);
                    // The refund's paymethod column holds the method id as the string "7".
                    Assert.Equal("7", r["paymethod"]);
                    DataRowOf("SELECT * FROM alloc WHERE refund_id = {0}", (long)r["id"], a =>
                    {
                        Assert.Equal(ids[1], (long)a["paylog_id"]);
                        Assert.Equal(20m, a["alloc_value"]);
                        // The enum is cast to short to match the column's boxed type, because
                        // Assert.Equal on objects also compares types.
                        Assert.Equal((short)cAlloc.AllocStatuses.asAllocated, a["alloc_status"]);
                    });
                });
                // What is left to refund falls by the refund; the editor shows it.
                Assert.Equal(30m, new cPay(ids[1]).UnallocatedValue);
                // The still-open editor's amount shows the new remainder of 30 without being
                // reopened.
                Assert.Equal(30m, Convert.ToDecimal(amount.EditValue));
                ed.Close();

                // Pinned, the stored refund opens again from the ribbon's Pins menu, as it was saved.
                long refund = Convert.ToInt64(SQL.Scalar("SELECT id FROM refund WHERE per_id = {0}", CommandFlags.Parameters, ids[0]));
                // The caption given here is the text later used to find the menu item.
                main.PinManager.SavePin((short)eRecordType.Refund, refund, "Refund " + refund);
                var pins = (DevExpress.XtraBars.BarSubItem)ClinicOfficeDbTests.Field(main, "bsiPins");
                ((Button)pins.LinkControls.First()).PerformClick();
                pins.ItemLinks.Single(l => l.Item.Caption == "Refund " + refund).Item.PerformClick();
                // The first editor was closed, so the reopened one is the only visible refund
                // editor.
                var again = Application.OpenForms.OfType<frmEditorRefund>().Single(f => f.Visible);
                Assert.Equal(refund, ((IEditorBase)again).id);
                Assert.Equal(20m, Convert.ToDecimal(((CalcEdit)ClinicOfficeDbTests.Field(again, "edAmount")).EditValue));
                Assert.Equal(ids[0], ((MyPerLookupEdit)ClinicOfficeDbTests.Field(again, "edRefundTo")).PersonID);
                Assert.Equal("7", Convert.ToString(((MyGridLookupEdit)ClinicOfficeDbTests.Field(again, "edPayMethod")).EditValue));
                // The pin is removed so it does not stay in the Pins menu after the test.
                main.PinManager.RemovePin((short)eRecordType.Refund, refund);

                // Deleted in its editor (never printed), the refund goes with its allocation and the payment is whole again;
                // the editor closes without taking its own notice for another's.
                var delete = (DevExpress.XtraBars.BarItem)typeof(frmEditorBaseRec).GetField("bbiDelete", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(again);
                // Exactly one confirmation box is expected, and it is answered Yes.
                Assert.Equal(new[] { "Are you sure you want to delete this record?" }, ClinicOfficeDbTests.AnswerBoxes(delete.PerformClick, DialogResult.Yes));
                Assert.True(again.IsDisposed || !again.Visible);
                Assert.Equal(0L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM refund WHERE id = {0}", CommandFlags.Parameters, refund)));
                // With the refund and its allocation deleted, the full 50 is unallocated again.
                Assert.Equal(50m, new cPay(ids[1]).UnallocatedValue);
            }
        }

        [Fact]
        public void ProcessRefundOfACardPaymentAsksTheDojoTerminal()
        {
            long[] ids = Payment(25m);
            // A successful SALE paylog whose transaction id is TX followed by the payment id ties
            // the payment to a card terminal transaction. The refund saved from it carries that id
            // in paymentlink_id.
            SQL.Execute("INSERT INTO paylog (provider, trans_type, amount, pay_id, success, transaction_id) VALUES ('DOJO', 'SALE', 25, {0}, true, {1})",
                CommandFlags.Parameters, ids[1], "TX" + ids[1]);
            // The local host answers any POST with a request id and any other request with a
            // COMPLETE status and empty details.
            using (var stand = new LocalHttpHost(r => (200, "application/json", r.Method == "POST" ? "{\"requestId\":\"r9\"}" : "{\"status\":\"COMPLETE\",\"details\":{}}")))
            using (frmMain main = AdminToolsTests.LogOn())
            {
                // Existing terminal options are deleted before the inserts, so each name has only
                // this test's value.
                SQL.Execute("DELETE FROM options WHERE name IN ('CardTerminal', 'DOJOTerminalAddress', 'DOJOTerminalID')");
                SQL.Execute("INSERT INTO options (name, value) VALUES ('CardTerminal', 'DOJO'), ('DOJOTerminalAddress', {0}), ('DOJOTerminalID', 'T-7')", CommandFlags.Parameters, stand.Url);
                try
                {
                    var ed = (frmEditorRefund)((cController)main.Controller).ShowEditor(eRecordType.Refund, new cPay(ids[1]));
                    Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(ed.SaveRecord)));
                    ed.Close();
                    // The stored refund of the card payment carries its transaction; opened again, it offers Process Refund.
                    long refund = Convert.ToInt64(SQL.Scalar("SELECT id FROM refund WHERE per_id = {0} AND paymentlink_id = {1}", CommandFlags.Parameters, ids[0], "TX" + ids[1]));
                    // This time the editor is opened by the stored refund's id, which is when
                    // Process Refund is expected to be enabled.
                    ed = (frmEditorRefund)((cController)main.Controller).ShowEditor(eRecordType.Refund, refund);
                    var process = (SimpleButton)ClinicOfficeDbTests.Field(ed, "btProcessRefund");
                    Assert.True(process.Enabled);
                    process.PerformClick();
                    // WaitFor is used because the terminal request may arrive after PerformClick
                    // returns.
                    RecordsTests.WaitFor(() => stand.Requests.Any(q => q.Method == "POST"), "the refund asked of the terminal");
                    Assert.Contains("\"transactionType\":\"REFUND\"", stand.Requests.First(q => q.Method == "POST").Body.Replace(" ", ""));
                    // The 25.00 refund is sent as 2500, in hundredths; spaces are stripped so the
                    // match does not depend on JSON formatting.
                    Assert.Contains("\"amount\":2500", stand.Requests.First(q => q.Method == "POST").Body.Replace(" ", ""));
                    ed.Close();
                }
                finally
                {
                    // The terminal options are removed even when an assertion fails, so later
                    // tests do not find a card terminal configured.
                    SQL.Execute("DELETE FROM options WHERE name IN ('CardTerminal', 'DOJOTerminalAddress', 'DOJOTerminalID')");
                }
            }
        }

        [Fact]
        public void RefundOfACreditNoteSavedAgainStaysOneRefund()
        {
            // Only the patient is used here; the small payment exists because the helper creates
            // one.
            long per = Payment(1m)[0];
            // The credit note's total is stored negative, -40, while the allocation checked below
            // is the positive 40.00.
            long credit = Convert.ToInt64(SQL.Scalar("INSERT INTO credit (per_id, clinic_id, number, total) VALUES ({0}, 1, 'C1', -40) RETURNING id", CommandFlags.Parameters, per));
            using (frmMain main = AdminToolsTests.LogOn())
            {
                var note = new cCredit { ID = credit };
                note.Fetch();
                var ed = (frmEditorRefund)((cController)main.Controller).ShowEditor(eRecordType.Refund, note);
                ((MyGridLookupEdit)ClinicOfficeDbTests.Field(ed, "edPayMethod")).EditValue = "7";
                Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(ed.SaveRecord)));
                // Saved again from the ribbon, the stored refund and its allocation are written over, not added to.
                var save = ed.ribbonControl1.Manager.Items.OfType<DevExpress.XtraBars.BarItem>().Single(i => i.Caption == "Save");
                Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(save.PerformClick)));
                // One refund joined to allocations summing 40.00 passes; a duplicated save would
                // give a count of 2 and a sum of 80.00.
                Assert.Equal("1|40.00", string.Join("|", SQL.Table("SELECT count(*), sum(a.alloc_value) FROM refund r JOIN alloc a ON a.refund_id = r.id WHERE r.per_id = {0}",
                    CommandFlags.Parameters, per).Rows[0].ItemArray));
            }
        }

        private static void DataRowOf(string Sql, long ID, Action<System.Data.DataRow> Check)
        {
            // Single fails the test unless the query returns exactly one row; Check then asserts
            // on that row.
            Check(SQL.Table(Sql, CommandFlags.Parameters, ID).Rows.Cast<System.Data.DataRow>().Single());
        }

        [Fact]
        public void PaymentOfNothingIsNotRefunded()
        {
            long[] ids = Payment(0m);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                IEditorBase ed = null;
                // The message box appears while ShowEditor runs, so the editor is captured inside
                // the lambda; it is still returned and must be closed.
                var boxes = ClinicOfficeDbTests.AnswerBoxes(() => ed = ((cController)main.Controller).ShowEditor(eRecordType.Refund, new cPay(ids[1])));
                Assert.Equal("Cannot refund a zero value receipt", string.Join("|", boxes));
                ((Form)ed).Close();
                // No refund row was written for the zero-value payment.
                Assert.Equal(0L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM refund WHERE per_id = {0}", CommandFlags.Parameters, ids[0])));
            }
        }
    }
}
