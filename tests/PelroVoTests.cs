using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using PelroVo;
using Xunit;

namespace Tests
{
    public class PelroVoTests
    {
        // A stand-in of an SMS host: reply(path+query and SOAPAction, body) gives the answer; Hit(stand, i) is "key body" of request i.
        static LocalHttpHost Stand(Func<string, string, string> reply) => new LocalHttpHost(r =>
        {
            string answer = reply(Key(r), r.Body);
            // An answer starting with '<' goes out as SOAP XML, and anything else goes out as
            // JSON.
            return (200, answer.StartsWith("<") ? "text/xml; charset=utf-8" : "application/json", answer);
        });

        /// <summary>
        /// SOAPAction arrives in quotes, which is why a match on it ends with \".
        /// </summary>
        static string Key(LocalHttpHost.Request r) => r.Path + r.Query + " " + r.Headers["SOAPAction"];

        /// <summary>
        /// Requests are numbered from 0 in the order they arrived.
        /// </summary>
        static string Hit(LocalHttpHost stand, int i) => Key(stand.Requests[i]) + " " + stand.Requests[i].Body;

        /// <summary>
        /// ns must match the namespace the client's proxy expects, or the result will not be read.
        /// </summary>
        static string Soap(string ns, string op, string inner)
        {
            return "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + op + "Response xmlns=\"" + ns + "\">"
                   + inner + "</" + op + "Response></s:Body></s:Envelope>";
        }

        // Twilio's own client, sent to the stand-in through its HTTP client.
        sealed class ToStand : DelegatingHandler
        {
            readonly string m_url;
            public ToStand(string url) : base(new HttpClientHandler()) { m_url = url; }
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage r, CancellationToken t)
            {
                // This keeps Twilio's path and query and drops its host. The leading '/' is
                // trimmed because url already ends with one.
                r.RequestUri = new Uri(m_url + r.RequestUri.PathAndQuery.TrimStart('/'));
                return base.SendAsync(r, t);
            }
        }

        static void PointTwilioAt(string url)
        {
            Twilio.TwilioClient.Init("AC1", "tok");
            Twilio.TwilioClient.SetRestClient(new Twilio.Clients.TwilioRestClient("AC1", "tok",
                httpClient: new Twilio.Http.SystemNetHttpClient(new HttpClient(new ToStand(url)))));
        }

        [Fact]
        public void OwnServer_SendsAndReadsCredits()
        {
            // Routing is on SOAPAction, and every call other than SendSMS gets the GetCredits
            // reply.
            using (var stand = Stand((key, body) =>
                key.EndsWith("/SendSMS\"") ? Soap("http://tempuri.org/", "SendSMS", "<SendSMSResult>Success</SendSMSResult><ResultText>MSG-77</ResultText>")
                : Soap("http://tempuri.org/", "GetCredits", "<GetCreditsResult>Success</GetCreditsResult><Credits>42.5</Credits>")))
            {
                cMySMSService.ServerAddress = stand.Url + "/";
                ISMSService sms = new cMySMSService { Username = "12", Password = "web", CountryCode = "GB", Originator = "CLINIC" };

                Assert.Equal("MSG-77", sms.SendSMS("07700 900456", "Hello"));
                // With GB, the leading 0 and the space go and +44 is added: "07700 900456" becomes
                // +447700900456.
                Assert.Contains("<Destination>+447700900456</Destination>", Hit(stand, 0));
                Assert.Equal(42.5, sms.GetCredits());
                // The Username is sent as client_id.
                Assert.Contains("<client_id>12</client_id>", Hit(stand, 1));
            }
        }

        [Fact]
        public void TextAnywhere_SendsWithShortenedOriginator()
        {
            using (var stand = Stand((key, body) => Soap("http://www.textapp.net/", "SendSMS", "<SendSMSResult>#1# OK</SendSMSResult>")))
            {
                PelroVo.net.textapp.www.Service.DefaultUrl = stand.Url + "/";
                var sms = new cTextAnywhereSMS { Username = "u", Password = "p", Originator = "TICKETOFFICE" };

                // The raw "#1# OK" reply maps to SUCCESS, and its text goes into LastResult.
                Assert.Equal("SUCCESS", sms.SendSMS("07700900456", "Hello", "REF1"));
                Assert.Equal("#1: Transaction OK", sms.LastResult);
                // A 12-character originator is cut to 11, so TICKETOFFICE becomes TICKETOFFIC.
                Assert.Contains("<originator>TICKETOFFIC</originator>", Hit(stand, 0));
            }
        }

        [Fact]
        public void TextAnywhere_OriginatorType()
        {
            // Outside GB an email originator is refused. In GB, 07 numbers count as mobiles, 01
            // landlines are refused and letters count as text.
            Assert.Equal(cTextAnywhereSMS.eTextAnywhereOriginator.Invalid_Email_NonUK, cTextAnywhereSMS.CalcOriginatorType("desk@clinic.ie", "IE"));
            Assert.Equal(cTextAnywhereSMS.eTextAnywhereOriginator.Mobile, cTextAnywhereSMS.CalcOriginatorType("07700900123", "GB"));
            Assert.Equal(cTextAnywhereSMS.eTextAnywhereOriginator.Invalid_Telephone, cTextAnywhereSMS.CalcOriginatorType("01632960123", "GB"));
            Assert.Equal(cTextAnywhereSMS.eTextAnywhereOriginator.Text, cTextAnywhereSMS.CalcOriginatorType("CLINIC", "GB"));
        }

