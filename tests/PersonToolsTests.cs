using System;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice;
using CO_DB;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The person tools of the records issue: contacting a patient (frmContactPatient), the address
    /// format, custom fields, picking a person, saving documents to a person and flag alerts.
    /// </summary>
    public class PersonToolsTests : IDisposable
    {
        public void Dispose() { COLib.CO.LoggedOn = false; }

        [Fact]
        public void ContactPatientOffersTheLetterReportsAndKeepsItsChoicesThroughSaveAndLoad()
        {
            string name = "Letter " + Guid.NewGuid().ToString("N").Substring(0, 8);
            long id = Convert.ToInt64(SQL.Table("INSERT INTO tblReports (report_name, category) VALUES ({0}, 'Letters') RETURNING report_id", CommandFlags.Parameters, name).Rows[0][0]);
            try
            {
                frmContactPatient frm = null;
                Assert.Empty(ClinicOfficeDbTests.AnswerBoxes(() => { frm = new frmContactPatient(); frm.Show(); }));
                using (frm)
                {
                    var letters = (ComboBoxEdit)ClinicOfficeDbTests.Field(frm, "edLetterReports");
                    var ok = (SimpleButton)ClinicOfficeDbTests.Field(frm, "btOK");
                    Assert.Contains(name, letters.Properties.Items.Cast<object>().Select(i => i.ToString()));
                    // a letter ticked with no report chosen: OK stays off, with the form's own message
                    frm.SendLetter = true;
                    Assert.False(ok.Enabled);
                    Assert.Equal("If you select a report type, then you must also select which report.", letters.ErrorText);
                    frm.LetterTemplateID = id;
                    frm.SendLetter = false;
                    frm.SendLetter = true;
                    Assert.True(ok.Enabled);
                    frm.SendEmail = true;
                    frm.EmailSubject = "Your visit";
                    string saved = frm.SaveToString();
                    Assert.DoesNotContain("Your visit", saved);

                    frm.SendLetter = false;
                    frm.EmailSubject = "";
                    frm.LoadFromString(saved);
                    Assert.True(frm.SendLetter);
                    Assert.Equal(id, frm.LetterTemplateID);
                    Assert.Equal("Your visit", frm.EmailSubject);
                }
            }
            finally
            {
                SQL.Execute("DELETE FROM tblReports WHERE report_id = {0}", CommandFlags.Parameters, id);
            }
        }

        [Fact]
        public void AddressFormatAsksBeforeKeepingALayoutWithoutAPostcodeAndFillsTheTokens()
        {
            using (var frm = new frmAddressFormat())
            {
                frm.Show();
                frm.AddressFormat = "[Name];[Address 1];[Town/City];[County]";
                var ok = (SimpleButton)ClinicOfficeDbTests.Field(frm, "btOK");
                // Edits keeps the dialog open
                Assert.StartsWith("Missing fields" + Environment.NewLine + "Postcode" + Environment.NewLine + "Save anyway?",
                    ClinicOfficeDbTests.AnswerBoxes(ok.PerformClick, DialogResult.Yes).Single());
                Assert.Equal(DialogResult.None, frm.DialogResult);
            }
            Assert.Equal("Ann Lee\r\n1 High St\r\nLeeds\r\nYorks",
                frmAddressFormat.GetPerAddress("[Name];[Address 1];[Town/City];[County]", "Ann Lee", "", "1 High St", "", "", "Leeds", "Yorks", "LS1", "UK"));
        }
    }
}
