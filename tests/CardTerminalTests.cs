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

        // The windows open before a test began (another test's leftovers), which AnswerBoxes leaves alone.
        static Form[] Before = new Form[0];

        /// <summary>
        /// Answers Yes to an open question until the deadline, and closes every other box (all of them after
        /// it); gives the closed boxes' text, a line each. frmMain and the terminal screen are left open.
        /// </summary>
        static string AnswerBoxes(Type Terminal, DateTime End)
        {
            string boxes = "";
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is frmMain) && !Terminal.IsInstanceOfType(f) && !Before.Contains(f)).ToList())
            {
                Button yes = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                if (yes != null && DateTime.Now < End) yes.PerformClick();
                else { boxes += BoxText(box) + "\n"; box.Close(); }
            }
            return boxes;
        }

        /// <summary>
        /// Opens the terminal from the ribbon, types the card and the amount, presses Sale, answers Yes to
        /// the confirmation and closes the terminal; returns the other message boxes' text.
        /// </summary>
        static string SaleFromRibbon(string PaydooState, string Code, string Description, out LocalHttpHost Stand, string CardNum = "4111 1111 1111 1111", string Amount = "12.50")
        {
            string reply = "{\"payment\":{\"transaction-state\":\"" + PaydooState + "\",\"transaction-id\":\"tx_9\",\"authorization-code\":\"A12\"," +
                "\"card-token\":{\"token-id\":\"tok_5\"},\"card\":{\"card-type\":\"visa\"}," +
                "\"statuses\":{\"status\":[{\"code\":\"" + Code + "\",\"description\":\"" + Description + "\",\"severity\":\"information\"}]}}}";
            Stand = new LocalHttpHost(r => (201, "application/json", reply));
            cPaydoo_v1.PAYDOO_URL = Stand.Url + "/engine/rest";
            SQL.Execute("delete from options where name like 'Paydoo%'");
            SQL.Execute("insert into options (name, value) values ('PaydooMerchantID', 'm-1'), ('PaydooUsername', 'user'), ('PaydooPassword', 'pw')");
            SQL.Execute("delete from paylog");
            Before = Application.OpenForms.Cast<Form>().ToArray();
            string boxes = "", fault = null;
            using (var main = new frmMain())
            using (var boxTimer = new Timer { Interval = 50 })
            using (var timer = new Timer { Interval = 50 })
            {
                // One timer answers the message boxes (Yes to a question), the other works the terminal.
                DateTime end = DateTime.Now.AddSeconds(30);
                boxTimer.Tick += (s, e) => boxes += AnswerBoxes(typeof(frmPaydooTerminal), end);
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
                        ((Control)Field(terminal, "edAmount")).Text = Amount;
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

        // No amount: Sale says so, as the other terminals do, and sends nothing.
        [Fact]
        public void SaleWithNoAmountIsAskedForAndNothingSent()
        {
            LocalHttpHost stand;
            string boxes = SaleFromRibbon("success", "201.0000", "ok", out stand, Amount: "");
            using (stand)
            {
                Assert.Contains("Please enter an amount.", boxes);
                Assert.Empty(stand.Requests);
                Assert.Equal(0L, Convert.ToInt64(SQL.Scalar("select count(*) from paylog")));
            }
        }

        /// <summary>
        /// With the option CardTerminal "Worldpay", Process Payment opens frmWorldpayTerminal, whose cWorldpay talks to
        /// the terminal (a local stand-in) at WorldpayTerminalAddress. The person (when PerID is given), card and amount
        /// are typed, Sale is confirmed; returns the other message boxes' text and the terminal's previous-card line.
        /// </summary>
        static string WorldpaySaleFromRibbon(long? PerID, string Outcome, out LocalHttpHost Stand, out string PrevCard)
        {
            Stand = new LocalHttpHost(r => (200, "application/json", r.Path == "/status" ? "{}" :
                "{\"outcome\":\"" + Outcome + "\",\"orderCode\":\"wp-1\",\"authCode\":\"A7\",\"cardType\":\"VISA\"" +
                (Outcome == "REFUSED" ? ",\"refusalCode\":5,\"refusalReason\":\"REFUSED\"" : "") + "}"));
            SQL.Execute("delete from options where name in ('CardTerminal', 'WorldpayTerminalAddress')");
            SQL.Execute("insert into options (name, value) values ('CardTerminal', 'Worldpay'), ('WorldpayTerminalAddress', {0})", CommandFlags.Parameters, Stand.Url);
            SQL.Execute("delete from pyworldpay_logs");
            Before = Application.OpenForms.Cast<Form>().ToArray();
            string boxes = "", fault = null, prev = null;
            DateTime end = DateTime.Now.AddSeconds(30);
            try
            {
                using (var main = new frmMain())
                using (var boxTimer = new Timer { Interval = 50 })
                using (var timer = new Timer { Interval = 50 })
                {
                    // One timer answers the message boxes (Yes to a question until the deadline), the other works the terminal.
                    boxTimer.Tick += (s, e) => boxes += AnswerBoxes(typeof(frmWorldpayTerminal), end);
                    timer.Tick += (s, e) =>
                    {
                        try
                        {
                            var terminal = Application.OpenForms.OfType<frmWorldpayTerminal>().FirstOrDefault();
                            if (terminal == null || !terminal.Visible || terminal.Tag as string == "busy") return;
                            if (terminal.Tag == null)
                            {
                                terminal.Tag = "busy";
                                if (PerID != null) ((MyPerLookupEdit)Field(terminal, "edPer")).PersonID = PerID;
                                ((Control)Field(terminal, "edCardholderName")).Text = "Mr John Smith";
                                ((Control)Field(terminal, "edCardNum")).Text = "4111 1111 1111 1111";
                                ((Control)Field(terminal, "edExpiryDate")).Text = "12/30";
                                ((Control)Field(terminal, "edCVC")).Text = "123";
                                ((Control)Field(terminal, "edAmount")).Text = "12.50";
                                ((Control)Field(terminal, "btProcess")).GetType().GetMethod("PerformClick").Invoke(Field(terminal, "btProcess"), null);
                                prev = ((Control)Field(terminal, "lbPrevTrans")).Text;
                                terminal.Tag = "done";
                                terminal.Close();
                            }
                            else if (DateTime.Now > end) terminal.Close();
                        }
                        catch (Exception ex) { fault = ex.ToString(); }
                    };
                    boxTimer.Start();
                    timer.Start();
                    main.FindRibbonItem("bbiProcessPayment").PerformClick();
                }
            }
            finally { SQL.Execute("delete from options where name in ('CardTerminal', 'WorldpayTerminalAddress')"); }
            Assert.Null(fault);
            PrevCard = prev;
            return boxes;
        }

        // A sale at the Worldpay terminal: the order goes to the terminal, is logged, and the card shows as the person's previous card.
        [Fact]
        public void WorldpaySaleIsSentLoggedAndShownAsThePersonsCard()
        {
            long per = Convert.ToInt64(SQL.Scalar("insert into per (kind, firstname, lastname) values ('P', 'Cara', 'Card') returning id"));
            LocalHttpHost stand;
            string prev;
            string boxes = WorldpaySaleFromRibbon(per, "AUTHORISED", out stand, out prev);
            using (stand)
            {
                Assert.Equal("", boxes);
                var order = stand.Requests.Single(r => r.Path == "/orders");
                Assert.Contains("\"amount\": 1250", order.Body);
                Assert.Contains("\"cardNumber\": \"4111111111111111\"", order.Body);
                var row = SQL.Table("select * from pyworldpay_logs").Rows.Cast<System.Data.DataRow>().Single();
                Assert.Equal(per, row["per_id"]);
                Assert.Equal("SALE", row["pwld_transaction_type"]);
                Assert.Equal("wp-1", row["pwld_order_code"]);
                Assert.Contains("4111111111111111", prev);
                Assert.Contains("VISA", prev);
            }
        }

        // No person chosen: the Worldpay terminal asks for one and sends nothing to the terminal.
        [Fact]
        public void WorldpaySaleWithoutACustomerIsRefused()
        {
            LocalHttpHost stand;
            string prev;
            string boxes = WorldpaySaleFromRibbon(null, "AUTHORISED", out stand, out prev);
            using (stand)
            {
                Assert.Contains("You must select a customer to use the worldpay terminal", boxes);
                Assert.DoesNotContain(stand.Requests, r => r.Path == "/orders");
                Assert.Equal(0L, Convert.ToInt64(SQL.Scalar("select count(*) from pyworldpay_logs")));
            }
        }
            /// <summary>
        /// With the option CardTerminal "CardSave", Process Payment opens frmCardSaveTerminal, whose PSCardSave.cCardSave
        /// hands the card on to cIngenium_Cardsave, which posts it to the gateway (a local stand-in answering StatusCode).
        /// The card and
        /// amount are typed and Sale pressed; returns the message boxes' text (Yes answers the receipt question).
        /// </summary>
        static string CardSaveSaleFromRibbon(int StatusCode, string Amount, out LocalHttpHost Stand)
        {
            Stand = new LocalHttpHost(r => (200, "text/xml", "<GatewayOutput><StatusCode>" + StatusCode + "</StatusCode><Message>" +
                (StatusCode == 0 ? "AuthCode: 778" : "Card declined") + "</Message><AuthCode>778</AuthCode><CrossReference>xr-1</CrossReference></GatewayOutput>"));
            string gateway = cIngenium_Cardsave.GatewayURLFormat;
            cIngenium_Cardsave.GatewayURLFormat = Stand.Url + "/gw{0}";
            SQL.Execute("delete from options where name = 'CardTerminal'");
            SQL.Execute("insert into options (name, value) values ('CardTerminal', 'CardSave')");
            SQL.Execute("delete from cardsave");
            var settings = typeof(frmMain).Assembly.GetType("ClinicOffice.Properties.Settings");
            var config = (System.Configuration.ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null);
            config["CardSaveConfigured"] = true;
            Before = Application.OpenForms.Cast<Form>().ToArray();
            string boxes = "", fault = null;
            DateTime end = DateTime.Now.AddSeconds(30);
            try
            {
                using (var main = new frmMain())
                using (var boxTimer = new Timer { Interval = 50 })
                using (var timer = new Timer { Interval = 50 })
                {
                    boxTimer.Tick += (s, e) => boxes += AnswerBoxes(typeof(frmCardSaveTerminal), end);
                    timer.Tick += (s, e) =>
                    {
                        try
                        {
                            var terminal = Application.OpenForms.OfType<frmCardSaveTerminal>().FirstOrDefault();
                            if (terminal == null || !terminal.Visible || terminal.Tag as string == "busy") return;
                            if (terminal.Tag == null)
                            {
                                terminal.Tag = "busy";
                                ((Control)Field(terminal, "edCardholderName")).Text = "Mr John Smith";
                                ((Control)Field(terminal, "edCardNum")).Text = "4111 1111 1111 1111";
                                ((Control)Field(terminal, "edExpiryDate")).Text = "12/30";
                                ((Control)Field(terminal, "edCV2")).Text = "012";
                                ((Control)Field(terminal, "edAmount")).Text = Amount;
                                ((DevExpress.XtraEditors.SimpleButton)Field(terminal, "btSale")).PerformClick();
                                if (!terminal.IsDisposed) { terminal.Tag = "done"; terminal.Close(); }
                            }
                            else if (DateTime.Now > end) terminal.Close();
                        }
                        catch (Exception ex) { fault = ex.ToString(); }
                    };
                    boxTimer.Start();
                    timer.Start();
                    main.FindRibbonItem("bbiProcessPayment").PerformClick();
                }
            }
            finally
            {
                config["CardSaveConfigured"] = false;
                cIngenium_Cardsave.GatewayURLFormat = gateway;
                SQL.Execute("delete from options where name = 'CardTerminal'");
            }
            Assert.Null(fault);
            return boxes;
        }

        // A CardSave sale: the card goes to the gateway, and the transaction is kept as paid with its authorisation code.
        [Fact]
        public void CardSaveSaleIsSentAndKept()
        {
            LocalHttpHost stand;
            string boxes = CardSaveSaleFromRibbon(0, "12.50", out stand);
            using (stand)
            {
                Assert.Equal("", boxes);
                string request = System.Net.WebUtility.UrlDecode(stand.Requests.Single().Body);
                foreach (string field in new[] { "CardNumber=4111111111111111", "Amount=1250", "TransactionType=SALE", "ExpiryDateYear=30", "CV2=012" })
                    Assert.Contains(field, request);
                var row = SQL.Table("select * from cardsave").Rows.Cast<System.Data.DataRow>().Single();
                Assert.True((bool)row["paid"]);
                Assert.Equal("778", row["auth_code"]);
                Assert.Equal("xr-1", row["cross_ref"]);
            }
        }

        // A declined card: the gateway's message is shown and the transaction is kept unpaid.
        [Fact]
        public void CardSaveDeclinedCardShowsTheGatewaysMessage()
        {
            LocalHttpHost stand;
            string boxes = CardSaveSaleFromRibbon(5, "12.50", out stand);
            using (stand)
            {
                Assert.Contains("Card declined", boxes);
                Assert.Contains("Transaction Declined", boxes);
                Assert.Equal(false, SQL.Scalar("select paid from cardsave"));
            }
        }

        // No amount: the CardSave terminal asks for one and sends nothing.
        [Fact]
        public void CardSaveSaleWithoutAnAmountIsAskedFor()
        {
            LocalHttpHost stand;
            string boxes = CardSaveSaleFromRibbon(0, "0", out stand);
            using (stand)
            {
                Assert.Contains("Please enter an amount.", boxes);
                Assert.Empty(stand.Requests);
                Assert.Equal(0L, Convert.ToInt64(SQL.Scalar("select count(*) from cardsave")));
            }
        }
    }
}
