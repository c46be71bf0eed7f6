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
        public void Dispose()
        {
            SQL.Execute("DELETE FROM options WHERE name IN ('CardTerminal', 'DOJOTerminalAddress', 'DOJOTerminalID')");
            COLib.CO.LoggedOn = false;
        }

        private static object Field(object o, string Name) { return ClinicOfficeDbTests.Field(o, Name); }

        [Fact]
        public void SaleAtTheTerminalIsSentAndLoggedAndNoAmountSendsNothing()
        {
            using (var stand = new LocalHttpHost(r => (200, "application/json", r.Method == "POST" ? "{\"requestId\":\"r1\"}" :
                "{\"status\":\"COMPLETE\",\"notification\":\"DECLINED\",\"details\":{\"requestType\":\"SALE\",\"result\":\"DECLINED: insufficient funds\"," +
                "\"amount\":12.5,\"authCode\":\"\",\"cardType\":\"VISA\",\"maskedPAN\":\"************4242\",\"txnNumber\":\"t-9\"}}")))
            {
                SQL.Execute("DELETE FROM options WHERE name IN ('CardTerminal', 'DOJOTerminalAddress', 'DOJOTerminalID')");
                SQL.Execute("INSERT INTO options (name, value) VALUES ('CardTerminal', 'DOJO'), ('DOJOTerminalAddress', {0}), ('DOJOTerminalID', 'T-100')", CommandFlags.Parameters, stand.Url);
                SQL.Execute("DELETE FROM paylog WHERE provider = 'DOJO'");
                string noAmount = null;
                using (frmMain main = AdminToolsTests.LogOn())
                    DiaryTests.WithDialog<frmDOJOCardTerminal>(() => main.FindRibbonItem("bbiProcessPayment").PerformClick(), terminal =>
                    {
                        Assert.Equal("T-100", ((Control)Field(terminal, "edPDQTerminals")).Text);
                        var sale = (Button)Field(terminal, "btPDQSale");
                        // No amount: the screen says so and nothing goes to the terminal.
                        ((Control)Field(terminal, "edPDQAmount")).Text = "";
                        ((PopupMenu)Field(terminal, "m_popupSale")).ItemLinks.Cast<BarItemLink>().Single().Item.PerformClick();
                        noAmount = ((Control)Field(terminal, "lbTransAmount")).Text;
                        Assert.Empty(stand.Requests);
                        // The sale (the Pay button's menu: card not present) goes to the terminal, and its answer is logged.
                        ((Control)Field(terminal, "edPDQAmount")).Text = "12.50";
                        ((PopupMenu)Field(terminal, "m_popupSale")).ItemLinks.Cast<BarItemLink>().Single().Item.PerformClick();
                        RecordsTests.WaitFor(() => Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM paylog WHERE provider = 'DOJO'")) > 0, "the terminal's answer");
                        terminal.Close();
                    });
                Assert.Equal("Amount Please enter amount", noAmount);
                Assert.Contains("\"transactionType\":\"SALE\"", stand.Requests.First(r => r.Method == "POST").Body);
                Assert.Contains("\"amount\":1250", stand.Requests.First(r => r.Method == "POST").Body);
                Assert.Contains(stand.Requests, r => r.Method == "GET" && r.Path == "/transactions/r1");
                DataRow log = SQL.Table("SELECT * FROM paylog WHERE provider = 'DOJO'").Rows.Cast<DataRow>().Single();
                Assert.Equal("Sale", log["trans_type"]);
                Assert.Equal(12.5m, Convert.ToDecimal(log["amount"]));
                Assert.False((bool)log["success"]);
                Assert.Equal("DECLINED: insufficient funds", log["status_msg"]);
                Assert.Equal("4242", log["card_last4"]);
            }
        }
    }
}
