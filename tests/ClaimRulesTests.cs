using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice;
using CO_DB;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The claim (Patient Care Centre) rules: View > Patient Care Centre opens the booking rule in the
    /// rule editor; a booking in the diary then runs the rule, which leaves its message to the patient
    /// in the outbox and shows its reminder.
    /// </summary>
    public class ClaimRulesTests : IDisposable
    {
        /// <summary>No rule is left to run on the other tests' bookings.</summary>
        public void Dispose()
        {
            // xUnit disposes the class after each test. This clears the rules and logs off, so no
            // later test runs a rule or starts logged on.
            SQL.Execute("DELETE FROM pcrule");
            COLib.CO.LoggedOn = false;
        }

        /// <summary>
        /// This reads a private member of a form by name.
        /// </summary>
        private static object Field(object o, string Name) { return ClinicOfficeDbTests.Field(o, Name); }

        [Fact]
        public void BookingRuleSavedFromTheRibbonPutsTheBookedPatientsMessageInTheOutboxAndShowsItsReminder()
        {
            // Starting with no rules means only the rule saved here can run on the booking.
            SQL.Execute("DELETE FROM pcrule");
            // Six days ahead, while the other test uses seven, so each test's day cleanup never
            // touches the other's bookings.
            DateTime day = DateTime.Today.AddDays(6), at9 = day.AddHours(9);
            // This frees the day so the 9:00 slot can be booked.
            SQL.Execute("DELETE FROM appointment WHERE start >= {0} AND start < {1}", CommandFlags.Parameters, day, day.AddDays(1));
            // The mobile number is the one the outbox message must carry.
            long patient = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname, mobile) VALUES ('P', 1, 'Rita', 'Rule', '07700900123') RETURNING id"));
            long adm = Convert.ToInt64(SQL.Scalar("SELECT id FROM staff WHERE username = 'ADM'"));
            try
            {
                using (frmMain main = AdminToolsTests.LogOn())
                {
                    // An empty name gets the rule's message and keeps the editor open; a named rule is saved.
                    var boxes = DiaryTests.WithDialog<ObvaNex.frmPCRuleEditor>(() => main.FindRibbonItem("bbiNavPCC").PerformClick(), editor =>
                    {
                        ((Button)Field(editor, "btOK")).PerformClick();
                        // DialogResult stays None because the empty name kept the editor open.
                        Assert.Equal(DialogResult.None, editor.DialogResult);
                        ((Control)Field(editor, "edName")).Text = "Booking texts";
                        ((Button)Field(editor, "btOK")).PerformClick();
                    }, DialogResult.OK);
                    // Exactly one message box appears: the one for the empty name.
                    Assert.Equal(new[] { "Please enter a name for the rule." }, boxes);
                    DataRow rule = SQL.Table("SELECT * FROM pcrule").Rows.Cast<DataRow>().Single();
                    Assert.Equal("Booking texts", rule["name"]);
                    // The rule is saved under the logged-on staff member, ADM.
                    Assert.Equal(adm, Convert.ToInt64(rule["staff_id"]));

                    ((Button)main.FindRibbonItem("bbiNavDiary").LinkControls[0]).PerformClick();
                    main.SetActivePatient(patient, "Rita Rule", false);
                    DiaryTests.Book(main.GetDiaryFrame(), at9, 30, adm, DialogResult.Yes);
                    // Exactly one reminder toast is expected. The finally block closes it so it
                    // cannot reach later tests.
                    frmToastRuleReminder toast = Application.OpenForms.OfType<frmToastRuleReminder>().Single();
                    try
                    {
                        Assert.Contains("1 message(s) put in the outbox", ((Label)Field(toast, "LabelText2")).Text);
                        Assert.Equal("Booking texts", ((Control)Field(toast, "lbLink")).Text);
                    }
                    finally { toast.Close(); }
                    DataRow sms = SQL.Table("SELECT * FROM smshistory WHERE per_id = {0}", CommandFlags.Parameters, patient).Rows.Cast<DataRow>().Single();
                    Assert.Equal("Outbox", sms["msg_status"]);
                    Assert.Equal("07700900123", sms["per_mobile"]);
                    // The expected text is built from the clinic's name, the date as dd/MM/yyyy,
                    // 09:00, and the staff name Administrator.
                    Assert.Equal("Dear Rita, your appointment at " + SQL.Str("SELECT name FROM clinic WHERE id = 1") + " on " + day.ToString("dd/MM/yyyy") +
                                 " at 09:00 with Administrator is booked.", sms["msg"]);
                }
            }
            finally
            {
                // Rows keyed by per_id go first, then the patient itself.
                SQL.Execute("DELETE FROM smshistory WHERE per_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM appointment WHERE per_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM per WHERE id = {0}", CommandFlags.Parameters, patient);
            }
        }

        // A rule picks the appointments of the staff it names: a booking with another member of staff sends nothing.
        [Fact]
        public void BookingRuleForAnotherStaffMemberLeavesThisBookingAlone()
        {
            SQL.Execute("DELETE FROM pcrule");
            DateTime day = DateTime.Today.AddDays(7);
            SQL.Execute("DELETE FROM appointment WHERE start >= {0} AND start < {1}", CommandFlags.Parameters, day, day.AddDays(1));
            long patient = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Sid', 'Staff') RETURNING id"));
            long adm = Convert.ToInt64(SQL.Scalar("SELECT id FROM staff WHERE username = 'ADM'"));
            // A second member of staff for the rule to name. The finally block deletes it last.
            long other = Convert.ToInt64(SQL.Scalar("INSERT INTO staff (clinic_id, username, name) VALUES (1, 'RUL', 'Rule Other') RETURNING id"));
            try
            {
                // The rule's staff are listed in pr_parameter as "staff_ids=<id>" followed by a
                // newline.
                var rule = new cPcrule { name = "Only the other", staff_id = adm, pr_parameter = "staff_ids=" + other + "\n" };
                rule.Save();
                using (frmMain main = AdminToolsTests.LogOn())
                {
                    ((Button)main.FindRibbonItem("bbiNavDiary").LinkControls[0]).PerformClick();
                    main.SetActivePatient(patient, "Sid Staff", false);
                    DiaryTests.Book(main.GetDiaryFrame(), day.AddHours(9), 30, adm, DialogResult.Yes);
                    Assert.Empty(Application.OpenForms.OfType<frmToastRuleReminder>());
                    Assert.Equal(0L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM smshistory WHERE per_id = {0}", CommandFlags.Parameters, patient)));

                    // The same rule naming ADM picks the next booking.
                    rule.pr_parameter = "staff_ids=" + adm + "\n";
                    rule.Save();
                    // Booking at 11:00 avoids the 9:00 booking that is already in place.
                    DiaryTests.Book(main.GetDiaryFrame(), day.AddHours(11), 30, adm, DialogResult.Yes);
                    // The list is copied first because closing a form changes OpenForms.
                    foreach (Form toast in Application.OpenForms.OfType<frmToastRuleReminder>().ToList())
                        toast.Close();
                    // One message, from the 11:00 booking only.
                    Assert.Equal(1L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM smshistory WHERE per_id = {0}", CommandFlags.Parameters, patient)));
                }
            }
            finally
            {
                SQL.Execute("DELETE FROM smshistory WHERE per_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM appointment WHERE per_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM per WHERE id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM staff WHERE id = {0}", CommandFlags.Parameters, other);
            }
        }
    }
}
