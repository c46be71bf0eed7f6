using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using FenleRel;
using Xunit;
using eIngTransType = ThePaymentGateway.Common.TRANSACTION_TYPE;
using TransactionDetails = FenleRel.cPaymentsensePDQ.TransactionDetails;
using TransactionsResponse = FenleRel.cPaymentsensePDQ.TransactionsResponse;

namespace Tests
{
    // The card payment jobs of 008_FenleRel against small local stand-ins of the payment hosts.
    public class FenleRelTests
    {
        // A payment host on 127.0.0.1: reply(method, path, body) gives (status, body); Hits keeps "METHOD path body".
        sealed class Host : IDisposable
        {
            readonly HttpListener m_listener = new HttpListener();
            public readonly string Url;
            public readonly List<string> Hits = new List<string>();
            public readonly List<string> Auth = new List<string>();

            public Host(Func<string, string, string, Tuple<int, string>> reply)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                m_listener.Prefixes.Add(Url + "/");
                m_listener.Start();
                Task.Run(() =>
                {
                    while (true)
                    {
                        HttpListenerContext c;
                        try { c = m_listener.GetContext(); } catch { return; }
                        string body = new StreamReader(c.Request.InputStream).ReadToEnd();
                        string path = c.Request.Url.AbsolutePath;
                        lock (Hits) { Hits.Add(c.Request.HttpMethod + " " + path + " " + body); Auth.Add(c.Request.Headers["Authorization"]); }
                        Tuple<int, string> r = reply(c.Request.HttpMethod, path, body);
                        c.Response.StatusCode = r.Item1;
                        byte[] bytes = Encoding.UTF8.GetBytes(r.Item2 ?? "");
                        c.Response.ContentType = r.Item2 != null && r.Item2.StartsWith("<") ? "text/xml" : "application/json";
                        c.Response.ContentLength64 = bytes.Length;
                        c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        c.Response.Close();
                    }
                });
            }

            public void Dispose() { m_listener.Stop(); m_listener.Close(); }
        }

        static Tuple<int, string> R(int status, string body) => Tuple.Create(status, body);

        static string PaydooReply(string state, string code, string description) =>
            "{\"payment\":{\"transaction-state\":\"" + state + "\",\"transaction-id\":\"tx_9\",\"authorization-code\":\"A12\"," +
            "\"card-token\":{\"token-id\":\"tok_5\"},\"card\":{\"card-type\":\"visa\"}," +
            "\"statuses\":{\"status\":[{\"code\":\"" + code + "\",\"description\":\"" + description + "\",\"severity\":\"information\"}]}}}";

        static cPaydoo_v1 NewPaydoo(Host host)
        {
            cPaydoo_v1.PAYDOO_URL = host.Url + "/engine/rest";
            return new cPaydoo_v1
            {
                MerchantID = "m-1", Username = "user", Password = "pw", CardHolder = "Mr John Paul Smith",
                Address1 = "1 High St", City = "Leeds", Postcode = "LS1 1AA",
                CardNumber = "4111111111111111", CardCVV = "123", CardExpiryMonth = 12, CardExpiryYear = 2030
            };
        }

        [Fact]
        public void Paydoo_SaleThenRefundByReference()
        {
            using (var host = new Host((m, p, b) => R(201, PaydooReply("success", "201.0000", "ok"))))
            {
                cPaydoo_v1 paydoo = NewPaydoo(host);
                cPaydoo_v1_Result sale = paydoo.ProcessSale(12.50m);

                Assert.True(sale.APISuccess && sale.TransactionSuccess, sale.ErrorMsg);
                Assert.Equal("tx-9", sale.TransactionID);
                Assert.Equal("tok-5", sale.CardTokenID);
                Assert.Equal("A12", sale.AuthCode);
                Assert.Equal("visa", sale.CardType);
                Assert.Equal("Success (Code: 201.0000)", sale.StatusMsg);
                string sent = host.Hits[0];
                Assert.StartsWith("POST /engine/rest/payments ", sent);
                foreach (string s in new[] { "\"transaction-type\": \"purchase\"", "\"card-type\": \"visa\"", "\"first-name\": \"John\"",
                                             "\"last-name\": \"Smith\"", "\"account-number\": \"4111111111111111\"", "\"value\": \"m-1\"", "\"value\": 12.50" })
                    Assert.Contains(s, sent);
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("user:pw")), host.Auth[0]);

                cPaydoo_v1_Result refund = paydoo.ProcessRefund(5m, sale.TransactionID, sale.CardTokenID);

