/*
 * Drives the record editors and the record layer against the test database. UI tests log on, open
 * an editor from the ribbon, a grid, a menu or the controller, and set its controls by field name.
 * They then save and check the rows with SQL. cPer, cRecLock and some small selector forms are
 * also tested on their own. Names carry Guid digits and the rows they add are removed, mostly in
 * finally blocks. Modal dialogs block their caller, so they are answered from timers or through
 * DiaryTests.WithDialog. WaitFor, shared with the integration tests, pumps the message loop while
 * work finishes.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ClinicOffice;
using CO_DB;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The record layer the editors save through (cDBBaseRec, cPer) and the lock that keeps a record
    /// open in one editor from being changed in a second (cRecLock), against the test database.
    /// </summary>
    public class RecordsTests : IDisposable
    {
        /// <summary>
        /// Runs after each test and turns the log-on flag off, so the next test logs on afresh.
        /// </summary>
        public void Dispose() { COLib.CO.LoggedOn = false; }

        /// <summary>Runs the screen until the condition holds; fails after 30 s.</summary>
        internal static void WaitFor(Func<bool> Condition, string What)
        {
            // The deadline is fixed once. The condition is checked before the deadline, so a
            // condition that comes true just in time still passes.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!Condition())
            {
                // Fails with the name of what was awaited, for example "Timed out waiting for the
                // new record".
                Assert.True(DateTime.Now < end, "Timed out waiting for " + What);
                // The editors and grids fill themselves from this thread's messages and timers, so
                // the loop has to pump them or the condition never changes.
                Application.DoEvents();
                // A short sleep between checks keeps the loop from spinning a core.
                Thread.Sleep(10);
            }
        }

        /// <summary>Clicks New › Patient and gives the editor it opens, once its new record is set up.</summary>
        private static frmEditorPatient NewPatient(frmMain Main)
        {
            Main.FindRibbonItem("bbiNewPatient").PerformClick();
            // Single fails if more than one patient editor is visible, so each test closes its
            // editors.
            frmEditorPatient ed = Application.OpenForms.OfType<frmEditorPatient>().Single(f => f.Visible);
            // The editor sets up its new record after opening; Row is non-null once that is done.
            WaitFor(() => ed.GetRecord().Row != null, "the new record");
            return ed;
        }

        /// <summary>
        /// A patient made through the ribbon is saved to per as kind P and shows in the Patients
        /// grid.
        /// </summary>
        [Fact]
        public void NewPatientFromTheRibbonIsSavedToPerAndListedInThePatientsGrid()
        {
            // Eight hex digits of a new Guid make the surname unique, so the grid check finds this
            // run's patient only.
            string surname = "Newpat" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                frmEditorPatient ed = NewPatient(main);
                ((TextBox)ClinicOfficeDbTests.Field(ed, "edTitle")).Text = "Ms";
                ((TextBox)ClinicOfficeDbTests.Field(ed, "edFirstname")).Text = "Grace";
                ((TextBox)ClinicOfficeDbTests.Field(ed, "edLastname")).Text = surname;
                ((TextBox)ClinicOfficeDbTests.Field(ed, "edTownCity")).Text = "Leeds";
                // No message box during the save means the record passed the editor's checks.
                Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(ed.SaveRecord)));
                // The record id is set only once the insert has run.
                Assert.True(ed.RecordID > 0);
                DataRow row = SQL.Table("SELECT * FROM per WHERE id = {0}", CommandFlags.Parameters, ed.RecordID).Rows[0];
                // The kind column was not set by the test, so "P" comes from the save itself.
                Assert.Equal("P", row["kind"]);
                Assert.Equal("Grace", row["firstname"]);
                Assert.Equal("Leeds", row["towncity"]);
                ed.Close();

                // Navigating makes the Patients grid the current frame.
                main.bbiNavPatients.PerformClick();
                var grid = Assert.IsType<ucGridPatients>(main.CurrentFrame);
                // The grid loads its rows after navigation, so the test waits for the surname in
                // the SURNAME column.
                WaitFor(() => grid.GridTable.Rows.Cast<DataRow>().Any(r => (string)r["SURNAME"] == surname), "the patient in the list");
            }
        }

        /// <summary>Clicks New › Staff and gives the editor it opens, once its new record is set up.</summary>
        private static frmEditorStaff NewStaff(frmMain Main)
        {
            // Last, not Single, tolerates another visible staff editor.
            Main.FindRibbonItem("bbiNewStaff").PerformClick();
            frmEditorStaff ed = Application.OpenForms.OfType<frmEditorStaff>().Last(f => f.Visible);
            // Waits until the new staff record has its row, as NewPatient does.
            WaitFor(() => ed.GetRecord().Row != null, "the new staff record");
            return ed;
        }

        /// <summary>
        /// A staff member made through the ribbon is saved with a per row of kind S and shows in
        /// the Staff grid.
        /// </summary>
        [Fact]
        public void NewStaffFromTheRibbonIsSavedWithItsPersonAndListedInTheStaffGrid()
        {
            string surname = "Newstaff" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                frmEditorStaff ed = NewStaff(main);
                ((TextBox)ClinicOfficeDbTests.Field(ed, "edFirstname")).Text = "Rosa";
                ((TextBox)ClinicOfficeDbTests.Field(ed, "edLastname")).Text = surname;
                ((TextBox)ClinicOfficeDbTests.Field(ed, "edJobTitle")).Text = "Receptionist";
                Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(ed.SaveRecord)));
                Assert.True(ed.RecordID > 0);
                // The staff row is joined to its person through per_id, so one read checks both
                // halves of the save.
                DataRow row = SQL.Table("SELECT s.name, s.job_title, p.kind, p.firstname FROM staff s JOIN per p ON p.id = s.per_id WHERE s.id = {0}", CommandFlags.Parameters, ed.RecordID).Rows[0];
                // The staff name is first name, a space, then surname: "Rosa Newstaff…".
                Assert.Equal("Rosa " + surname, row["name"]);
                Assert.Equal("Receptionist", row["job_title"]);
                // The person behind a staff member is of kind S.
                Assert.Equal("S", row["kind"]);
                ed.Close();

                // The cleanup sits in finally, so a failed grid check still removes the staff
                // member.
                try
                {
                    main.FindRibbonItem("bbiNavStaff").PerformClick();
                    var grid = Assert.IsType<ucGridStaff>(main.CurrentFrame);
                    WaitFor(() => grid.GridTable.Rows.Cast<DataRow>().Any(r => (string)r["lastname"] == surname), "the staff member in the list");
                }
                finally
                {
                    // Other tests count the staff: the one added goes again.
                    SQL.Execute("WITH s AS (DELETE FROM staff WHERE lastname = {0} RETURNING per_id) DELETE FROM per WHERE id IN (SELECT per_id FROM s)", CommandFlags.Parameters, surname);
                }
            }
        }

        /// <summary>
        /// A staff member opened from the grid shows its names, survives a Delete answered No,
        /// keeps its lock, and saves changes typed in.
        /// </summary>
        [Fact]
        public void StaffMemberOpenedFromTheStaffGridShowsItsNamesAndAChangeIsSaved()
        {
            // The unique surname lets the grid check find this staff member.
            string surname = "Openstaff" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Added as other screens add staff: the person comes with it.
            long id = Convert.ToInt64(SQL.Scalar("INSERT INTO staff (clinic_id, username, name, firstname, lastname) VALUES (1, NULL, {0}, 'Ola', {1}) RETURNING id",
                CommandFlags.Parameters, "Ola " + surname, surname));
            // Her online bookings accepted (null) and preferred length kept through the save.
            SQL.Execute("UPDATE per SET pref_app_length = 30 WHERE id = (SELECT per_id FROM staff WHERE id = {0})", CommandFlags.Parameters, id);
            // The finally below removes the staff member and its person whatever the test's
            // outcome.
            try
            {
                using (frmMain main = AdminToolsTests.LogOn())
                {
                    main.FindRibbonItem("bbiNavStaff").PerformClick();
                    var grid = Assert.IsType<ucGridStaff>(main.CurrentFrame);
                    // The grid has to have loaded the row before SelectRow can pick it.
                    WaitFor(() => grid.GridTable.Rows.Cast<DataRow>().Any(r => (string)r["lastname"] == surname), "the staff member in the list");
                    grid.SelectRow(id);
                    // OpenRecord is protected; Type.EmptyTypes asks for its overload with no
                    // parameters.
                    typeof(ucGrid2Base).GetMethod("OpenRecord", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(grid, null);
                    // Matching on RecordID picks the editor of this staff member.
                    frmEditorStaff ed = Application.OpenForms.OfType<frmEditorStaff>().Single(f => f.Visible && f.RecordID == id);
                    Assert.Equal("Ola", ((TextBox)ClinicOfficeDbTests.Field(ed, "edFirstname")).Text);
                    // Delete answered No: the record stays, and so does the editor's lock on it.
                    var delete = (DevExpress.XtraBars.BarItem)typeof(frmEditorBaseRec).GetField("bbiDelete", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(ed);
                    // Exactly one confirmation is shown, and No keeps the record.
                    Assert.Equal(new[] { "Are you sure you want to delete this record?" }, ClinicOfficeDbTests.AnswerBoxes(delete.PerformClick, DialogResult.No));
                    // The editor still holds its rec_lock row for this staff record.
                    Assert.Equal(1L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM rec_lock WHERE record_type = {0} AND record_id = {1}", CommandFlags.Parameters, (int)eRecordType.Staff, id)));
                    ((TextBox)ClinicOfficeDbTests.Field(ed, "edJobTitle")).Text = "Physiotherapist";
                    ((TextBox)ClinicOfficeDbTests.Field(ed, "edTownCity")).Text = "Bath";
                    // The e-mail typed key by key, a slip taken back with Backspace.
                    var email = (TextBox)ClinicOfficeDbTests.Field(ed, "edEmail");
                    // Each character is sent as a typed key. "x\bx" types x, removes it with the
                    // backspace and types x again, so the text matches the string with "\bx"
                    // removed, as the check below shows.
                    foreach (char c in "ola.k-22x\bx@bath.example")
                    {
                        // A WM_CHAR message for the character, aimed at the box's own handle.
                        var m = Message.Create(email.Handle, 0x0102 /* WM_CHAR */, (IntPtr)c, IntPtr.Zero);
                        // WndProc is protected, so it is invoked by reflection; the box handles
                        // the message as if the key had been pressed.
                        typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(email, new object[] { m });
                    }
                    Assert.Equal("ola.k-22x@bath.example", email.Text);
                    // The save raises no box, so the typed e-mail passed the editor's checks.
                    Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(ed.SaveRecord)));
                    // The columns the editor does not show are read back too, to prove the save
                    // kept them.
                    DataRow row = SQL.Table("SELECT s.name, s.job_title, p.towncity, p.online_booking, p.pref_app_length FROM staff s JOIN per p ON p.id = s.per_id WHERE s.id = {0}", CommandFlags.Parameters, id).Rows[0];
                    Assert.Equal("Ola " + surname, row["name"]);
                    Assert.Equal("Physiotherapist", row["job_title"]);
                    Assert.Equal("Bath", row["towncity"]);
                    // online_booking stays null, its value before the save.
                    Assert.Equal(DBNull.Value, row["online_booking"]);
                    // 30, set before the editor opened, is still there after the save.
                    Assert.Equal(30, row["pref_app_length"]);
                    ed.Close();
                }
            }
            finally
            {
                // The CTE deletes the staff row and, with the per_id it returns, its person.
                SQL.Execute("WITH s AS (DELETE FROM staff WHERE id = {0} RETURNING per_id) DELETE FROM per WHERE id IN (SELECT per_id FROM s)", CommandFlags.Parameters, id);
            }
        }

        /// <summary>
        /// A company opened from its grid is saved and closed by OK. An empty name gets the
        /// editor's message and keeps the editor open.
        /// </summary>
        [Fact]
        public void CompanyOpenedFromTheCompaniesGridIsSavedByOKAndAnEmptyNameGetsTheEditorsMessage()
        {
            string name = "Acme" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A company with a first telephone number; the editor shows it in edTel.
            long id = Convert.ToInt64(SQL.Scalar("INSERT INTO company (name, telephone) VALUES ({0}, '01225 111111') RETURNING id", CommandFlags.Parameters, name));
            // The finally below removes the company whatever happens.
            try
            {
                using (frmMain main = AdminToolsTests.LogOn())
                {
                    main.FindRibbonItem("bbiNavCompanies").PerformClick();
                    var grid = Assert.IsType<ucGridCompanies>(main.CurrentFrame);
                    WaitFor(() => grid.GridTable.Rows.Cast<DataRow>().Any(r => (string)r["name"] == name), "the company in the list");
                    grid.SelectRow(id);
                    // The protected parameterless OpenRecord opens the selected company.
                    typeof(ucGrid2Base).GetMethod("OpenRecord", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(grid, null);
                    frmEditorCompany ed = Application.OpenForms.OfType<frmEditorCompany>().Single(f => f.Visible);
                    var ok = (Button)ClinicOfficeDbTests.Field(ed, "btOK");
                    // OK becomes visible once the editor has set itself up; clicking earlier would
                    // find the record not yet loaded.
                    WaitFor(() => ok.Visible, "the editor's OK");
                    var edCompany = (TextBox)ClinicOfficeDbTests.Field(ed, "edCompany");
                    Assert.Equal(name, edCompany.Text);
                    Assert.Equal("01225 111111", ((TextBox)ClinicOfficeDbTests.Field(ed, "edTel")).Text);

                    // An empty name: the editor's own message; it stays open and nothing is written.
                    edCompany.Text = "";
                    // With the name empty, OK shows just this one message.
                    Assert.Equal(new[] { "Please correct highlighted data and re-save." }, ClinicOfficeDbTests.AnswerBoxes(ok.PerformClick));
                    // The editor stays open after the refused save.
                    Assert.False(ed.IsDisposed);
                    // The database still holds the old name, so nothing was written.
                    Assert.Equal(name, SQL.Str("SELECT name FROM company WHERE id = {0}", CommandFlags.Parameters, id));

                    edCompany.Text = name + " Ltd";
                    ((TextBox)ClinicOfficeDbTests.Field(ed, "edWorkTel")).Text = "01225 222222";
                    // A valid name lets OK save with no box and close the editor.
                    Assert.Empty(ClinicOfficeDbTests.AnswerBoxes(ok.PerformClick));
                    Assert.True(ed.IsDisposed);
                    // edWorkTel is saved to the tel2 column.
                    Assert.Equal("01225 222222", SQL.Str("SELECT tel2 FROM company WHERE id = {0}", CommandFlags.Parameters, id));
                    // The grid refreshes with the new name.
                    WaitFor(() => grid.GridTable.Rows.Cast<DataRow>().Any(r => (string)r["name"] == name + " Ltd"), "the new name in the list");
                }
            }
            finally
            {
                SQL.Execute("DELETE FROM company WHERE id = {0}", CommandFlags.Parameters, id);
            }
        }

        /// <summary>
        /// An employee picked for a company is linked on OK. Reopened, the company lists the
        /// employee, who can be made primary contact and removed again.
        /// </summary>
        [Fact]
        public void AnEmployeeAddedToACompanyIsLinkedByOKAndListedWhenItIsOpenedAgain()
        {
            string surname = "Employee" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The company is named after the surname, so this run's rows are its own.
            long id = Convert.ToInt64(SQL.Scalar("INSERT INTO company (name) VALUES ({0}) RETURNING id", CommandFlags.Parameters, "Co " + surname));
            // A person of kind C with code E1, which the person picker lists by name.
            long per = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, code, firstname, lastname) VALUES ('C', 'E1', 'Eve', {0}) RETURNING id", CommandFlags.Parameters, surname));
            // The finally below removes the company and the person.
            try
            {
                using (frmMain main = AdminToolsTests.LogOn())
                {
                    var controller = (cController)main.Controller;
                    // The controller opens the editor directly, without the grid.
                    var ed = (frmEditorCompany)controller.ShowEditor(eRecordType.Company, id);
                    WaitFor(() => ((Control)ClinicOfficeDbTests.Field(ed, "btOK")).Visible, "the editor's OK");
                    // The employee menu's Add handler is private and is invoked by reflection.
                    var add = ed.GetType().GetMethod("miAdd_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    // The picker is modal, so WithDialog works it while the Add handler waits.
                    DiaryTests.WithDialog<frmModalPersonSelector>(() => add.Invoke(ed, new object[] { null, EventArgs.Empty }), picker =>
                    {
                        var list = (CheckedListBox)ClinicOfficeDbTests.Field(picker, "m_list");
                        // The item whose text has the surname is ticked. If no item matched,
                        // FindIndex would give -1 and SetItemChecked would throw.
                        list.SetItemChecked(list.Items.Cast<object>().ToList().FindIndex(i => i.ToString().Contains(surname)), true);
                        // Setting DialogResult ends the picker's modal loop with OK.
                        picker.DialogResult = DialogResult.OK;
                    });
                    ((Button)ClinicOfficeDbTests.Field(ed, "btOK")).PerformClick();
                    // After OK the link row, which this code reads with centreid 2604, holds the
                    // person's id for this company.
                    Assert.Equal(per, Convert.ToInt64(SQL.Scalar("SELECT personid FROM fcompany WHERE centreid = 2604 AND companyid = {0}", CommandFlags.Parameters, id)));

                    // A second editor reads the link back from the database.
                    ed = (frmEditorCompany)controller.ShowEditor(eRecordType.Company, id);
                    var employees = (ListView)ClinicOfficeDbTests.Field(ed, "lvEmployees");
                    WaitFor(() => employees.Items.Count == 1, "the employee in the list");
                    // The second column of the employee row is first name and surname.
                    Assert.Equal("Eve " + surname, employees.Items[0].SubItems[1].Text);

                    // Set as Primary Contact and OK make her the primary contact; removed and OK, the company has none.
                    Func<string> primary = () => SQL.Str("SELECT coyempid FROM fcompany WHERE centreid = 2600 AND coyid = {0}", CommandFlags.Parameters, id);
                    // Both focus and selection are set, because the menu items work on the chosen
                    // row.
                    employees.FocusedItem = employees.Items[0];
                    employees.Items[0].Selected = true;
                    ((ToolStripItem)ClinicOfficeDbTests.Field(ed, "miSetAsPrimary")).PerformClick();
                    ((Button)ClinicOfficeDbTests.Field(ed, "btOK")).PerformClick();
                    // The primary contact is stored as the person's id in text.
                    Assert.Equal(per.ToString(), primary());
                    ed = (frmEditorCompany)controller.ShowEditor(eRecordType.Company, id);
                    employees = (ListView)ClinicOfficeDbTests.Field(ed, "lvEmployees");
                    // Reopened, the primary contact's row is shown in bold.
                    WaitFor(() => employees.Items.Count == 1 && employees.Items[0].Font.Bold, "the primary contact in bold");
                    employees.Items[0].Selected = true;
                    ((ToolStripItem)ClinicOfficeDbTests.Field(ed, "miRemove")).PerformClick();
                    ((Button)ClinicOfficeDbTests.Field(ed, "btOK")).PerformClick();
                    // After Remove and OK the company has no primary contact, which reads as "".
                    Assert.Equal("", primary());
                    ed.Close();
                }
            }
            finally
            {
                // Cleanup runs even if an assertion above failed.
                SQL.Execute("DELETE FROM company WHERE id = {0}", CommandFlags.Parameters, id);
                SQL.Execute("DELETE FROM per WHERE id = {0}", CommandFlags.Parameters, per);
            }
        }

        /// <summary>
        /// Ticking Is practitioner for a staff member without a licence is undone at once, and the
        /// Working hours tab stays hidden.
        /// </summary>
        [Fact]
        public void TickingIsPractitionerWithoutALicenceIsUndoneByThePractitionerCheck()
        {
            using (frmMain main = AdminToolsTests.LogOn())
            {
                frmEditorStaff ed = NewStaff(main);
                var practitioner = (DevExpress.XtraEditors.CheckEdit)ClinicOfficeDbTests.Field(ed, "cbIsPractitioner");
                // The Details page is longer than the editor: it scrolls to the box, as tabbing to it does.
                var details = (Panel)ClinicOfficeDbTests.Field(ed, "layoutControl1");
                // The Details page is taller than the editor, so the box is scrolled into view
                // first, as tabbing to it would do.
                details.ScrollControlIntoView(practitioner);
                // A bottom between the box's height and the panel's client height means the box's
                // top is at or below 0, so it is wholly in view.
                Assert.InRange(practitioner.Bottom, practitioner.Height, details.ClientSize.Height);
                practitioner.Checked = true;
                // The practitioner check unticks the box inside the same Checked change.
                Assert.False(practitioner.Checked);
                // Not a practitioner: the Working hours tab is hidden.
                var tabs = (DevExpress.XtraTab.XtraTabControl)ClinicOfficeDbTests.Field(ed, "xtraTabControl1");
                // Only two tabs are listed; Working hours would be a third.
                Assert.Equal(new[] { "Details", "Access rights" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                ed.Close();
            }
        }

        /// <summary>
        /// Types and categories adds a staff category from a new grid row, and keeps it when the
        /// delete is answered No.
        /// </summary>
        [Fact]
        public void TypesAndCategoriesAddsAStaffCategoryAndKeepsItWhenTheDeleteIsAnsweredNo()
        {
            string name = "Cat" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                // WithDialog answers every message box with No; the form itself is closed with OK
                // below.
                var boxes = DiaryTests.WithDialog<frmTypeEditor>(() => main.FindRibbonItem("bbiTypesAndCats").PerformClick(), f =>
                {
                    // Opens the page for the staff category cache type.
                    f.SelectPageFromCacheType(cCache.eCacheType.staffcat);
                    var tabs = (DevExpress.XtraTab.XtraTabControl)ClinicOfficeDbTests.Field(f, "tabControl1");
                    Assert.Equal("Staff categories", tabs.SelectedTabPage.Text);
                    // The page's first control is its grid, whose main view is a GridView.
                    var view = (DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)tabs.SelectedTabPage.Controls[0]).MainView;
                    view.AddNewRow();
                    // Setting the cell on the new row saves it; the count below is read straight
                    // after, while the dialog is still open.
                    view.SetRowCellValue(view.FocusedRowHandle, "name", name);
                    Assert.Equal(1L, SQL.Scalar("SELECT count(*) FROM staff_cat WHERE name = {0}", CommandFlags.Parameters, name));
                    // Delete, answered No: the category stays.
                    ((ToolStripMenuItem)ClinicOfficeDbTests.Field(f, "miDeleteRecord")).PerformClick();
                    // Setting DialogResult closes the modal form so WithDialog returns.
                    f.DialogResult = DialogResult.OK;
                }, DialogResult.No);
                // The delete showed one confirmation, which was answered No.
                Assert.Equal(new[] { "Are you sure you want to delete this staff category?" }, boxes);
                Assert.Equal(1L, SQL.Scalar("SELECT count(*) FROM staff_cat WHERE name = {0}", CommandFlags.Parameters, name));
                // Removed here because the test itself kept it.
                SQL.Execute("DELETE FROM staff_cat WHERE name = {0}", CommandFlags.Parameters, name);
            }
        }

        /// <summary>
        /// A cPer made with id 0 is inserted by its first save and updated by the next. The person
        /// shows in the PATIENTS and patient views.
        /// </summary>
        [Fact]
        public void NewPersonIsInsertedThenUpdatedAndShowsInThePatientViews()
        {
            // Id 0 is a new, unsaved record.
            var per = new cPer(0);
            per.Firstname = "Ada";
            per.Lastname = "Lovelace-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Setting the names marks the record as modified.
            Assert.True(per.IsModified);
            Assert.True(per.SaveRecord());
            Assert.True(per.ID > 0);
            // A successful save clears the modified flag and gives the record its new id.
            Assert.False(per.IsModified);
            // Columns left unset took the table's defaults: a patient, not merged.
            Assert.Equal("P", per.Str("kind"));
            // The PATIENTS view shows the person as SURNAME when OLD_RECORD_INDICATOR is 'N'.
            Assert.Equal(per.Lastname, SQL.Str("SELECT \"SURNAME\" FROM \"PATIENTS\" WHERE \"PATIENT_ID\" = {0} AND \"OLD_RECORD_INDICATOR\" = 'N'", CommandFlags.Parameters, per.ID));
            // The patient view shows the first name as forenames.
            Assert.Equal("Ada", SQL.Str("SELECT forenames FROM patient WHERE id = {0}", CommandFlags.Parameters, per.ID));

            // A second cPer with the saved id loads the stored record, so its save updates rather
            // than inserts.
            var again = new cPer(per.ID);
            again.Firstname = "Augusta";
            again.SaveRecord();
            Assert.Equal("Augusta", new cPer(per.ID).Firstname);
            // The save kept the id, so no second row was made.
            Assert.Equal(again.ID, per.ID);
        }

        /// <summary>A stored patient Ida of the surname, in York.</summary>
        private static long AddPatient(string Surname)
        {
            // A patient of kind P in clinic 1; RETURNING gives the id the tests open and clean up
            // by.
            return Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname, towncity) VALUES ('P', 1, 'Ida', {0}, 'York') RETURNING id",
                CommandFlags.Parameters, Surname));
        }

        /// <summary>Opens the patient from the Patients list (its menu's Open) and gives its editor once it has set itself up.</summary>
        private static frmEditorPatient OpenPatient(frmMain Main, long ID, string Surname)
        {
            // The Patients grid is made current first, so it is the frame the helper works on.
            Main.bbiNavPatients.PerformClick();
            var grid = Assert.IsType<ucGridPatients>(Main.CurrentFrame);
            // The grid loads its rows after navigation, so it waits for the surname.
            WaitFor(() => grid.GridTable.Rows.Cast<DataRow>().Any(r => (string)r["SURNAME"] == Surname), "the patient in the list");
            grid.SelectRow(ID);
            // GridFramesTests.PopupItem finds the grid popup menu's Open item.
            GridFramesTests.PopupItem(grid, "Open").PerformClick();
            // Matching on RecordID picks the editor of this patient, even if others are open.
            frmEditorPatient ed = Application.OpenForms.OfType<frmEditorPatient>().Single(f => f.Visible && f.RecordID == ID);
            // FinanceTests.SetUp is passed the editor before it is returned.
            FinanceTests.SetUp(ed);
            return ed;
        }

        /// <summary>An item of the record editors' own ribbon (Pin, the Flags and Design items).</summary>
        private static DevExpress.XtraBars.BarItem EditorItem(frmEditorBaseRec Editor, string Name)
        {
            // The items are fields of frmEditorBaseRec, found by name with both public and
            // non-public flags, whatever their access.
            return (DevExpress.XtraBars.BarItem)typeof(frmEditorBaseRec).GetField(Name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(Editor);
        }

        /// <summary>
        /// A patient opened from the grid shows its stored fields and account balance, and a
        /// changed town is saved without touching other fields.
        /// </summary>
        [Fact]
        public void PatientOpenedFromThePatientsGridIsLoadedAndAChangeIsSaved()
        {
            string surname = "Openpat" + Guid.NewGuid().ToString("N").Substring(0, 8);
            long id = AddPatient(surname);
            // An invoice of 100 and a payment of 30 give a balance of 70.
            SQL.Execute("INSERT INTO invoice (per_id, number, total) VALUES ({0}, 'I1', 100)", CommandFlags.Parameters, id);
            SQL.Execute("INSERT INTO payment (per_id, amount) VALUES ({0}, 30)", CommandFlags.Parameters, id);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                frmEditorPatient ed = OpenPatient(main, id, surname);
                var town = (TextBox)ClinicOfficeDbTests.Field(ed, "edTownCity");
                Assert.Equal(surname, ((TextBox)ClinicOfficeDbTests.Field(ed, "edLastname")).Text);
                Assert.Equal("York", town.Text);
                // The label shows 70 formatted with N2 in the current culture, for example
                // "Account Balance 70.00".
                Assert.Equal("Account Balance " + 70m.ToString("N2"), ((Control)ClinicOfficeDbTests.Field(ed, "labelAccBalance1")).Text);   // what the patient owes

                town.Text = "Hull";
                Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(ed.SaveRecord)));
                Assert.Equal("Hull", SQL.Str("SELECT towncity FROM per WHERE id = {0}", CommandFlags.Parameters, id));
                // The first name is unchanged by the save of the town.
                Assert.Equal("Ida", SQL.Str("SELECT firstname FROM per WHERE id = {0}", CommandFlags.Parameters, id));
                ed.Close();
            }
        }

        /// <summary>
        /// The Custom Lists editor opened from the patient editor's design items adds an option to
        /// the Occupation list.
        /// </summary>
        [Fact]
        public void CustomListsEditorFromThePatientEditorsDesignPageAddsAChoiceThePatientCanPick()
        {
            string choice = "Teacher" + Guid.NewGuid().ToString("N").Substring(0, 6);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                frmEditorPatient ed = NewPatient(main);
                // Holds the lists editor's caption; it stays null if the editor never appeared.
                string seen = null;
                // After this deadline the timer cancels any modal form, so the test cannot hang.
                DateTime end = DateTime.Now.AddSeconds(30);
                // The lists editor is modal, and the click at the end only returns once it closes.
                // The work is done from this timer, whose ticks run inside that modal loop.
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        // Only a visible lists editor counts.
                        Form lists = Application.OpenForms.OfType<frmCustomListsEditor>().FirstOrDefault(f => f.Visible);
                        // The null check makes the work run once. Without a lists editor, after 30
                        // seconds every modal form is cancelled.
                        if (lists != null && seen == null)
                        {
                            seen = lists.Text;
                            // view1 lists the lists and view2 the focused list's options, with
                            // tbl1 as the table behind view1.
                            var view1 = (DevExpress.XtraGrid.Views.Grid.GridView)ClinicOfficeDbTests.Field(lists, "view1");
                            var view2 = (DevExpress.XtraGrid.Views.Grid.GridView)ClinicOfficeDbTests.Field(lists, "view2");
                            var tbl1 = (DataTable)ClinicOfficeDbTests.Field(lists, "tbl1");
                            // The row handle of the Occupation list is its index in tbl1, so
                            // focusing it makes view2 show that list's options.
                            view1.FocusedRowHandle = tbl1.Rows.IndexOf(tbl1.Rows.Cast<DataRow>().Single(r => (string)r["listname"] == "Occupation"));
                            view2.AddNewRow();
                            // Setting the new row's option text saves it, because the editor is
                            // then closed with Cancel and the database check further down still
                            // finds it.
                            view2.SetRowCellValue(view2.FocusedRowHandle, "optiontext", choice);
                            // Setting DialogResult closes the modal editor, and the design item's
                            // click returns.
                            lists.DialogResult = DialogResult.Cancel;
                        }
                        else if (DateTime.Now > end)
                            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.DialogResult = DialogResult.Cancel;
                    };
                    timer.Start();
                    // The timer is already running when the modal editor opens.
                    EditorItem(ed, "bbiDesignCustomListEditor").PerformClick();
                }
                // The caption proves the lists editor opened.
                Assert.Equal("Custom Lists", seen);
                // The option is stored under the Occupation list.
                Assert.Equal("Occupation", SQL.Str("SELECT list FROM listentry WHERE name = {0}", CommandFlags.Parameters, choice));
                ed.Close();
            }
        }

        /// <summary>
        /// Pin in the patient editor sits inside its group, lists the patient in the Pins menu,
        /// which opens the patient again, and unpins on a second click.
        /// </summary>
        [Fact]
        public void PinInThePatientEditorListsThePatientInThePinsMenuWhichOpensItAgain()
        {
            string surname = "Pinpat" + Guid.NewGuid().ToString("N").Substring(0, 8);
            long id = AddPatient(surname);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                // The finally below removes the patient's pin rows whatever the outcome.
                try
                {
                    frmEditorPatient ed = OpenPatient(main, id, surname);
                    // The Pin button stands inside its Record group, and its click pins the record.
                    var pin = (DevExpress.XtraBars.BarButtonItem)EditorItem(ed, "bbiPinRecord");
                    // The item's first link control is the button drawn for it.
                    var pinButton = (Button)pin.LinkControls[0];
                    System.Drawing.Rectangle inGroup = pinButton.Bounds;
                    // The button's bounds are in its parent's coordinates; offsetting by the
                    // parent's location puts them in the group's coordinates.
                    inGroup.Offset(pinButton.Parent.Location);
                    // The button's whole rectangle must lie in the group's display area.
                    Assert.True(pinButton.Parent.Parent.DisplayRectangle.Contains(inGroup), inGroup + " lies outside the Record group");
                    pinButton.PerformClick();
                    // Down is the item's pressed state, which shows the record is pinned.
                    Assert.True(pin.Down);
                    ed.Close();

                    // The Pins menu lists the patient and opens it again, with Pin down.
                    var pins = (DevExpress.XtraBars.BarSubItem)ClinicOfficeDbTests.Field(main, "bsiPins");
                    ((Button)pins.LinkControls.First()).PerformClick();
                    // The caption counts the pins: one pin gives "Pins (1)".
                    Assert.Equal("Pins (1)", pins.Caption);
                    // The menu item's caption is the patient's first name and surname.
                    pins.ItemLinks.Single(l => l.Item.Caption == "Ida " + surname).Item.PerformClick();
                    ed = Application.OpenForms.OfType<frmEditorPatient>().Single(f => f.Visible && f.RecordID == id);
                    // The editor opened from the Pins menu is handed to FinanceTests.SetUp as
                    // OpenPatient does.
                    FinanceTests.SetUp(ed);
                    // Opened from the Pins menu, the editor shows Pin down.
                    Assert.True(((DevExpress.XtraBars.BarButtonItem)EditorItem(ed, "bbiPinRecord")).Down);
                    ed.Close();

                    // Opened again from Patients, Pin is down too; its click unpins the patient.
                    ed = OpenPatient(main, id, surname);
                    pin = (DevExpress.XtraBars.BarButtonItem)EditorItem(ed, "bbiPinRecord");
                    // Opened from the grid, Pin is also down.
                    Assert.True(pin.Down);
                    pin.PerformClick();
                    Assert.False(pin.Down);
                    // The pin manager no longer has the patient under the Patient record type.
                    Assert.False(main.PinManager.IsPinned((short)eRecordType.Patient, id));
                    // With no pins left, the caption has no count.
                    Assert.Equal("Pins", pins.Caption);
                    ((Button)pins.LinkControls.First()).PerformClick();
                    // Opening the menu again lists the patient no longer.
                    Assert.DoesNotContain(pins.ItemLinks, l => l.Item.Caption == "Ida " + surname);
                    ed.Close();
                }
                finally
                {
                    // Pin rows of this record id go whatever happened.
                    SQL.Execute("DELETE FROM pin WHERE record_id = {0}", CommandFlags.Parameters, id);
                }
            }
        }

        /// <summary>
        /// The Flags and Tasks menus keep their fixed links, and each note saved through a menu's
        /// New... link is added to that menu at once.
        /// </summary>
        [Fact]
        public void FlagsAndTasksMenusKeepTheirLinksAndListWhatTheySave()
        {
            string surname = "Flagpat" + Guid.NewGuid().ToString("N").Substring(0, 8);
            long id = AddPatient(surname);
            using (frmMain main = AdminToolsTests.LogOn())
            {
                frmEditorPatient ed = OpenPatient(main, id, surname);
                var flags = (DevExpress.XtraBars.BarSubItem)EditorItem(ed, "bsiFlagsMenu");
                var tasks = (DevExpress.XtraBars.BarSubItem)EditorItem(ed, "bsiTasksMenu");
                // The captions of a menu's links joined with "|".
                Func<DevExpress.XtraBars.BarSubItem, string> listed = Menu => string.Join("|", Menu.ItemLinks.Select(l => l.Item.Caption));
                // The fixed links come first; saved notes are added after them.
                Assert.Equal("New flag...|Remove all flags", listed(flags));
                Assert.Equal("New task...|Send message...", listed(tasks));

                // A note saved through the menu's New... link is listed in the menu at once.
                Action<DevExpress.XtraBars.BarSubItem, string, string> add = (Menu, Link, Text) =>
                {
                    // Clicking the New... link opens the note window.
                    Menu.ItemLinks.Single(l => l.Item.Caption == Link).Item.PerformClick();
                    frmNewRecordNote note = Application.OpenForms.OfType<frmNewRecordNote>().Single(f => f.Visible);
                    // The note's text becomes the caption of the menu link added for it.
                    note.NoteText = Text;
                    ((Button)typeof(frmNewRecordNote).GetField("btOK", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(note)).PerformClick();
                };
                // Flags and tasks are removed in finally, even if a check fails.
                try
                {
                    add(flags, "New flag...", "Allergic to latex");
                    // The flag is added after the fixed links.
                    Assert.Equal("New flag...|Remove all flags|Allergic to latex", listed(flags));
                    add(tasks, "New task...", "Ring back");
                    // Tasks work as flags do.
                    Assert.Equal("New task...|Send message...|Ring back", listed(tasks));
                }
                finally
                {
                    // Both tables are cleaned by the patient's record id.
                    SQL.Execute("DELETE FROM flag WHERE record_id = {0}", CommandFlags.Parameters, id);
                    SQL.Execute("DELETE FROM task WHERE record_id = {0}", CommandFlags.Parameters, id);
                }
                ed.Close();
            }
        }

        /// <summary>Runs Open and answers the file dialog it shows (Mono's) with the file, as its name typed and Open pressed.</summary>
        private static void WithFile(Action Open, string File)
        {
            // After this deadline a dialog that is still open is cancelled.
            DateTime end = DateTime.Now.AddSeconds(30);
            // A file dialog is modal, so the work is done from this timer, whose ticks run inside
            // the dialog's loop while Open waits.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Mono's file dialog is a form whose type is named DialogForm.
                    Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                    // Ticks before the dialog shows do nothing. Past the deadline an open dialog
                    // is cancelled.
                    if (dlg == null || DateTime.Now > end) { if (dlg != null) dlg.DialogResult = DialogResult.Cancel; return; }
                    // The timer stops so the dialog is answered only once.
                    timer.Stop();
                    var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    // The form's owner field holds the FileDialog whose controls are set below.
                    object owner = dlg.GetType().GetField("owner", flags).GetValue(dlg);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(owner)).Text = File;
                    // The Open button's click is queued with BeginInvoke, so it runs after this
                    // tick returns and inside the dialog's loop.
                    dlg.BeginInvoke((Action)((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(owner)).PerformClick);
                };
                timer.Start();
                // The timer runs first; Open blocks while the dialog is shown.
                Open();
            }
        }

        /// <summary>
        /// Fields added in design mode are kept in the patient editor's layout: a text field saves
        /// its value with the patient, and a static image shows a picked file.
        /// </summary>
        [Fact]
        public void AFieldAddedInThePatientEditorIsKeptInItsLayoutAndSavesItsValueWithThePatient()
        {
            string surname = "Fieldpat" + Guid.NewGuid().ToString("N").Substring(0, 8);
            long id = AddPatient(surname);
            // A 16×16 PNG in the temp folder, named after the surname, serves as the picture.
            string picture = System.IO.Path.Combine(System.IO.Path.GetTempPath(), surname + ".png");
            using (var bmp = new System.Drawing.Bitmap(16, 16)) bmp.Save(picture);
            // The layout's root items; each LayoutControlItem pairs a caption with its control.
            Func<frmEditorPatient, DevExpress.XtraLayout.LayoutControlItem[]> items = Ed => ((DevExpress.XtraLayout.LayoutControl)ClinicOfficeDbTests.Field(Ed, "layoutControl1")).Root.Items
                .OfType<DevExpress.XtraLayout.LayoutControlItem>().ToArray();
            // The control of the item captioned "Allergies", or null if there is none.
            Func<frmEditorPatient, Control> field = Ed => items(Ed).SingleOrDefault(i => i.Text == "Allergies")?.Control;
            using (frmMain main = AdminToolsTests.LogOn())
            {
                // The finally below undoes the layout, the column and the file.
                try
                {
                    // Design mode, Add field › Text named in its dialog, Save design: the field shows below the tabs.
                    frmEditorPatient ed = OpenPatient(main, id, surname);
                    // Design mode enables the Add field items.
                    EditorItem(ed, "bbiDesignMode").PerformClick();
                    // The custom field dialog is modal; WithDialog fills the names and presses OK
                    // inside it.
                    DiaryTests.WithDialog<frmCustomFieldEditor>(EditorItem(ed, "bbiAddTextField").PerformClick, d =>
                    {
                        ((DevExpress.XtraEditors.TextEdit)ClinicOfficeDbTests.Field(d, "edDisplayName")).Text = "Allergies";
                        ((DevExpress.XtraEditors.TextEdit)ClinicOfficeDbTests.Field(d, "edFieldName")).Text = "Allergies";
                        ((DevExpress.XtraEditors.SimpleButton)ClinicOfficeDbTests.Field(d, "btOK")).PerformClick();
                    });
                    // The new field's control, found by its caption.
                    Control allergies = field(ed);
                    Assert.True(allergies.Visible);
                    // Its top is at or below the bottom of the tab control, so it shows below the
                    // tabs.
                    Assert.True(allergies.Top >= ((Control)ClinicOfficeDbTests.Field(ed, "xtraTabControl1")).Bottom);
                    // Add field › Static image shows the picture file picked in its file dialog.
                    WithFile(EditorItem(ed, "bbiAddStaticImage").PerformClick, picture);
                    // Exactly one PictureEdit holds an image and is visible.
                    Assert.Single(items(ed), i => i.Control is DevExpress.XtraEditors.PictureEdit p && p.Image != null && p.Visible);
                    // Save design stores the layout, so it comes back when the editor opens again.
                    EditorItem(ed, "bbiDesignSave").PerformClick();

                    // A value typed in it is saved with the patient, and shows when the patient is opened again.
                    allergies.Text = "Peanuts";
                    // Save asks one confirmation, answered Yes.
                    Assert.Equal(new[] { "Are you sure you want to save this 'Patient'?" }, ClinicOfficeDbTests.AnswerBoxes(EditorItem(ed, "bbiSave").PerformClick, DialogResult.Yes));
                    // The field name became a per column, which holds the value.
                    Assert.Equal("Peanuts", SQL.Str("SELECT allergies FROM per WHERE id = {0}", CommandFlags.Parameters, id));
                    ed.Close();
                    // Reopened, the editor lays the field out again and fills it from the column.
                    ed = OpenPatient(main, id, surname);
                    Assert.Equal("Peanuts", field(ed).Text);
                    // The image item is kept in the saved layout.
                    Assert.Single(items(ed), i => i.Control is DevExpress.XtraEditors.PictureEdit);
                    ed.Close();
                }
                finally
                {
                    // The file, the editor's saved layout and the per column are removed; IF
                    // EXISTS covers a run that stopped before the column was made.
                    System.IO.File.Delete(picture);
                    SQL.Execute("DELETE FROM layout WHERE section = 'frmEditorPatient'");
                    SQL.Execute("ALTER TABLE per DROP COLUMN IF EXISTS allergies");
                }
            }
        }

        /// <summary>
        /// Two editors of one record show that the lock is held by one at a time, is released only
        /// by its holder, and is not held by a lock whose program has ended.
        /// </summary>
        [Fact]
        public void ASecondEditorOfALockedRecordFindsItHeldUntilTheFirstReleasesIt()
        {
            var per = new cPer(0) { Lastname = "Locked" };
            // Saving gives the person an id, so the record can be locked.
            per.SaveRecord();
            using (var first = new frmEditorBaseRec())
            using (var second = new frmEditorBaseRec())
            {
                // Each editor has its own cPer of the same id, so both lock one record.
                first.Records.Add(new cPer(per.ID));
                second.Records.Add(new cPer(per.ID));
                // cRecLock takes the editor whose records it locks.
                var lock1 = new cRecLock(first);
                var lock2 = new cRecLock(second);

                // Repaired reads false while the lock is this editor's or free to take, and true
                // while another editor holds it.
                Assert.False(lock1.Repaired);      // takes it
                Assert.False(lock1.Repaired);      // still its own
                Assert.True(lock2.Repaired);       // held by the first
                // Show returns false for the editor that does not hold the lock.
                Assert.False(lock2.Show(second));
                Assert.Contains("open in another window", second.LockDescription);
                Assert.False(lock2.Save());        // only the holder writes the lock

                // A release by the non-holder leaves the first editor's lock in place.
                lock2.ReleaseAndDelete();          // not its lock: nothing is given up
                Assert.True(lock2.Repaired);
                // Once the holder releases, the second editor's next check takes the lock.
                lock1.ReleaseAndDelete();
                Assert.False(lock2.Repaired);      // free: the second takes it
                // Now the first editor finds the record held by the second.
                Assert.True(lock1.Repaired);
                // The second releases, so the record is free again for the next part.
                lock2.ReleaseAndDelete();

                // A lock left by a program of this machine that has ended does not hold the record.
                Assert.False(lock1.Repaired);
                // No running process has pid -1, so the lock reads as left by a program that has
                // ended.
                SQL.Execute("UPDATE rec_lock SET pid = -1 WHERE record_id = {0}", CommandFlags.Parameters, per.ID);
                // The second editor takes the record despite that row.
                Assert.False(lock2.Repaired);
                // The lock is released so no rec_lock row stays.
                lock2.ReleaseAndDelete();
            }
        }

        /// <summary>
        /// Records the order of the shown hooks: F for the first-time hook, S for each show.
        /// </summary>
        private class HookedEditor : frmEditorBase
        {
            public string Log = "";
            protected override void MyOnFormShownFirstTime() { Log += "F"; }
            protected override void MyOnFormShown() { Log += "S"; }
        }

        /// <summary>An editor's shown hook runs once a show (after the first-time hook), and not as it hides.</summary>
        [Fact]
        public void AnEditorsShownHookRunsOnceEachTimeItIsShownAndNotOnHiding()
        {
            // The editor is disposed at the end, which also closes it.
            using (var ed = new HookedEditor())
            {
                ed.Show();
                // The hooks run from messages after Show, so the test waits for S.
                WaitFor(() => ed.Log.Contains("S"), "the shown hook");
                // Messages still queued from the show are drained before hiding, so a late hook
                // could not be confused with the hide.
                Application.DoEvents();
                ed.Hide();
                // "FS" means one first-time hook, then one shown hook, and nothing from the hide.
                Assert.Equal("FS", ed.Log);
                ed.Show();
                // The second show adds one S and no F.
                Assert.Equal("FSS", ed.Log);
            }
        }

        /// <summary>
        /// A new, unsaved record has nothing to lock: its lock is a mock that never blocks and
        /// writes no row.
        /// </summary>
        [Fact]
        public void ANewRecordHasNothingToLock()
        {
            using (var editor = new frmEditorBaseRec())
            {
                // cPer(0) has no id yet.
                editor.Records.Add(new cPer(0));
                var lck = new cRecLock(editor);
                // IsMock marks a lock that has no record to hold.
                Assert.True(lck.IsMock);
                Assert.False(lck.Repaired);
                // No rec_lock row exists for record id 0.
                Assert.Equal(0L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM rec_lock WHERE record_id = 0")));
            }
        }
    
        /// <summary>
        /// The quick check list keeps only ticked items from its own list, and Select all ticks
        /// every item.
        /// </summary>
        [Fact]
        public void QuickCheckListKeepsTheCheckedItemsAndSelectAllChecksEvery()
        {
            using (var frm = new frmQuickCheckListBoxSelector())
            {
                // Items and selections are strings separated by '|'.
                frm.ItemsAsString = "Mr|Mrs|Dr";
                frm.SelectedItemsAsString = "Dr|Sir";          // an item not in the list is ignored
                Assert.Equal("Dr", frm.SelectedItemsAsString);
                // Dr is the third item, so its index is 2.
                Assert.Equal(new[] { 2 }, frm.SelectedItemIndexes);
                ((ToolStripMenuItem)ClinicOfficeDbTests.Field(frm, "miSelectAll")).PerformClick();
                // Select all ticks all three, in list order.
                Assert.Equal("Mr|Mrs|Dr", frm.SelectedItemsAsString);
            }
        }
    
        /// <summary>
        /// The rooms setting of the patient care centre's booking rule keeps only the room left
        /// ticked.
        /// </summary>
        [Fact]
        public void QuickCheckListOfThePatientCareCentresRoomsSettingKeepsOnlyTheTickedRoom()
        {
            // Every rule is deleted, so the editor starts from a rule with its default room
            // setting.
            SQL.Execute("DELETE FROM pcrule");
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            // The tag keeps this run's two rooms apart from others; RETURNING gives the id of the
            // one that is kept.
            long kept = Convert.ToInt64(SQL.Scalar("INSERT INTO room (clinic_id, name) VALUES (1, {0}) RETURNING id", CommandFlags.Parameters, "Room A" + tag));
            SQL.Execute("INSERT INTO room (clinic_id, name) VALUES (1, {0})", CommandFlags.Parameters, "Room B" + tag);
            // WithDialog opens the rule editor from the ribbon and answers message boxes with No.
            using (frmMain main = AdminToolsTests.LogOn())
                DiaryTests.WithDialog<ObvaNex.frmPCRuleEditor>(() => main.FindRibbonItem("bbiNavPCC").PerformClick(), editor =>
                {
                    // The editor's rule object, whose room link opens the selector.
                    var rule = (cPCRule_AppBooking)ClinicOfficeDbTests.Field(editor, "m_rule");
                    // Following the room_ids link opens the quick check list of rooms, which is
                    // modal.
                    DiaryTests.WithDialog<frmQuickCheckListBoxSelector>(() => rule.HandleHTMLLink("room_ids"), frm =>
                    {
                        Assert.Contains("Room B" + tag, frm.SelectedItemsAsString.Split('|'));   // "all rooms" starts with every room ticked
                        // Only Room A stays ticked.
                        frm.SelectedItemsAsString = "Room A" + tag;
                        ((DevExpress.XtraEditors.SimpleButton)ClinicOfficeDbTests.Field(frm, "btOK")).PerformClick();
                    });
                    // room_ids then holds the kept room's id as text.
                    Assert.Equal(kept.ToString(), rule.room_ids);
                    // Cancel closes the rule editor.
                    editor.DialogResult = DialogResult.Cancel;
                }, DialogResult.No);
            // In LIKE, "_" matches one character, so "Room _" plus the tag removes both Room A and
            // Room B of this run.
            SQL.Execute("DELETE FROM room WHERE name LIKE {0}", CommandFlags.Parameters, "Room _" + tag);
        }

        /// <summary>
        /// The country selector shows the country of a code at once, but returns the code only once
        /// closed with OK.
        /// </summary>
        [Fact]
        public void CountrySelectorShowsTheCodesCountryAndGivesItsCodeOnlyAfterOK()
        {
            using (var frm = new frmCountrySelector())
            {
                // GB is the code set.
                frm.Countrycode = "GB";
                var edCountry = (ComboBox)ClinicOfficeDbTests.Field(frm, "edCountry");
                Assert.Equal("United Kingdom", edCountry.Text);
                // Until DialogResult is OK the code reads as "".
                Assert.Equal("", frm.Countrycode);             // not closed through OK
                frm.DialogResult = DialogResult.OK;
                // After OK the code set earlier is returned.
                Assert.Equal("GB", frm.Countrycode);
                frm.Countrycode = "XX";                         // no such country: no country shown
                // An unknown code leaves the selection at index 0.
                Assert.Equal(0, edCountry.SelectedIndex);
                // Nothing is returned for an unknown code, even after OK.
                Assert.Equal("", frm.Countrycode);
            }
        }
    
        /// <summary>
        /// The balance label finds the person whose code is its parent's text and shows what they
        /// owe; with no code it shows nothing.
        /// </summary>
        [Fact]
        public void BalanceLabelShowsWhatThePersonOfTheParentsCodeOwes()
        {
            string code = "ACC" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var per = new cPer(0) { Lastname = "Owing" };
            // The code is set by field name; it is what the label looks up.
            per.SetField("code", code);
            per.SaveRecord();
            // An invoice of 100 and a payment of 30 leave 70 owed.
            SQL.Execute("INSERT INTO invoice (per_id, number, total) VALUES ({0}, 'I1', 100)", CommandFlags.Parameters, per.ID);
            SQL.Execute("INSERT INTO payment (per_id, amount) VALUES ({0}, 30)", CommandFlags.Parameters, per.ID);
            // The panel's Text is the code the label reads through its parent.
            using (var parent = new Panel { Text = code })
            using (var label = new MyLabelAccBalance())
            {
                parent.Controls.Add(label);
                // UpdateLabel looks the person up and computes the balance.
                label.UpdateLabel();
                // Per_ID is the person found by the parent's code.
                Assert.Equal(per.ID, label.Per_ID);
                Assert.Equal(70m, label.Balance);
                // The text shows 70 formatted with N2 in the current culture.
                Assert.Equal("Account Balance " + 70m.ToString("N2"), label.Text);

                // With an empty code no person is found.
                parent.Text = "";                       // no person: nothing shown
                label.UpdateLabel();
                Assert.Null(label.Per_ID);
                // With no person, both Per_ID and the text are cleared.
                Assert.Equal("", label.Text);
            }
        }
    }
}
