using System;
using System.Data;
using ClinicOffice;
using CO_DB;
using PelroVo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// cSMSController sends through the provider that the options name (here Voodoo, at a local stand-in),
    /// records each message in smshistory, reads the credits left and the replies into sms_inbox.
    /// </summary>
    public class SMSCentreTests
    {
        static LocalHttpHost Voodoo() => new LocalHttpHost(r => (200, "application/json",
            r.Path.EndsWith("/sendSMS") ? "{\"result\":200,\"reference_id\":[\"VD-" + r.Query.Length + "\"]}"
            : r.Path.EndsWith("/getCredit") ? "{\"result\":200,\"credit\":\"12.5\"}"
            : "{\"result\":200,\"messages\":[{\"Message\":\"YES\",\"TimeStamp\":\"2026-01-02 10:00:00\",\"Originator\":\"447700900456\",\"eref\":\"7\"}]}"));

        static void UseVoodoo(string Url)
        {
            cVoodooSMS.VOODOO_URL = Url;
            SQL.Execute("delete from options where name like 'SMS%'");
            SQL.Execute("insert into options (name, value) values ('SMSProvider', 'Voodoo'), ('SMSUsername', 'clinic'), ('SMSPassword', 'pw'), ('SMSCountryCode', 'GB')");
        }

        [Fact]
        public void SendGoesToTheProviderAndIsRecorded()
        {
            using (var stand = Voodoo())
            {
                UseVoodoo(stand.Url);
                var sms = new cSMSController();
                string msg_ref = sms.SendSMS("See you at 10", "07700 900456", "", 7, null, null);

                Assert.StartsWith("VD-", msg_ref);
                Assert.Contains("dest=+447700900456", Uri.UnescapeDataString(stand.Requests[0].Query));
                Assert.Contains("eref=7", stand.Requests[0].Query);
                DataRow row = SQL.Table("select * from smshistory where msg_ref = {0}", CommandFlags.Parameters, msg_ref).Rows[0];
                Assert.Equal("SENT", row["msg_status"]);
                Assert.Equal("See you at 10", row["msg"]);
                Assert.Equal(12.5, sms.GetCredits());
            }
        }

        // No mobile and no telephone: the provider is not asked, and LastError holds the library's reason.
        [Fact]
        public void EmptyNumberIsRefusedWithTheReason()
        {
            using (var stand = Voodoo())
            {
                UseVoodoo(stand.Url);
                var sms = new cSMSController();
                Assert.Null(sms.SendSMS("Hello", "", null, 8, null, null));
                Assert.Equal("Invalid SMS destination: ", sms.LastError);
                Assert.Empty(stand.Requests);
                Assert.Equal("FAILED", SQL.Str("select msg_status from smshistory where per_id = 8"));
            }
        }

        [Fact]
        public void InboxRepliesAreStored()
        {
            using (var stand = Voodoo())
            {
                UseVoodoo(stand.Url);
                SQL.Execute("delete from sms_inbox");
                new cSMSController().CheckSMSInbox(true);
                for (int i = 0; i < 100 && SQL.Str("select msg from sms_inbox") == ""; i++) System.Threading.Thread.Sleep(50);
                Assert.Equal("YES", SQL.Str("select msg from sms_inbox where originator = '447700900456'"));
            }
        }
    }
}
