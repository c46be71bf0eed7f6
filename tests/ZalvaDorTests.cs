using System;
using System.Linq;
using System.Security;
using Xunit;
using ZalvaDor;

namespace Tests
{
    public class ZalvaDorTests
    {
        /// <summary>
        /// Builds a claim that passes validation. The two 75 net totals add up to the 150
        /// IN_ClaimAmt.
        /// </summary>
        static cSubmitClaimPayloadXML Claim()
        {
            var c = new cSubmitClaimPayloadXML
            {
                MsgID = "M1", MsgIssueDate = new DateTime(2024, 3, 1, 9, 30, 0), MsgSender = "SITE1", CL_CUID = 42, CL_Insurer = eInsurer.BUP,
                PT_FamilyName = "Smith & Co", PT_GivenName = "Ann", PT_Sex = eGender.Female, PT_DateOfBirth = new DateTime(1980, 5, 6),
                EV_ControllingSpecialist = "C123", IN_InvoiceNo = "INV1", IN_InvoiceDate = new DateTime(2024, 3, 1), IN_PayeeNo = "P1",
                IN_ClaimAmt = 150m, IN_VATTotal = 25m
            };
            for (int i = 1; i <= 2; i++)
                c.AddServiceItem(new cServiceItemXML { SI_CUID = i, SI_ServiceCode = "S" + i, SI_FDOS = new DateTime(2024, 2, i), SI_LDOS = new DateTime(2024, 2, i), SI_ProviderNo = "PR", SI_Units = 1, SI_NetTotal = 75m });
            return c;
        }

        [Fact]
        public void ClaimWithTwoServiceItemsIsGeneratedAndValid()
        {
            var c = Claim();
            string xml = c.GenerateXML();
            Assert.True(c.CheckIsValid(out string err), err);
            Assert.StartsWith("<PMIClaimMsg Status=\"Live\">", xml);
            Assert.Contains("<Cuid IdScope=\"Sender\">42</Cuid>", xml);
            Assert.Contains("<FamilyName>Smith &amp; Co</FamilyName>", xml);
            Assert.Contains("<Insurer>bup</Insurer>", xml);
            // Splitting on the tag gives one more piece than there are occurrences: two items give
            // three pieces.
            Assert.Equal(2, xml.Split(new[] { "<ServiceItem>" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("<Cuid IdScope=\"Claim\">2</Cuid>", xml);
            // IN_VATTotal is written into InvoiceDetail (it was left out).
            string invoice = xml.Substring(xml.IndexOf("<InvoiceDetail>"));
            // Cuts the text at the closing tag so that VATtotal only counts if it sits inside
            // InvoiceDetail.
            Assert.Contains("<VATtotal>25</VATtotal>", invoice.Remove(invoice.IndexOf("</InvoiceDetail>")));
        }

        [Fact]
        public void CheckIsValidRejectsMissingValues()
        {
            var c = new cSubmitClaimPayloadXML();
            // CopyTo also carries the service items, as the count of 2 shows.
            Claim().CopyTo(c);
            Assert.Equal(2, c.ServiceItems.Count);
            c.PT_FamilyName = null;
            Assert.False(c.CheckIsValid(out string err));
            Assert.Equal("'PT_FamilyName' must have a value", err);

            c.PT_FamilyName = "Smith";
            c.ServiceItems[1].SI_ServiceCode = null;
            Assert.False(c.CheckIsValid(out err));
            Assert.Equal("Either 'ServiceItem.IndStdCode' or 'ServiceItem.ServiceCode' must be specified", err);
        }

        [Fact]
        public void RequestWrapsPayloadWithServiceVersion()
        {
            var r = new cHCRequest { ServiceName = eServiceName.SubmitClaim, ServiceVersion = 2, RequestDate = new DateTime(2024, 3, 1), SiteID = "S", UserName = "U", Password = "P", RequestorTransId = "T1" };
            string xml = r.GenerateHCWSRequest(Claim().GenerateXML()); // threw XmlException for "<ServiceName 2>"
            Assert.Contains("<ServiceName Version=\"2\">SubmitClaim</ServiceName>", xml);
            // RequestDate is written as yyyyMMdd.
            Assert.Contains("<RequestDate>20240301</RequestDate>", xml);
            Assert.Contains("<MsgID>M1</MsgID>", xml);
        }

        [Fact]
        public void SubmitBillAndListInsurersThroughSoapService()
        {
            using (var hc = new SoapStandIn())
            {
                var ws = new cHCWebService();
                hc.Reply = "<HCWSResponse><result>1</result><payload></payload></HCWSResponse>";
                Assert.True(ws.SubmitBill("<HCWSRequest>claim</HCWSRequest>"), string.Join(";", ws.LastErrors));
                Assert.Equal("Accepted for processing [1]", ws.LastResultAsString);
                Assert.Contains("submitBill", hc.Action);
                // The request travels as escaped text inside the SOAP body, so the check looks for
                // its escaped form.
                Assert.Contains(SecurityElement.Escape("<HCWSRequest>claim</HCWSRequest>"), hc.Body);

                hc.Reply = "<HCWSResponse><result>0</result><payload><ErrorCode>E1</ErrorCode><ErrorMessage>Bad\nsite</ErrorMessage><ErrorCode>E2</ErrorCode><ErrorMessage>No user</ErrorMessage></payload></HCWSResponse>";
                Assert.False(ws.ListInsurers("<HCWSRequest/>"));
                Assert.Contains("listInsurers", hc.Action);
                Assert.Equal(0, ws.LastResult);
                // Each ErrorCode pairs with the ErrorMessage after it, and the newline in
                // "Bad\nsite" comes back as a space.
                Assert.Equal(new[] { "E1: Bad site", "E2: No user" }, ws.LastErrors);
            }
        }

        /// <summary>A SOAP 1.1 stand-in for the Healthcode service on 127.0.0.1: answers every call with Reply; Action and Body are the last call's.</summary>
        internal sealed class SoapStandIn : IDisposable
        {
            readonly LocalHttpHost http;
            public string Reply;
            /// <summary>
            /// Null until the first call has been received.
            /// </summary>
            public string Action => http.Requests.LastOrDefault()?.Headers["SOAPAction"];
            public string Body => http.Requests.LastOrDefault()?.Body;

            public SoapStandIn()
            {
                http = new LocalHttpHost(r =>
                {
                    // The SOAPAction header arrives quoted, and the operation is the text after
                    // the last '/'. For example, ".../submitBill" gives "submitBill", which names
                    // the Response and Result elements.
                    string action = r.Headers["SOAPAction"].Trim('"'), op = action.Substring(action.LastIndexOf('/') + 1);
                    // Reply is escaped because the service returns its XML as text inside the
                    // Result element.
                    return (200, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><" + op +
                        "Response xmlns=\"" + ZalvaDor.uk.co.healthcode.HCWebServices.Ns + "\"><" + op + "Result>" + SecurityElement.Escape(Reply) + "</" + op + "Result></" + op + "Response></soap:Body></soap:Envelope>");
                });
                // Points the service address setting at the local host. The test builds
                // cHCWebService only after this has run.
                ZalvaDor.Properties.Settings.Default["ZalvaDor_uk_co_healthcode_HCWebServices"] = http.Url + "/HCWebServices.asmx";
            }

            public void Dispose() { http.Dispose(); }
        }
    }
}
