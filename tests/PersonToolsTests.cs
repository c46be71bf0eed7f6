using System;
using System.Collections.Generic;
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
        /// <summary>
        /// xUnit disposes the instance after each test. Resetting LoggedOn keeps LogOn's state out
        /// of the next test.
        /// </summary>
        public void Dispose() { COLib.CO.LoggedOn = false; }

        [Fact]
        public void ContactThePatientOfTheBookingRuleIsSetUpInTheContactDialogFromThePatientCareCentre()
        {
            // Emptying pcrule makes the rule saved here the only row read back at the end.
            SQL.Execute("DELETE FROM pcrule");
            // The report name is unique, so the combo text check cannot match an older report.
            string name = "Letter " + Guid.NewGuid().ToString("N").Substring(0, 8);
            long id = Convert.ToInt64(SQL.Scalar("INSERT INTO tblReports (report_name, category) VALUES ({0}, 'Letters') RETURNING report_id", CommandFlags.Parameters, name));
            try
            {
                using (frmMain main = AdminToolsTests.LogOn())
                {
                    DiaryTests.WithDialog<ObvaNex.frmPCRuleEditor>(() => main.FindRibbonItem("bbiNavPCC").PerformClick(), editor =>
                    {
                        var rule = (cPCRuleBase)ClinicOfficeDbTests.Field(editor, "m_rule");
                        // WithDialog returns the message boxes that were shown, and none may
                        // appear while the rule is set up.
                        Assert.Empty(DiaryTests.WithDialog<frmContactPatient>(() => rule.HandleHTMLLink("ContactPatient"), frm =>
                        {
                            var letters = (ComboBoxEdit)ClinicOfficeDbTests.Field(frm, "edLetterReports");
                            var ok = (SimpleButton)ClinicOfficeDbTests.Field(frm, "btOK");
                            Assert.StartsWith("Contact the patient", frm.Text);
                            Assert.True(frm.SendSMS);
                            // a letter ticked with no report chosen: OK stays off, with the form's own message
                            frm.SendLetter = true;
                            ok.PerformClick();
                            Assert.False(ok.Enabled);
                            Assert.Equal("If you select a report type, then you must also select which report.", letters.ErrorText);
                            frm.SendLetter = false;
                            // Setting the template picks the report by id, and the combo shows it
                            // by name.
                            frm.LetterTemplateID = id;
                            Assert.Equal(name, letters.Text);
                            frm.SendLetter = true;
                            frm.SMSMessage = "See you soon, [first_name]";
                            // The message is not in the saved string as typed, yet LoadFromString
                            // still restores it further down.
                            string saved = frm.SaveToString();
                            Assert.DoesNotContain("See you soon", saved);
                            // SendLetter is cleared first, so only the reload can turn it back on.
                            frm.SendLetter = false;
                            frm.LoadFromString(saved);
                            Assert.True(frm.SendLetter);
                            Assert.Equal(id, frm.LetterTemplateID);
                            // a ';' in the message stays in it
                            frm.SMSMessage = "Bring your form; it is due";
                            saved = frm.SaveToString();
                            frm.SMSMessage = "See you soon, [first_name]";
                            frm.LoadFromString(saved);
                            Assert.Equal("Bring your form; it is due", frm.SMSMessage);
                            Assert.True(frm.SendLetter);
                            // The message is set again because the rule's stored parameter is
                            // checked for it after OK.
                            frm.SMSMessage = "See you soon, [first_name]";
                            ok.PerformClick();
                        }));
                        ((Control)ClinicOfficeDbTests.Field(editor, "edName")).Text = "Contact rule";
                        ((Button)ClinicOfficeDbTests.Field(editor, "btOK")).PerformClick();
                    }, DialogResult.OK);
                    byte[] binary = (byte[])SQL.Table("SELECT pr_parameter_binary FROM pcrule").Rows[0][0];
                    // The rule's parameter is stored as UTF-8 bytes holding "patient=" and the
                    // message.
                    Assert.Contains("patient=See you soon, [first_name]", System.Text.Encoding.UTF8.GetString(binary));
                }
            }
            finally
            {
                SQL.Execute("DELETE FROM tblReports WHERE report_id = {0}", CommandFlags.Parameters, id);
                SQL.Execute("DELETE FROM pcrule");
            }
        }

        [Fact]
        public void AddressFormatAsksBeforeKeepingALayoutWithoutAPostcodeAndFillsTheTokens()
        {
            using (var frm = new frmAddressFormat())
            {
                frm.Show();
                // There is no [Postcode] token, so OK must ask before keeping this layout.
                frm.AddressFormat = "[Name];[Address 1];[Town/City];[County]";
                var ok = (SimpleButton)ClinicOfficeDbTests.Field(frm, "btOK");
                // Edits keeps the dialog open
                Assert.StartsWith("Missing fields" + Environment.NewLine + "Postcode" + Environment.NewLine + "Save anyway?",
                    ClinicOfficeDbTests.AnswerBoxes(ok.PerformClick, DialogResult.Yes).Single());
                Assert.Equal(DialogResult.None, frm.DialogResult);
            }
            // Each ';' becomes a CRLF line break. Postcode and country are not in the format, so
            // LS1 and UK are left out.
            Assert.Equal("Ann Lee\r\n1 High St\r\nLeeds\r\nYorks",
                frmAddressFormat.GetPerAddress("[Name];[Address 1];[Town/City];[County]", "Ann Lee", "", "1 High St", "", "", "Leeds", "Yorks", "LS1", "UK"));
        }

        [Fact]
        public void FormManagersAddFieldIsNamedInTheCustomFieldDialog()
        {
            // With no saved layouts, the first text field that is not named gets CustomText1.
            SQL.Execute("DELETE FROM layout");
            using (frmMain main = AdminToolsTests.LogOn())
            {
                // DialogResult.No answers every message box raised, including any raised on Close.
                DiaryTests.WithDialog<frmFormDesign>(() => main.FindRibbonItem("bbiFormManager").PerformClick(), f =>
                {
                    var add = (DevExpress.XtraBars.BarItem)ClinicOfficeDbTests.Field(f, "bbiAddTextField");
                    var layout = (DevExpress.XtraLayout.LayoutControl)ClinicOfficeDbTests.Field(f, "layoutControl1");
                    // SingleOrDefault gives null for a missing name, so a failed lookup shows up
                    // as a NullReferenceException on .Text.
                    Func<string, DevExpress.XtraLayout.LayoutControlItem> item = Name =>
                        layout.Root.Items.OfType<DevExpress.XtraLayout.LayoutControlItem>().SingleOrDefault(i => i.Control.Name == Name);
                    DiaryTests.WithDialog<frmCustomFieldEditor>(add.PerformClick, d =>
                    {
                        Assert.Equal("Custom Field", d.Text);
                        ((TextEdit)ClinicOfficeDbTests.Field(d, "edDisplayName")).Text = "Allergies";
                        ((TextEdit)ClinicOfficeDbTests.Field(d, "edFieldName")).Text = "Allergies";
                        ((SimpleButton)ClinicOfficeDbTests.Field(d, "btOK")).PerformClick();
                    });
                    // The control is named from the field name in lower case: Allergies becomes
                    // allergies.
                    Assert.Equal("Allergies", item("allergies").Text);
                    // a name that starts with a digit is dropped, and the field keeps its numbered name
                    DiaryTests.WithDialog<frmCustomFieldEditor>(add.PerformClick, d =>
                    {
                        ((TextEdit)ClinicOfficeDbTests.Field(d, "edFieldName")).Text = "9lives";
                        ((SimpleButton)ClinicOfficeDbTests.Field(d, "btOK")).PerformClick();
                    });
                    // No display name was typed, so the caption is the numbered default.
                    Assert.Equal("Text 1", item("CustomText1").Text);
                    // Cancel adds nothing
                    int count = layout.Root.Items.Count;
                    DiaryTests.WithDialog<frmCustomFieldEditor>(add.PerformClick, d => ((SimpleButton)ClinicOfficeDbTests.Field(d, "btCancel")).PerformClick());
                    Assert.Equal(count, layout.Root.Items.Count);
                    f.Close();
                }, DialogResult.No);
            }
        }

        [Fact]
        public void ListEditorAddsARowGivenItsFirstValuesAndWritesItOnClose()
        {
            string name = "Cat " + Guid.NewGuid().ToString("N").Substring(0, 8);
            bool changed = false;
            // onNewRow gives the new row its name, and the return value reports whether the table
            // changed.
            DiaryTests.WithDialog<frmListEditor>(() => changed = frmListEditor.EditTable_Modal(new System.Drawing.Size(600, 400), "staff_cat", "Staff categories",
                onNewRow: (s, row) => row["name"] = name), f =>
            {
                ((ToolStripMenuItem)ClinicOfficeDbTests.Field(f, "miNewRecord")).PerformClick();
                ((SimpleButton)ClinicOfficeDbTests.Field(f, "btClose")).PerformClick();
            });
            Assert.True(changed);
            // Exactly one row with the unique name proves the row was written once.
            Assert.Equal(1L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM staff_cat WHERE name = {0}", CommandFlags.Parameters, name)));
            SQL.Execute("DELETE FROM staff_cat WHERE name = {0}", CommandFlags.Parameters, name);
        }

        [Fact]
        public void SaveDocumentsToAPersonFilesTheTickedFileInThePatientsDocumentsAfterAskingWhenNoneIsTicked()
        {
            // ID 0 makes a new person, and SaveRecord gives it the ID used below.
            var per = new cPer(0) { Lastname = "Scanned" };
            per.SaveRecord();
            string fn = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "scan" + Guid.NewGuid().ToString("N") + ".txt");
            System.IO.File.WriteAllText(fn, "a scanned page");
            try
            {
                using (var dlg = new frmSaveDocsToPer())
                {
                    dlg.SetupUIVerb("Scan");
                    // The dialog runs modally. WithDialog drives it and returns the texts of the
                    // message boxes it answered.
                    List<string> asked = DiaryTests.WithDialog<frmSaveDocsToPer>(() => dlg.ShowDialog(), frm =>
                    {
                        frm.Files = new[] { fn };
                        frm.SelectedPerID = per.ID;
                        Assert.Equal(frmSaveDocsToPer.eDocSaveLocation.PatientDocs, frm.SaveLocation);
                        var files = (CheckedListBoxControl)ClinicOfficeDbTests.Field(frm, "clbFiles");
                        var ok = (SimpleButton)ClinicOfficeDbTests.Field(frm, "btOK");
                        files.SetItemChecked(0, false);
                        ok.PerformClick();                      // none ticked: asked, and No keeps the dialog open
                        Assert.Equal(DialogResult.None, frm.DialogResult);
                        files.SetItemChecked(0, true);
                        // The title becomes the document name, keeping the file's extension:
                        // Referral.txt.
                        frm.Title = "Referral";
                        ok.PerformClick();
                    }, DialogResult.No);
                    Assert.Equal(new[] { "No files are selected, are you sure you don't want to scan any files?" }, asked);
                    Assert.Equal(DialogResult.OK, dlg.DialogResult);
                }
                Assert.Equal("Referral.txt", SQL.Str("SELECT name FROM doc WHERE per_id = {0}", CommandFlags.Parameters, per.ID));
            }
            finally
            {
                System.IO.File.Delete(fn);
            }
        }

        [Fact]
        public void AKeyTypedInASearchFormsReferenceFieldOpensThePersonSelectorStartedWithThatKey()
        {
            var per = new cPer(0) { Firstname = "Quentin", Lastname = "Zebedee" + Guid.NewGuid().ToString("N").Substring(0, 6) };
            per.SaveRecord();
            using (var search = new frmSearch())
            {
                var vgrid = (DevExpress.XtraVerticalGrid.VGridControl)ClinicOfficeDbTests.Field(search, "vGridControl1");
                var row = search.AddField("Patient", typeof(frmSearch.eRowType), true);
                vgrid.FocusedRow = row;
                // RefEditKeyPress is private, so it is invoked by name, with a null sender.
                var keyPress = typeof(frmSearch).GetMethod("RefEditKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                DiaryTests.WithDialog<frmPerSelector>(() => keyPress.Invoke(search, new object[] { null, new KeyPressEventArgs('Z') }), frm =>
                {
                    Assert.Equal("Z", ((TextEdit)ClinicOfficeDbTests.Field(frm, "edSearch")).Text);
                    var view = (DevExpress.XtraGrid.Views.Grid.GridView)ClinicOfficeDbTests.Field(frm, "gridView1");
                    // The selector fills its grid in the background, so the test waits for the new
                    // person to appear.
                    RecordsTests.WaitFor(() => view.LocateByValue("per_id", per.ID) >= 0, "the person in the selector");
                    view.FocusedRowHandle = view.LocateByValue("per_id", per.ID);
                    ((SimpleButton)ClinicOfficeDbTests.Field(frm, "btOK")).PerformClick();
                });
                Assert.Equal(per.ID, row.Properties.Value);
            }
        }
    }
}
