/*
 * Drives the card-terminal payment screen end to end against a local HTTP host whose replies each
 * test scripts. AtTerminal writes the terminal options, with the host's URL as the address, and
 * clears this provider's paylog rows. It then opens the screen from the Process Payment ribbon
 * item and runs the test's steps on it through the diary tests' WithDialog. After the form closes,
 * the tests check the requests the host recorded and the single paylog row that Logged waits for.
 * Dispose removes the options again and logs off, so the next test class starts clean.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice;
using CO_DB;
using DevExpress.XtraBars;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The DOJO card terminal: with the option CardTerminal "DOJO", Process Payment opens
    /// frmDOJOCardTerminal, whose driver (FenleRel.cDOJOPDQ) talks to the terminal, a local stand-in
    /// at the option DOJOTerminalAddress.
    /// </summary>
    public class DOJOTerminalTests : IDisposable
    {
        /// <summary>
        /// Runs after each test, so the terminal options never reach other test classes and the
        /// next log-on starts from the logged-off static.
        /// </summary>
        public void Dispose()
        {
            SQL.Execute("DELETE FROM options WHERE name IN ('CardTerminal', 'DOJOTerminalAddress', 'DOJOTerminalID')");
            COLib.CO.LoggedOn = false;
        }

        private static object Field(object o, string Name) { return ClinicOfficeDbTests.Field(o, Name); }

        /// <summary>The terminal at Stand's address; Process Payment from the ribbon, then Work on the terminal screen.</summary>
        private static void AtTerminal(LocalHttpHost Stand, Action<frmDOJOCardTerminal> Work)
        {
            // Deleting before inserting means a row left by an earlier failed run cannot become a
            // second option of the same name.
            SQL.Execute("DELETE FROM options WHERE name IN ('CardTerminal', 'DOJOTerminalAddress', 'DOJOTerminalID')");
            // The host's URL goes in as a parameter, so the terminal driver reads the address it
            // must call from the options table; T-100 is the terminal ID the first test expects to
            // see on the screen.
            SQL.Execute("INSERT INTO options (name, value) VALUES ('CardTerminal', 'DOJO'), ('DOJOTerminalAddress', {0}), ('DOJOTerminalID', 'T-100')", CommandFlags.Parameters, Stand.Url);
            // Clearing this provider's earlier rows is what lets Logged wait for any row at all
            // and then demand exactly one.
            SQL.Execute("DELETE FROM paylog WHERE provider = 'DOJO'");
            // The main window is disposed only after WithDialog returns, that is, after the
            // terminal form has been closed by the test's steps.
            using (frmMain main = AdminToolsTests.LogOn())
                DiaryTests.WithDialog<frmDOJOCardTerminal>(() => main.FindRibbonItem("bbiProcessPayment").PerformClick(), Work);
        }

        /// <summary>Types the amount and takes the payment through the Pay button's menu (card not present).</summary>
        private static void Pay(frmDOJOCardTerminal Terminal, string Amount)
        {
            ((Control)Field(Terminal, "edPDQAmount")).Text = Amount;
            ((PopupMenu)Field(Terminal, "m_popupSale")).ItemLinks.Cast<BarItemLink>().Single().Item.PerformClick();
        }

        private static DataRow Logged()
        {
            // The payment finishes asynchronously after the menu click returns, so this polls
            // until the terminal's answer has been written to paylog.
            RecordsTests.WaitFor(() => Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM paylog WHERE provider = 'DOJO'")) > 0, "the terminal's answer");
            // Single fails the test if more than one payment was logged since AtTerminal cleared
            // the table.
            return SQL.Table("SELECT * FROM paylog WHERE provider = 'DOJO'").Rows.Cast<DataRow>().Single();
        }

        [Fact]
        public void SaleAtTheTerminalIsSentAndLoggedAndNoAmountSendsNothing()
        {
            // Every reply is status 200: a POST starts the sale and gets request ID r1, and any
            // other request is the status poll and gets a completed, declined sale of 12.5 with a
            // masked card number.
            using (var stand = new LocalHttpHost(r => (200, "application/json", r.Method == "POST" ? "{\"requestId\":\"r1\"}" :
                "{\"status\":\"COMPLETE\",\"notification\":\"DECLINED\",\"details\":{\"requestType\":\"SALE\",\"result\":\"DECLINED: insufficient funds\"," +
                "\"amount\":12.5,\"authCode\":\"\",\"cardType\":\"VISA\",\"maskedPAN\":\"************4242\",\"txnNumber\":\"t-9\"}}")))
            {
                // These locals are captured by the lambda so that the label text and the log row
                // can be asserted after the form has closed.
                string noAmount = null;
                DataRow log = null;
                AtTerminal(stand, terminal =>
                {
                    Assert.Equal("T-100", ((Control)Field(terminal, "edPDQTerminals")).Text);
                    // No amount: the screen says so and nothing goes to the terminal.
                    Pay(terminal, "");
                    // Read before the second Pay, which rewrites the label.
                    noAmount = ((Control)Field(terminal, "lbTransAmount")).Text;
                    // An empty amount must send nothing, so the host's request list is still empty
                    // here.
                    Assert.Empty(stand.Requests);
                    Pay(terminal, "12.50");
                    log = Logged();
                    // Back at idle, the amount and terminal can be entered again.
                    Assert.True(((Control)Field(terminal, "pnlPDQ")).Enabled);
                    // Closing the form ends WithDialog's modal wait, so AtTerminal can return.
                    terminal.Close();
                });
                Assert.Equal("Amount Please enter amount", noAmount);
                Assert.Contains("\"transactionType\":\"SALE\"", stand.Requests.First(r => r.Method == "POST").Body);
                // The amount typed on screen goes out in hundredths: 12.50 × 100 = 1250.
                Assert.Contains("\"amount\":1250", stand.Requests.First(r => r.Method == "POST").Body);
                // The driver polls the transaction by the request ID that the POST returned.
                Assert.Contains(stand.Requests, r => r.Method == "GET" && r.Path == "/transactions/r1");
                Assert.Equal("Sale", log["trans_type"]);
                Assert.Equal(12.5m, Convert.ToDecimal(log["amount"]));
                // A declined result is logged as a failed payment, with the result text as its
                // message.
                Assert.False((bool)log["success"]);
                Assert.Equal("DECLINED: insufficient funds", log["status_msg"]);
                // Only the last four digits of ************4242 are kept in the log.
                Assert.Equal("4242", log["card_last4"]);
            }
        }

        // The terminal asks for the signature to be checked: the screen asks, Yes goes back to the terminal, which then approves.
        [Fact]
        public void SignatureCheckAskedByTheTerminalIsAnsweredFromTheScreen()
        {
            // Shared with the host's handler: it flips on the PUT that answers the signature
            // question, which switches the status replies from SIGNATURE_VERIFICATION to an
            // approved sale.
            bool answered = false;
            using (var stand = new LocalHttpHost(r =>
            {
                if (r.Method == "PUT") answered = true;
                return (200, "application/json", r.Method == "POST" ? "{\"requestId\":\"r2\"}" : !answered ? "{\"status\":\"SIGNATURE_VERIFICATION\"}" :
                    "{\"status\":\"COMPLETE\",\"details\":{\"requestType\":\"SALE\",\"result\":\"APPROVED\",\"amount\":8,\"authCode\":\"A1\"}}");
            }))
            {
                DataRow log = null;
                AtTerminal(stand, terminal =>
                {
                    Pay(terminal, "8");
                    var signature = (Control)Field(terminal, "pnlSignature");
                    // The signature panel appears only after a poll has returned
                    // SIGNATURE_VERIFICATION, so the test waits for it before pressing Yes.
                    RecordsTests.WaitFor(() => signature.Visible, "the signature question");
                    ((Button)Field(terminal, "btSigYes")).PerformClick();
                    log = Logged();
                    terminal.Close();
                });
                // Single also proves the answer went out exactly once, on the path built from
                // request ID r2.
                Assert.Contains("\"accepted\":true", stand.Requests.Single(r => r.Method == "PUT" && r.Path == "/transactions/r2/signature").Body);
                Assert.True((bool)log["success"]);
                Assert.Equal("A1", log["auth_code"]);
            }
        }
    }
}