                Assert.True(refund.TransactionSuccess, refund.ErrorMsg);
                Assert.Equal("visa", refund.CardType);
                foreach (string s in new[] { "\"transaction-type\": \"refund-purchase\"", "\"parent-transaction-id\": \"tx-9\"", "\"token-id\": \"tok-5\"", "\"sequence-type\": \"recurring\"" })
                    Assert.Contains(s, host.Hits[1]);
                Assert.DoesNotContain("account-number", host.Hits[1]);
            }
        }

        [Fact]
        public void Paydoo_DeclineCarriesTheStatusMessage()
        {
            using (var host = new Host((m, p, b) => R(200, PaydooReply("failed", "500.1051", "Card declined"))))
            {
                cPaydoo_v1_Result r = NewPaydoo(host).ProcessPreAuth(20m);

                Assert.True(r.APISuccess);
                Assert.False(r.TransactionSuccess);
                Assert.Equal("Failed - Card declined (Code: 500.1051)", r.StatusMsg);
                Assert.Contains("Transaction State: failed", r.ErrorMsg);
                Assert.Contains("\"transaction-type\": \"authorization\"", host.Hits[0]);
            }
        }

        [Fact]
        public void ConnectE_TokenAndPaymentInfo()
        {
            using (var host = new Host((m, p, b) => p == "/v1/access-tokens"
                       ? R(200, "{\"id\":\"tok-77\",\"expiresAt\":1700000000}")
                       : R(200, "{\"statusCode\":5,\"message\":\"Card declined\",\"crossReference\":\"XR1\",\"authCode\":\"\",\"cardType\":\"VISA\"}")))
            {
                cPS_ConnectE.CONNECT_E_LIVE_URL = host.Url;
                var ce = new cPaySense_ConnectE { JWT_Key = "jwt", GatewayUsername = "gu", GatewayPassword = "gp", Currency = "EUR" };
                ce.SetupCardHolder("1 High St", "", "", "", "Leeds", "", "LS1 1AA", "a@b.c");

                string token = ce.CreateToken(10.5m, cPaySense_ConnectE.eTransactionType.PREAUTH, "ORD-1", "Treatment");
                cPaySense_ConnectE_PaymentInfo info = ce.GetPaymentInfo(token);

                Assert.Equal("tok-77", token);
                Assert.StartsWith("POST /v1/access-tokens ", host.Hits[0]);
                foreach (string s in new[] { "\"amount\":\"1050\"", "\"currencyCode\":\"978\"", "\"transactionType\":\"PREAUTH\"", "\"userPostcode\":\"LS1 1AA\"" })
                    Assert.Contains(s, host.Hits[0]);
                Assert.Equal("jwt", host.Auth[0]);
                Assert.StartsWith("GET /v1/payments/tok-77", host.Hits[1]);
                Assert.Equal(5, info.statusCode);
                Assert.Equal("XR1", info.crossReference);
                Assert.StartsWith("The transaction was declined", cPaySense_ConnectE.GetStatusCodeDesc((cPaySense_ConnectE.eStatusCode)info.statusCode));
            }
        }

        [Fact]
        public void CloudTerminal_StartThenReadBack()
        {
            using (var host = new Host((m, p, b) => m == "POST"
                       ? R(201, "{\"requestId\":\"req-1\",\"location\":\"/pac/terminals/T1/transactions/req-1\"}")
                       : R(200, "{\"requestId\":\"req-1\",\"amountTotal\":1250,\"transactionResult\":\"SUCCESSFUL\",\"authCode\":\"X9\",\"currency\":\"GBP\"}")))
            {
                var pdq = new cPaymentsensePDQ { HostAddress = host.Url, Username = "u", APIKey = "k" };

                TransactionsResponse started = pdq.StartTransaction("T1", 1250, ePSCurrency.GBP, ePSTransactionType.SALE);
                TransactionDetails details = pdq.GetTransactionData("T1", started.requestId);

                Assert.Equal("req-1", started.requestId);
                Assert.Contains("{\"transactionType\":\"SALE\",\"amount\":1250,\"currency\":\"GBP\"}", host.Hits[0]);
                Assert.Equal("GET /pac/terminals/T1/transactions/req-1 ", host.Hits[1]);
                Assert.Equal("SUCCESSFUL", details.transactionResult);
                Assert.Equal(1250, details.amountTotal);
            }
        }

        [Fact]
        public void Cardsave_CardTransactionThenRepeatByCrossReference()
        {
            using (var host = new Host((m, p, b) => R(200,
                       "<GatewayOutput><StatusCode>0</StatusCode><Message>AuthCode: 123456</Message><AuthCode>123456</AuthCode>" +
                       "<CrossReference>XREF-1</CrossReference><AmountReceived>1234</AmountReceived><CardType>Visa</CardType>" +
                       "<Issuer>Bank</Issuer><CV2CheckResult>Passed</CV2CheckResult><PostCodeCheckResult>Failed</PostCodeCheckResult></GatewayOutput>")))
            {
                cIngenium_Cardsave.GatewayURLFormat = host.Url + "/gw{0}";
                var cs = new cIngenium_Cardsave { MerchantID = "mid", MerchantPassword = "mpw" };
                cs.SetupCustomer("1 High St", "", "", "", "Leeds", "", "LS1 1AA", "France", "a@b.c", "", "");
                cs.SetupCardDetails("J Smith", "4111111111111111", 0, 0, 12, 2030, "", "123");

                Assert.True(cs.ProcessTransaction(eIngTransType.Sale, 12.345m, "ORD-1"));
                Assert.Equal("123456", cs.LastTransactionResult.AuthCode);
                Assert.Equal("XREF-1", cs.LastTransactionResult.CrossRef);
                Assert.Equal(1234m, cs.LastTransactionResult.AmountReceived);
                Assert.Equal(eIngCheckResult.Passed, cs.LastTransactionResult.CV2CheckResult);
                Assert.Equal(eIngCheckResult.Failed, cs.LastTransactionResult.PostcodeCheckResult);
                string sent = WebUtility.UrlDecode(host.Hits[0]);
                Assert.StartsWith("POST /gw1 ", sent);
                foreach (string s in new[] { "Action=CardDetailsTransaction", "MerchantID=mid", "TransactionType=SALE", "Amount=1234", "CurrencyCode=826",
                                             "CountryCode=250", "ExpiryDateYear=30", "CardNumber=4111111111111111", "DuplicateDelay=60" })
                    Assert.Contains(s, sent);

                Assert.True(cs.ProcessCrossRefTransaction("XREF-1", eIngTransType.Sale, 5m));
                sent = WebUtility.UrlDecode(host.Hits[1]);
                foreach (string s in new[] { "Action=CrossReferenceTransaction", "CrossReference=XREF-1", "NewTransaction=True", "Amount=500" })
                    Assert.Contains(s, sent);
                Assert.DoesNotContain("CardNumber", sent);
            }
        }
    }
}
