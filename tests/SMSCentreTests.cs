using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClinicOffice;
using ObvaNex;
using CO_DB;
using PelroVo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// cSMSController sends through the provider that the options name (here Voodoo, at a local stand-in),
    /// records each message in smshistory, reads the credits left and the replies into sms_inbox.
    /// </summary>
    public class SMSCentreTests : IDisposable
    {
        /// <summary>The messages sent to person ids 7 and 8 go, so a patient that later gets one of those ids has no history.</summary>
        public void Dispose()
        {
            SQL.Execute("delete from smshistory where per_id in (7, 8) and msg in ('See you at 10', 'Hello')");
        }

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
    
        static object Field(object o, string Name) => o.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        // The text of a message box: its caption and the strings it holds (Mono's box draws its text itself).
        static string BoxText(Form box) => box.Text + " " + string.Join(" ", box.GetType()
            .GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));

        // Runs the message loop until Done says so, at most 20 seconds.
        static void Pump(Func<bool> Done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!Done() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        /// <summary>
        /// SMS Message Centre from the ribbon: two patients are added from the patient list, Send sends each through the
        /// TextAnywhere gateway (a local stand-in at its setting) with the account's user, each row ends Sent or with
        /// the gateway's answer.
        /// </summary>
        [Fact]
        public void MessageCentreFromTheRibbonSendsThroughTheGateway()
        {
            SQL.Execute("delete from per where lastname = 'Lee'");
            SQL.Execute("delete from configuration");
            SQL.Execute("insert into configuration (sms_uid, sms_pw) values ({0}, {1})", CommandFlags.Parameters, SQL.Encrypt("clinic"), SQL.Encrypt("pw"));
            SQL.Execute("insert into per (kind, firstname, lastname, mobile) values ('P', 'Ann', 'Lee', '07700900456'), ('P', 'Bob', 'Lee', '07700900457')");
            using (var gateway = new LocalHttpHost(r => (200, "text/xml; charset=utf-8", "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" +
                "<SendSMSResponse xmlns=\"http://www.textapp.net/\"><SendSMSResult>" + (r.Body.Contains("+447700900457") ? "#204# No credit" : "#1# OK") +
                "</SendSMSResult></SendSMSResponse></s:Body></s:Envelope>")))
            using (var main = new frmMain())
            using (var pickerTimer = new Timer { Interval = 50 })
            {
                PelroVo.net.textapp.www.Service.DefaultUrl = gateway.Url + "/";
                frmSendSMS.SMSService = null;
                string pick = "Ann Lee";
                pickerTimer.Tick += (s, e) =>
                {
                    var picker = Application.OpenForms.OfType<frmSendSMS_AddRecipientsTo>().FirstOrDefault(f => f.Visible);
                    if (picker == null) return;
                    var list = (CheckedListBox)Field(picker, "lstPatients");
                    for (int i = 0; i < list.Items.Count; i++)
                        if (list.Items[i].ToString().StartsWith(pick)) list.SetItemChecked(i, true);
                    picker.btAdd.PerformClick();
                };
                pickerTimer.Start();
                main.FindRibbonItem("bbiNavSMSMsgCentre").PerformClick();
                frmSendSMS centre = null;
                Pump(() => (centre = Application.OpenForms.OfType<frmSendSMS>().FirstOrDefault(f => f.Visible)) != null);
                Assert.NotNull(centre);
                try
                {
                    ((DevExpress.XtraEditors.SimpleButton)Field(centre, "btAddRecipient")).PerformClick();
                    pick = "Bob Lee";   // a second Add keeps the recipients added before
                    ((DevExpress.XtraEditors.SimpleButton)Field(centre, "btAddRecipient")).PerformClick();
                    var rows = (BindingList<cTextMessage>)((DevExpress.XtraGrid.GridControl)Field(centre, "grid1")).DataSource;
                    Assert.Equal(new[] { "Ann Lee", "Bob Lee" }, rows.Select(r => r.name).OrderBy(n => n));

                    ((ucSMSEditor)Field(centre, "ucSMSEditor1")).Message = "See you soon";
                    ((DevExpress.XtraEditors.SimpleButton)Field(centre, "btSend")).PerformClick();

                    Assert.Equal(eSMSStatus.Sent, rows.Single(r => r.name == "Ann Lee").Status);
                    cTextMessage bob = rows.Single(r => r.name == "Bob Lee");
                    Assert.Equal(eSMSStatus.Failed, bob.Status);
                    Assert.Equal("#204: Insufficient credits", bob.ErrorMsg);
                    Assert.Equal(2, gateway.Requests.Count);
                    Assert.All(gateway.Requests, r => Assert.Contains("<externalLogin>clinic</externalLogin>", r.Body));
                    // Re-reading the setup gives the gateway the account's user as stored, decrypted.
                    Assert.True(frmSendSMS.ReadSMSSetup());
                    frmSendSMS.SMSService.Send("07700900456", "Hi", true, false);
                    Assert.Contains("<externalLogin>clinic</externalLogin>", gateway.Requests.Last().Body);
                }
                finally { centre.Close(); SQL.Execute("delete from configuration"); frmSendSMS.SMSService = null; }
            }
        }

        // A patient with no mobile: the centre asks first, and No stops it.
        [Fact]
        public void PatientWithoutMobileIsAskedAbout()
        {
            SQL.Execute("delete from per where lastname = 'Nomobile'");
            long id = Convert.ToInt64(SQL.Scalar("insert into per (kind, firstname, lastname) values ('P', 'Bob', 'Nomobile') returning id"));
            string asked = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Controls.OfType<Button>().Any(b => b.Text.Replace("&", "") == "No"));
                    if (box == null) return;
                    asked = BoxText(box);
                    box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "No").PerformClick();
                };
                timer.Start();
                frmSendSMS.Execute(id);
                DateTime until = DateTime.Now.AddMilliseconds(500);   // a form would show 200 ms after Execute
                Pump(() => DateTime.Now > until);
            }
            Assert.Contains("Patient doesn't have a mobile number. Continue?", asked);
            Assert.Empty(Application.OpenForms.OfType<frmSendSMS>());
        }
            // The SMS editor (ucSMSEditor2) refuses a message too long for one SMS, and a patient without a mobile, with its own
        // messages; neither reaches the program's SMS sender.
        [Fact]
        public void SMSEditorRefusesTooLongMessagesAndMissingMobiles()
        {
            int posted = 0;
            var poster = CO_Plugin.AppSession.SMSPoster;
            CO_Plugin.AppSession.SMSPoster = (mobile, msg, src, source) => posted++;
            try
            {
                using (var editor = new ucSMSEditor2())
                {
                    var boxes = ReportsTests.WithWindows(() => editor.SendMsg(new string('x', 161), "07700900123", ""));
                    Assert.Contains(boxes, b => b.Contains("too long to send as an SMS"));
                    boxes = ReportsTests.WithWindows(() => editor.SendMsg("See you soon", "", ""));
                    Assert.Contains(boxes, b => b.Contains("no mobile phone number on record"));
                    editor.SendMsg("See you soon", "07700900123", "");
                    Assert.Equal(1, posted);
                }
            }
            finally { CO_Plugin.AppSession.SMSPoster = poster; }
        }
    }
}