        static string Voodoo(string key, string body)
        {
            if (key.Contains("/sendSMS?")) return "{\"result\":200,\"reference_id\":[\"vd-991\"]}";
            if (key.Contains("/getCredit?")) return "{\"result\":200,\"credit\":17}";
            if (key.Contains("/getDlrStatus?")) return "{\"result\":200,\"delivery_status\":\"DELIVERED\",\"delivery_datetime\":\"2020-01-02 10:00:00\"}";
            // The second message has an unparsable timestamp and an empty eref. Its timestamp must
            // come back as DBNull.
            return "{\"result\":200,\"messages\":[{\"Message\":\"Yes please\",\"TimeStamp\":\"2020-01-02 10:05:00\",\"Originator\":\"447700900456\",\"eref\":\"R1\"},"
                   + "{\"Message\":\"No\",\"TimeStamp\":\"soon\",\"Originator\":\"447700900457\",\"eref\":\"\"}]}";
        }

        [Fact]
        public void Voodoo_SendsAndReadsCredits()
        {
            using (var stand = Stand(Voodoo))
            {
                cVoodooSMS.VOODOO_URL = stand.Url + "/";
                var sms = new cVoodooSMS { Username = "u", Password = "p" };

                Assert.Equal("vd-991", sms.SendSMS("07700900456", "Hello", "R1"));
                // The text is lowercased because '+' may be escaped as either %2b or %2B.
                Assert.Contains("dest=%2b447700900456", Hit(stand, 0).ToLowerInvariant());
                Assert.Contains("eref=R1", Hit(stand, 0));
                Assert.Equal(200, sms.LastResultCode);
                Assert.Equal(17, sms.GetCredits());
            }
        }

        [Fact]
        public void Voodoo_DeliveryStatusAndInbox()
        {
            using (var stand = Stand(Voodoo))
            {
                cVoodooSMS.VOODOO_URL = stand.Url + "/";
                var sms = new cVoodooSMS { Username = "u", Password = "p" };

                // The expected text uses the current culture's DateTime format, so both sides must
                // format alike.
                Assert.Equal("DELIVERED [" + new DateTime(2020, 1, 2, 10, 0, 0) + "]", sms.GetDeliveryStatus("vd-991"));
                Assert.Contains("reference_id=vd-991", Hit(stand, 0));

                var inbox = sms.GetInboxSMS(new DateTime(2020, 1, 1));
                Assert.Contains("from=2020-01-01", Hit(stand, 1));
                Assert.Equal(2, inbox.Rows.Count);
                Assert.Equal("Yes please", inbox.Rows[0]["message"]);
                Assert.Equal(new DateTime(2020, 1, 2, 10, 5, 0), inbox.Rows[0]["timestamp"]);
                Assert.Equal(DBNull.Value, inbox.Rows[1]["timestamp"]);
            }
        }

        [Fact]
        public void Twilio_SendsFromAccountNumber()
        {
            // The first request lists the account's numbers and the second one sends, so
            // Hit(stand, 1) is the send.
            using (var stand = Stand((key, body) => key.Contains("/IncomingPhoneNumbers/Local.json")
                ? "{\"incoming_phone_numbers\":[{\"sid\":\"PN1\",\"phone_number\":\"+441632960123\"}],\"next_page_uri\":null}"
                : "{\"sid\":\"SM555\",\"status\":\"queued\",\"error_code\":null}"))
            {
                PointTwilioAt(stand.Url + "/");
                ISMSService sms = new cTwilioSMS { Username = "AC1", Password = "tok", Proxy = null };

                Assert.Null(sms.Proxy);
                Assert.Equal("SM555", sms.SendSMS("07700900456", "Hello"));
                // The sender is the account's number as Twilio lists it.
                Assert.Equal(new List<string> { "+441632960123" }, ((cTwilioSMS)sms).TwilioPhoneNumbers);
                Assert.Contains("From=%2B441632960123", Hit(stand, 1));
                Assert.Contains("To=%2B447700900456", Hit(stand, 1));
            }
        }

        [Fact]
        public void InvalidNumber_RefusedBeforeAnyCall()
        {
            using (var stand = Stand((key, body) => ""))
            {
                // Every service points here, so any network call would be recorded. The Empty
                // check proves validation comes first.
                cMySMSService.ServerAddress = PelroVo.net.textapp.www.Service.DefaultUrl = cVoodooSMS.VOODOO_URL = stand.Url + "/";
                PointTwilioAt(stand.Url + "/");
                foreach (ISMSService sms in new ISMSService[] { new cMySMSService(), new cTextAnywhereSMS(), new cVoodooSMS(), new cTwilioSMS() })
                {
                    sms.CountryCode = "GB";
                    // "0770" is too short to be a GB number.
                    Assert.Equal("ERROR", sms.SendSMS("0770", "Hello"));
                    Assert.StartsWith("Invalid SMS destination", sms.LastResult);
                }
                Assert.Empty(stand.Requests);
            }
        }
    }
}
