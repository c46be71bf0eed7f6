using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClinicOffice;
using CO_DB;
using FenleRel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Home › Process Payment opens frmPaydooTerminal, which sends the card to Paydoo (a local stand-in)
    /// through FenleRel.cPaydoo_v1 and logs the answer in paylog.
    /// </summary>
    public class CardTerminalTests
    {
        static object Field(object o, string Name) =>
            o.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        // The text of a message box: its caption and the strings it holds (Mono's box draws its text itself).
        static string BoxText(Form box) => box.Text + " " + string.Join(" ", box.GetType()
            .GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));

        /// <summary>
        /// Opens the terminal from the ribbon, types the card and the amount, presses Sale, answers Yes to
        /// the confirmation and closes the terminal; returns the other message boxes' text.
        /// </summary>
        static string SaleFromRibbon(string PaydooState, string Code, string Description, out LocalHttpHost Stand, string CardNum = "4111 1111 1111 1111")
        {
            string reply = "{\"payment\":{\"transaction-state\":\"" + PaydooState + "\",\"transaction-id\":\"tx_9\",\"authorization-code\":\"A12\"," +
                "\"card-token\":{\"token-id\":\"tok_5\"},\"card\":{\"card-type\":\"visa\"}," +
                "\"statuses\":{\"status\":[{\"code\":\"" + Code + "\",\"description\":\"" + Description + "\",\"severity\":\"information\"}]}}}";
            Stand = new LocalHttpHost(r => (201, "application/json", reply));
            cPaydoo_v1.PAYDOO_URL = Stand.Url + "/engine/rest";
            SQL.Execute("delete from options where name like 'Paydoo%'");
            SQL.Execute("insert into options (name, value) values ('PaydooMerchantID', 'm-1'), ('PaydooUsername', 'user'), ('PaydooPassword', 'pw')");
            SQL.Execute("delete from paylog");
            string boxes = "", fault = null;
            using (var main = new frmMain())
            using (var boxTimer = new Timer { Interval = 50 })
            using (var timer = new Timer { Interval = 50 })
            {
                // One timer answers the message boxes (Yes to a question), the other works the terminal.
                boxTimer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is frmMain) && !(f is frmPaydooTerminal)).ToList())
                    {
                        Button yes = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                        if (yes != null) yes.PerformClick();
                        else { boxes += BoxText(box) + "\n"; box.Close(); }
                    }
                };
                timer.Tick += (s, e) =>
                {
                    try
                    {
                        var terminal = Application.OpenForms.OfType<frmPaydooTerminal>().FirstOrDefault();
                        if (terminal == null || !terminal.Visible || terminal.Tag != null) return;
                        terminal.Tag = "done";
                        ((Control)Field(terminal, "edCardholderName")).Text = "Mr John Smith";
                        ((Control)Field(terminal, "edCardNum")).Text = CardNum;
                        ((Control)Field(terminal, "edExpiryDate")).Text = "12/30";
                        ((Control)Field(terminal, "edCVC")).Text = "123";
                        ((Control)Field(terminal, "edAmount")).Text = "12.50";
                        ((Button)Field(terminal, "btProcess")).PerformClick();
                        terminal.Close();
                    }
                    catch (Exception ex) { fault = ex.ToString(); }
                };
                boxTimer.Start();
                timer.Start();
                main.FindRibbonItem("bbiProcessPayment").PerformClick();
            }
            Assert.Null(fault);
            return boxes;
        }

        [Fact]
        public void SaleFromTheRibbonIsSentAndLogged()
        {
            LocalHttpHost stand;
            string boxes = SaleFromRibbon("success", "201.0000", "ok", out stand);
            using (stand)
            {
                Assert.Equal("", boxes);
                Assert.Contains("\"transaction-type\": \"purchase\"", stand.Requests[0].Body);
                Assert.Contains("\"account-number\": \"4111111111111111\"", stand.Requests[0].Body);
                var row = SQL.Table("select * from paylog").Rows.Cast<System.Data.DataRow>().Single();
                Assert.True((bool)row["success"]);
                Assert.Equal(12.50m, row["amount"]);
                Assert.Equal("Sale", row["trans_type"]);
                Assert.Equal("tx-9", row["transaction_id"]);
                Assert.Equal("1111", row["card_last4"]);
            }
        }

        [Fact]
        public void DeclinedCardShowsTheProvidersMessage()
        {
            LocalHttpHost stand;
            string boxes = SaleFromRibbon("failed", "500.1051", "Card declined", out stand);
            using (stand)
            {
                Assert.Contains("Failed - Card declined (Code: 500.1051)", boxes);
                Assert.Equal(false, SQL.Scalar("select success from paylog"));
            }
        }
    
        // No card number: the terminal says what is missing and sends nothing.
        [Fact]
        public void MissingCardNumberIsAskedForAndNothingSent()
        {
            LocalHttpHost stand;
            string boxes = SaleFromRibbon("success", "201.0000", "ok", out stand, "");
            using (stand)
            {
                Assert.Contains("Please enter the cardholder's name, the card number", boxes);
                Assert.Empty(stand.Requests);
                Assert.Equal(0L, Convert.ToInt64(SQL.Scalar("select count(*) from paylog")));
            }
        }
    }
}
