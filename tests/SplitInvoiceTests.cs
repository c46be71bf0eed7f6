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
    /// Finance: splitting an invoice from the invoice editor's Split Invoice action, the
    /// invoice opened as the program opens a record after logging on as ADM / admin.
    /// </summary>
    public class SplitInvoiceTests : IDisposable
    {
        public void Dispose()
        {
            // xUnit calls Dispose after each test; clearing LoggedOn means the next test's LogOn
            // starts from a logged-off session.
            COLib.CO.LoggedOn = false;
        }

        private static object Field(object o, string Name) { return ClinicOfficeDbTests.Field(o, Name); }

        private static long NewPerson(string Last)
        {
            // These rows are never deleted, so the random suffix keeps each run's person distinct.
            return Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Sam', {0}) RETURNING id",
                CommandFlags.Parameters, Last + Guid.NewGuid().ToString("N").Substring(0, 8)));
        }

        [Fact]
        public void SplitInvoiceMovesPartOfTheInvoiceToAnotherPersonsNewInvoice()
        {
            long account = NewPerson("Split"), recipient = NewPerson("Payer");
            string number = "S" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A total of 100 with 20 paid leaves 80.00 outstanding, which the split dialog shows.
            long inv = Convert.ToInt64(SQL.Scalar("INSERT INTO invoice (per_id, clinic_id, number, total, paid) VALUES ({0}, 1, {1}, 100, 20) RETURNING id",
                CommandFlags.Parameters, account, number));
            SQL.Execute("INSERT INTO charge (clinic_id, per_id, patient_per_id, description, total, inv_id) VALUES (1, {0}, {0}, 'Consultation', 100, {1})",
                CommandFlags.Parameters, account, inv);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                frmEditorBaseRec.OpenRecord(eRecordType.Invoice, inv);
                frmEditorInvoice ed = Application.OpenForms.OfType<frmEditorInvoice>().Single(f => f.Visible);
                RecordsTests.WaitFor(() => ((TextEdit)Field(ed, "edNumber")).Text == number, "the invoice shown");
                var split = ed.ribbonControl1.Manager.Items.OfType<DevExpress.XtraBars.BarItem>().Single(i => i.Caption == "Split Invoice");

                // No amount gets the dialog's message; 30.00 to the other person is then split off.
                var boxes = DiaryTests.WithDialog<frmSplitInvoice>(split.PerformClick, f =>
                {
                    Assert.Equal("80.00", ((LabelControl)Field(f, "lbOutstanding")).Text);
                    ((MyPerLookupEdit)Field(f, "edRecipient")).PerID = recipient;
                    ((CalcEdit)Field(f, "edAmount")).Value = 0m;
                    ((SimpleButton)Field(f, "btOK")).PerformClick();
                    ((CalcEdit)Field(f, "edAmount")).Value = 30m;
                    ((SimpleButton)Field(f, "btOK")).PerformClick();
                }, DialogResult.OK);
                // The zero amount produced only one message, and the dialog stayed open for the
                // second OK.
                Assert.Equal(new[] { "Please enter an amount or percentage to pay." }, boxes);
                // 100 - 30 = 70 stays on the original invoice.
                Assert.Equal(70m, ((CalcEdit)Field(ed, "edTotal")).Value);
                ed.Close();
            }
            Assert.Equal(70m, SQL.Scalar("SELECT total FROM invoice WHERE id = {0}", CommandFlags.Parameters, inv));
            // The recipient is a new person, so the split invoice is the only invoice with this
            // per_id.
            var made = SQL.Row("SELECT total, notes FROM invoice WHERE per_id = {0}", SQL.Return.No, CommandFlags.Parameters, recipient);
            Assert.Equal(new object[] { 30m, "SPLIT of invoice " + number }, made.ItemArray);
        }
    }
}
