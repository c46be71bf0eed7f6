using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice;
using CO_DB;
using DevExpress.XtraBars;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The contact editor (frmEditorContact) as the program opens it: New › Contact on the ribbon, and a
    /// contact opened from a company's employees, against the test database.
    /// </summary>
    public class ContactEditorTests : IDisposable
    {
        /// <summary>
        /// The log-on state is a static of the program, so it is cleared after each test and the
        /// next one logs on afresh.
        /// </summary>
        public void Dispose() { COLib.CO.LoggedOn = false; }

        /// <summary>
        /// A field that is not a TextBox fails here with an invalid cast, not later on a wrong
        /// value.
        /// </summary>
        private static TextBox Edit(Form Editor, string Name) { return (TextBox)ClinicOfficeDbTests.Field(Editor, Name); }

        /// <summary>Clicks New › Contact and gives the editor it opens, once its new record is set up.</summary>
        private static frmEditorContact NewContact(frmMain Main)
        {
            Main.FindRibbonItem("bbiNewContact").PerformClick();
            // Single: only one contact editor may be visible, so every test closes the editors it
            // opens.
            frmEditorContact ed = Application.OpenForms.OfType<frmEditorContact>().Single(f => f.Visible);
            // The new record's row comes after the form shows, and the test does not type into the
            // editor before it exists.
            RecordsTests.WaitFor(() => ed.GetRecord().Row != null, "the new contact");
            return ed;
        }

        [Fact]
        public void NewContactFromTheRibbonIsSavedAsAContactAndOpensAgainInTheContactEditor()
        {
            // Eight hex digits of a new GUID make the surname new on every run, so the count of
            // contacts with it below is 1 and no earlier run's rows count.
            string surname = "Newcon" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                frmEditorContact ed = NewContact(main);
                Edit(ed, "edTitle").Text = "Mr";
                Edit(ed, "edFirstname").Text = "Alan";
                Edit(ed, "edLastname").Text = surname;
                Edit(ed, "edTownCity").Text = "Derby";
                Edit(ed, "edEmail").Text = "alan@example.org";
                // An empty join means the save raised no message box; any box's text would show in
                // the failure.
                Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(() => ed.SaveRecord())));
                long id = ed.RecordID;
                Assert.True(id > 0);
                DataRow row = SQL.Table("SELECT * FROM per WHERE id = {0}", CommandFlags.Parameters, id).Rows[0];
                // Saved from New › Contact, the person is of kind C.
                Assert.Equal("C", row["kind"]);
                Assert.Equal("Alan", row["firstname"]);
                Assert.Equal("Derby", row["towncity"]);
                Assert.Equal("alan@example.org", row["email"]);
                // The person is listed in contacts too, once.
                Assert.Equal(1L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM contacts WHERE lastname = {0}", CommandFlags.Parameters, surname)));
                ed.Close();

                // The contact, an employee of a company, opened from the company editor's employees opens in the contact
                // editor (the controller picks the editor by the person's kind), loaded; a change is saved.
                long company = Convert.ToInt64(SQL.Scalar("INSERT INTO company (name) VALUES ({0}) RETURNING id", CommandFlags.Parameters, "Co " + surname));
                // The fcompany row makes the contact one of the company's employees, which the
                // company editor lists.
                SQL.Execute("INSERT INTO fcompany (centreid, companyid, personid) VALUES (2604, {0}, {1})", CommandFlags.Parameters, company, id);
                // A total of 50 with 20 paid leaves the invoice open, so the panel below reads "1
                // open".
                SQL.Execute("INSERT INTO invoice (per_id, total, paid) VALUES ({0}, 50, 20)", CommandFlags.Parameters, id);
                SQL.Execute("INSERT INTO quote (per_id, status, total) VALUES ({0}, 'P', 80)", CommandFlags.Parameters, id);
                try
                {
                    // The editor comes from the controller, as the program opens a company; the
                    // cast fails if another editor type is given.
                    var coEditor = (frmEditorCompany)((cController)main.Controller).ShowEditor(eRecordType.Company, company);
                    var employees = (ListView)ClinicOfficeDbTests.Field(coEditor, "lvEmployees");
                    RecordsTests.WaitFor(() => employees.Items.Count == 1, "the contact among the employees");
                    // The open handler works on the focused item, so the one employee is focused
                    // before it is called.
                    employees.FocusedItem = employees.Items[0];
                    // The click handler is private, so it is invoked by reflection with a null
                    // sender.
                    coEditor.GetType().GetMethod("miOpen_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(coEditor, new object[] { null, EventArgs.Empty });
                    coEditor.Close();
                    // The contact editor is found by its record id among the open editors.
                    frmEditorContact opened = Application.OpenForms.OfType<frmEditorContact>().Single(f => f.Visible && f.RecordID == id);
                    Assert.Equal(surname, Edit(opened, "edLastname").Text);
                    Assert.Equal("Derby", Edit(opened, "edTownCity").Text);
                    // Its info panels tell of the open invoice and the pending quote.
                    var invoices = (DraraTix.InfoPanel)ClinicOfficeDbTests.Field(opened, "infoOtherInvoices");
                    // Both panels fill after the record loads, so the test waits for them before
                    // reading.
                    RecordsTests.WaitFor(() => invoices.Visible && ((Control)ClinicOfficeDbTests.Field(opened, "infoQuotes")).Visible, "the invoice and quote panels");
                    Assert.StartsWith("1 open", invoices.InfoText);
                    Edit(opened, "edTownCity").Text = "Leek";
                    Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(() => opened.SaveRecord())));
                    Assert.Equal("Leek", SQL.Str("SELECT towncity FROM per WHERE id = {0}", CommandFlags.Parameters, id));
                    opened.Close();
                }
                finally
                {
                    // Other tests count the invoices and quotes: these go again.
                    SQL.Execute("DELETE FROM company WHERE id = {0}", CommandFlags.Parameters, company);
                    SQL.Execute("DELETE FROM invoice WHERE per_id = {0}", CommandFlags.Parameters, id);
                    SQL.Execute("DELETE FROM quote WHERE per_id = {0}", CommandFlags.Parameters, id);
                }
            }
        }

        [Fact]
        public void ANewContactHasNoAccountTabsAndSavedShowsThemWhenTheOptionIsOn()
        {
            using (frmMain main = AdminToolsTests.LogOn())
            {
                frmEditorContact ed = NewContact(main);
                // A new, unsaved record shows no tabs.
                var tabs = (DevExpress.XtraTab.XtraTabControl)ClinicOfficeDbTests.Field(ed, "xtraTabControl1");
                Assert.Empty(tabs.TabPages);
                // The option is set after the editor opened and the tabs still appear on save, so
                // it is read when the record is saved.
                SQL.Execute("INSERT INTO options (name, value) VALUES ('PERS_ACCT_LKP_ON', '1')");
                try
                {
                    Edit(ed, "edLastname").Text = "Tabs" + Guid.NewGuid().ToString("N").Substring(0, 8);
                    // bbiSave is a private field of the base editor, and reflection finds a
                    // private field only on the type that declares it, not through
                    // frmEditorContact.
                    var save = (BarButtonItem)typeof(frmEditorBaseRec).GetField("bbiSave", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(ed);
                    // The save button's click runs as the action; an empty list means the save
                    // asked nothing.
                    Assert.Empty(ClinicOfficeDbTests.AnswerBoxes(save.PerformClick));
                    // The tabs' order is part of the check.
                    Assert.Equal(new[] { "Invoices", "Payments", "Quotes", "Documents" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                }
                finally { SQL.Execute("DELETE FROM options WHERE name = 'PERS_ACCT_LKP_ON'"); }
                ed.Close();
            }
        }

        [Fact]
        public void NewInvoiceOnAnUnsavedContactAsksFirstAndCancelSavesNothing()
        {
            string surname = "Unsaved" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                frmEditorContact ed = NewContact(main);
                Edit(ed, "edLastname").Text = surname;
                var newInvoice = (BarButtonItem)ClinicOfficeDbTests.Field(ed, "bbiNewInvoice");
                // Cancel on the question leaves the contact unsaved; the text must match exactly,
                // both spaces included.
                Assert.Equal(new[] { "This will save the Contact.  Continue?" }, ClinicOfficeDbTests.AnswerBoxes(() => newInvoice.PerformClick(), DialogResult.Cancel));
                Assert.Equal(0L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM per WHERE lastname = {0}", CommandFlags.Parameters, surname)));
                // After a cancel no quick transaction window opens.
                Assert.False(Application.OpenForms.OfType<frmQuickTransaction>().Any());
                ed.Close();
            }
        }
    }
}
