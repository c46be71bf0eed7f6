using System;
using System.Net;
using System.Text;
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
        // What a payment host stand-in got: "METHOD path body".
        static string Hit(LocalHttpHost host, int i) => host.Requests[i].Method + " " + host.Requests[i].Path + " " + host.Requests[i].Body;

        /// <summary>
        /// The content type follows the body's first character: "&lt;" is sent as text/xml and
        /// anything else as JSON. An empty body is therefore sent as application/json.
        /// </summary>
        static (int, string, string) R(int status, string body) => (status, body.StartsWith("<") ? "text/xml" : "application/json", body);

        /// <summary>
        /// This builds one Paydoo payment reply. The state, status code and description vary per
        /// test, while the ids, auth code, token and card type stay fixed.
        /// </summary>
        static string PaydooReply(string state, string code, string description) =>
            "{\"payment\":{\"transaction-state\":\"" + state + "\",\"transaction-id\":\"tx_9\",\"authorization-code\":\"A12\"," +
            "\"card-token\":{\"token-id\":\"tok_5\"},\"card\":{\"card-type\":\"visa\"}," +
            "\"statuses\":{\"status\":[{\"code\":\"" + code + "\",\"description\":\"" + description + "\",\"severity\":\"information\"}]}}}";

        static cPaydoo_v1 NewPaydoo(LocalHttpHost host)
        {
            // The URL is set on the class rather than the instance, so it applies to every
            // cPaydoo_v1 made afterwards. It must point at this test's host before the object is
            // built.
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
            // Every request gets the same reply, so the refund below reads the same reply as the
            // sale.
            using (var host = new LocalHttpHost(r => R(201, PaydooReply("success", "201.0000", "ok"))))
            {
                cPaydoo_v1 paydoo = NewPaydoo(host);
                cPaydoo_v1_Result sale = paydoo.ProcessSale(12.50m);

                Assert.True(sale.APISuccess && sale.TransactionSuccess, sale.ErrorMsg);
                Assert.Equal("tx-9", sale.TransactionID);
                Assert.Equal("tok-5", sale.CardTokenID);
                Assert.Equal("A12", sale.AuthCode);
                Assert.Equal("visa", sale.CardType);
                // The status message joins the capitalised transaction state with the status code.
                Assert.Equal("Success (Code: 201.0000)", sale.StatusMsg);
                string sent = Hit(host, 0);
                Assert.StartsWith("POST /engine/rest/payments ", sent);
                foreach (string s in new[] { "\"transaction-type\": \"purchase\"", "\"card-type\": \"visa\"", "\"first-name\": \"John\"",
                                             "\"last-name\": \"Smith\"", "\"account-number\": \"4111111111111111\"", "\"value\": \"m-1\"", "\"value\": 12.50" })
                    Assert.Contains(s, sent);
                // This is standard HTTP Basic auth: "Basic " followed by base64 of
                // "username:password".
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("user:pw")), host.Requests[0].Headers["Authorization"]);

                // The refund goes by the sale's transaction id and card token instead of the card.
                cPaydoo_v1_Result refund = paydoo.ProcessRefund(5m, sale.TransactionID, sale.CardTokenID);

                Assert.True(refund.TransactionSuccess, refund.ErrorMsg);
                Assert.Equal("visa", refund.CardType);
                foreach (string s in new[] { "\"transaction-type\": \"refund-purchase\"", "\"parent-transaction-id\": \"tx-9\"", "\"token-id\": \"tok-5\"", "\"sequence-type\": \"recurring\"" })
                    Assert.Contains(s, Hit(host, 1));
                // A refund made by reference never carries the card number.
                Assert.DoesNotContain("account-number", Hit(host, 1));
            }
        }

        [Fact]
        public void Paydoo_DeclineCarriesTheStatusMessage()
        {
            using (var host = new LocalHttpHost(r => R(200, PaydooReply("failed", "500.1051", "Card declined"))))
            {
                // A pre-auth is sent as transaction-type "authorization".
                cPaydoo_v1_Result r = NewPaydoo(host).ProcessPreAuth(20m);

                // A decline is still a successful API call; only the transaction fails.
                Assert.True(r.APISuccess);
                Assert.False(r.TransactionSuccess);
                Assert.Equal("Failed - Card declined (Code: 500.1051)", r.StatusMsg);
                Assert.Contains("Transaction State: failed", r.ErrorMsg);
                Assert.Contains("\"transaction-type\": \"authorization\"", Hit(host, 0));
            }
        }

        [Fact]
        public void Paydoo_EmptyReplyIsReportedNotThrown()
        {
            using (var host = new LocalHttpHost(r => R(200, "")))
            {
                cPaydoo_v1 paydoo = NewPaydoo(host);
                // Sale and refund must both turn an empty reply into a status message rather than
                // an exception.
                foreach (cPaydoo_v1_Result r in new[] { paydoo.ProcessSale(12.50m), paydoo.ProcessRefund(5m, "tx-9", "tok-5") })
                {
                    Assert.True(r.APISuccess);
                    Assert.False(r.TransactionSuccess);
                    Assert.Equal("Unable to Retrieve Status", r.StatusMsg);
                }
            }
        }

        [Fact]
        public void ConnectE_TokenAndPaymentInfo()
        {
            // The host answers the token path with a token and every other path with a declined
            // payment.
            using (var host = new LocalHttpHost(r => r.Path == "/v1/access-tokens"
                       ? R(200, "{\"id\":\"tok-77\",\"expiresAt\":1700000000}")
                       : R(200, "{\"statusCode\":5,\"message\":\"Card declined\",\"crossReference\":\"XR1\",\"authCode\":\"\",\"cardType\":\"VISA\"}")))
            {
                // The URL is set on the class, so it must be set before the token is created.
                cPS_ConnectE.CONNECT_E_LIVE_URL = host.Url;
                var ce = new cPaySense_ConnectE { JWT_Key = "jwt", GatewayUsername = "gu", GatewayPassword = "gp", Currency = "EUR" };
                ce.SetupCardHolder("1 High St", "", "", "", "Leeds", "", "LS1 1AA", "a@b.c");

                string token = ce.CreateToken(10.5m, cPaySense_ConnectE.eTransactionType.PREAUTH, "ORD-1", "Treatment");
                cPaySense_ConnectE_PaymentInfo info = ce.GetPaymentInfo(token);

                Assert.Equal("tok-77", token);
                Assert.StartsWith("POST /v1/access-tokens ", Hit(host, 0));
                // The amount is sent in minor units: 10.5 becomes "1050". EUR is sent as its ISO
                // 4217 numeric code, 978.
                foreach (string s in new[] { "\"amount\":\"1050\"", "\"currencyCode\":\"978\"", "\"transactionType\":\"PREAUTH\"", "\"userPostcode\":\"LS1 1AA\"" })
                    Assert.Contains(s, Hit(host, 0));
                // The JWT key goes in the Authorization header as it stands, with no scheme in
                // front of it.
                Assert.Equal("jwt", host.Requests[0].Headers["Authorization"]);
                Assert.StartsWith("GET /v1/payments/tok-77", Hit(host, 1));
                // Status code 5 is the decline the host sent.
                Assert.Equal(5, info.statusCode);
                Assert.Equal("XR1", info.crossReference);
                Assert.StartsWith("The transaction was declined", cPaySense_ConnectE.GetStatusCodeDesc((cPaySense_ConnectE.eStatusCode)info.statusCode));
            }
        }

        [Fact]
        public void CloudTerminal_StartThenReadBack()
        {
            // A POST starts the transaction and gets back its location; a GET reads it back.
            using (var host = new LocalHttpHost(r => r.Method == "POST"
                       ? R(201, "{\"requestId\":\"req-1\",\"location\":\"/pac/terminals/T1/transactions/req-1\"}")
                       : R(200, "{\"requestId\":\"req-1\",\"amountTotal\":1250,\"transactionResult\":\"SUCCESSFUL\",\"authCode\":\"X9\",\"currency\":\"GBP\"}")))
            {
                var pdq = new cPaymentsensePDQ { HostAddress = host.Url, Username = "u", APIKey = "k" };

                TransactionsResponse started = pdq.StartTransaction("T1", 1250, ePSCurrency.GBP, ePSTransactionType.SALE);
                TransactionDetails details = pdq.GetTransactionData("T1", started.requestId);

                Assert.Equal("req-1", started.requestId);
                // The amount is passed and sent in minor units, so 1250 stands for 12.50.
                Assert.Contains("{\"transactionType\":\"SALE\",\"amount\":1250,\"currency\":\"GBP\"}", Hit(host, 0));
                // The read-back uses the requestId from the start reply in the terminal's
                // transactions path, and it has no body.
                Assert.Equal("GET /pac/terminals/T1/transactions/req-1 ", Hit(host, 1));
                Assert.Equal("SUCCESSFUL", details.transactionResult);
                Assert.Equal(1250, details.amountTotal);
            }
        }

        [Fact]
        public void Cardsave_CardTransactionThenRepeatByCrossReference()
        {
            using (var host = new LocalHttpHost(r => R(200,
                       "<GatewayOutput><StatusCode>0</StatusCode><Message>AuthCode: 123456</Message><AuthCode>123456</AuthCode>" +
                       "<CrossReference>XREF-1</CrossReference><AmountReceived>1234</AmountReceived><CardType>Visa</CardType>" +
                       "<Issuer>Bank</Issuer><CV2CheckResult>Passed</CV2CheckResult><PostCodeCheckResult>Failed</PostCodeCheckResult></GatewayOutput>")))
            {
                // The {0} slot takes the gateway's number, so the first request goes to /gw1.
                cIngenium_Cardsave.GatewayURLFormat = host.Url + "/gw{0}";
                var cs = new cIngenium_Cardsave { MerchantID = "mid", MerchantPassword = "mpw" };
                cs.SetupCustomer("1 High St", "", "", "", "Leeds", "", "LS1 1AA", "France", "a@b.c", "", "");
                cs.SetupCardDetails("J Smith", "4111111111111111", 0, 0, 12, 2030, "", "123");

                // The amount goes out in minor units: 12.345 is sent as 1234.
                Assert.True(cs.ProcessTransaction(eIngTransType.Sale, 12.345m, "ORD-1"));
                Assert.Equal("123456", cs.LastTransactionResult.AuthCode);
                Assert.Equal("XREF-1", cs.LastTransactionResult.CrossRef);
                // AmountReceived is read back in minor units, exactly as the gateway sent it.
                Assert.Equal(1234m, cs.LastTransactionResult.AmountReceived);
                Assert.Equal(eIngCheckResult.Passed, cs.LastTransactionResult.CV2CheckResult);
                Assert.Equal(eIngCheckResult.Failed, cs.LastTransactionResult.PostcodeCheckResult);
                // The body is form-encoded, so it is decoded before the fields are looked for.
                string sent = WebUtility.UrlDecode(Hit(host, 0));
                Assert.StartsWith("POST /gw1 ", sent);
                // 826 is the ISO 4217 code the request carries, and France becomes ISO 3166
                // numeric 250. The expiry year 2030 is sent as two digits.
                foreach (string s in new[] { "Action=CardDetailsTransaction", "MerchantID=mid", "TransactionType=SALE", "Amount=1234", "CurrencyCode=826",
                                             "CountryCode=250", "ExpiryDateYear=30", "CardNumber=4111111111111111", "DuplicateDelay=60" })
                    Assert.Contains(s, sent);

                // The repeat goes by the cross reference: 5 is sent as Amount=500, and the card
                // number is not sent.
                Assert.True(cs.ProcessCrossRefTransaction("XREF-1", eIngTransType.Sale, 5m));
                sent = WebUtility.UrlDecode(Hit(host, 1));
                foreach (string s in new[] { "Action=CrossReferenceTransaction", "CrossReference=XREF-1", "NewTransaction=True", "Amount=500" })
                    Assert.Contains(s, sent);
                Assert.DoesNotContain("CardNumber", sent);
            }
        }
    }
}
