/*
 * Drives the logged-on main window the way a user would, then checks the mounted grid frame's
 * GridTable and the database directly. Each test instance logs on through its field initializer
 * and tags every row it inserts with the random prefix in m_tag. Dispose deletes the tagged
 * patients and closes the window. Helpers reach non-public ribbon items, menus and controls by
 * name (Field, PopupItem) and press them programmatically. Message boxes are answered through
 * ClinicOfficeDbTests.AnswerBoxes, whose result the tests compare with the expected prompt texts.
 * Rows in tables other than per are removed in each test's own finally block.
 */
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
    /// The navigation of the program: after log-on the ribbon's navigation items mount the grid frames,
    /// which list their rows from the database, and the quick search filters them.
    /// </summary>
    public class GridFramesTests : IDisposable
    {
        /// <summary>
        /// "T" plus the first 8 hex digits of a new GUID, for example "T3f9a0c1b". xUnit builds a
        /// new instance for each test, so each test gets its own prefix. Listed and the LIKE
        /// cleanups then see only this test's rows. The prefix holds only letters and digits, which
        /// is why it can be pasted into DataTable.Select expressions without escaping.
        /// </summary>
        private readonly string m_tag = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Logging on during construction means every test starts with a logged-on frmMain; Dispose
        /// undoes both.
        /// </summary>
        private readonly frmMain m_main = AdminToolsTests.LogOn();

        /// <summary>
        /// Runs after each test, after that test's finally block. Any rows a test attached to its
        /// patients (payments, quotes, appointments) are therefore already gone when the patients
        /// are deleted here.
        /// </summary>
        public void Dispose()
        {
            // The pattern m_tag + "%" is passed as a parameter value. Every surname written by
            // AddPatient starts with m_tag, so only this test's patients match.
            SQL.Execute("DELETE FROM per WHERE lastname LIKE {0}", CommandFlags.Parameters, m_tag + "%");
            m_main.Dispose();
            // Cleared after the window is disposed, so the next test's LogOn starts from a
            // logged-off state.
            COLib.CO.LoggedOn = false;
        }

        private static object Field(object o, string Name) => ClinicOfficeDbTests.Field(o, Name);

        /// <summary>
        /// Looks up a private ribbon item of frmMain by its field name and clicks it as the user
        /// would. The cast throws if the field is not a BarItem.
        /// </summary>
        private void Click(string Item)
        {
            ((DevExpress.XtraBars.BarItem)Field(m_main, Item)).PerformClick();
        }

        /// <summary>Opens the ribbon item's menu (Menu) with the arrow at its right and clicks the menu's entry of the caption.</summary>
        private void Pick(string Item, string Menu, string Caption)
        {
            // The first on-screen link of the ribbon item; its child buttons include the drop-down
            // arrow.
            var link = ((DevExpress.XtraBars.BarItem)Field(m_main, Item)).LinkControls[0];
            // The last Button among the link's controls is taken as the arrow at the right of the
            // item.
            link.Controls.OfType<Button>().Last().PerformClick();
            // The menu object named by Menu keeps the strip it just showed in m_shown; reading it
            // is how the test gets at the open menu.
            var shown = (ContextMenuStrip)Field(Field(m_main, Menu), "m_shown");
            // Single throws if the caption is missing or appears twice, so the pick also asserts
            // that exactly one such entry exists.
            shown.Items.Cast<ToolStripItem>().Single(i => i.Text == Caption).PerformClick();
            // Closed so that the open strip does not carry over into the next step of the test.
            shown.Close();
        }

        /// <summary>The item of the frame's popup menu (the grid's right-click menu).</summary>
        internal static ToolStripItem PopupItem(ucGrid2Base Grid, string Text)
        {
            // Reads the field through typeof(ucGrid2Base) rather than Grid.GetType(). A private
            // field of a base class is not returned by GetField on a derived type, and every grid
            // frame here derives from ucGrid2Base.
            var menu = (ContextMenuStrip)typeof(ucGrid2Base).GetField("m_popupMenu", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Grid);
            // Texts are compared exactly, including mnemonic ampersands such as "Merge &with
            // different Contact". Single throws if the item is absent or duplicated.
            return menu.Items.Cast<ToolStripItem>().Single(i => i.Text == Text);
        }

        /// <summary>
        /// Inserts a patient (kind 'P') in clinic 1 with the surname prefixed by m_tag, so that
        /// Dispose and Listed find it.
        /// </summary>
        private long AddPatient(string Surname, string Forename, string City)
        {
            // RETURNING id yields the new key as an object; Convert.ToInt64 turns it into the long
            // the grids and SelectRow use.
            return Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname, towncity) VALUES ('P', 1, {0}, {1}, {2}) RETURNING id",
                CommandFlags.Parameters, Forename, m_tag + Surname, City));
        }

        /// <summary>The surnames the mounted grid lists, in the order it shows them (this test's rows only).</summary>
        private string[] Listed()
        {
            // Throws InvalidCastException if the mounted frame is not a grid, for example while
            // the diary is shown.
            var grid = (ucGrid2Base)m_main.CurrentFrame;
            // DefaultView is read so the grid's current sort and filter apply. "T3f9a0c1bSmith"
            // becomes "Smith"; rows of other data, without the prefix, are dropped.
            return grid.GridTable.DefaultView.Cast<DataRowView>().Select(r => (string)r["SURNAME"])
                .Where(s => s.StartsWith(m_tag)).Select(s => s.Substring(m_tag.Length)).ToArray();
        }

        private void QuickSearch(string Text)
        {
            ((DevExpress.XtraBars.BarEditItem)Field(m_main, "edQuickSearch")).EditValue = Text;
            // The edit value is set before the pick, so the Patients entry starts the search with
            // this text.
            Pick("edQuickSearch", "popupQuickSearch", "Patients");
        }

        [Fact]
        public void PatientsNavigationListsPatientsBySurnameAndQuickSearchFilters()
        {
            // Three patients, two sharing a surname and two sharing a town, so the two-word search
            // below can separate them.
            AddPatient("Smith", "Anne", "Leeds");
            AddPatient("Brown", "Bob", "Leeds");
            AddPatient("Smith", "Carl", "York");

            // bbiNavPatients is a public field of frmMain, so no reflection is needed here.
            m_main.bbiNavPatients.PerformClick();
            Assert.IsType<ucGridPatients>(m_main.CurrentFrame);
            // Sorted by surname. Only surnames are compared, so the order of the two Smiths
            // relative to each other is not checked.
            Assert.Equal(new[] { "Brown", "Smith", "Smith" }, Listed());

            // Every word must match somewhere: name and town.
            QuickSearch("smith leeds");
            // The search reuses the Patients frame already mounted rather than another instance of
            // it.
            Assert.Same(m_main.FindFrame(eFrameType.Patients), m_main.CurrentFrame);
            // Only Anne Smith of Leeds holds both words. Carl Smith lives in York and Bob Brown is
            // not a Smith.
            Assert.Equal(new[] { "Smith" }, Listed());

            // A quote in the search is a plain character; an empty search lists all again.
            QuickSearch("o'brien");
            // No tagged patient contains "o'brien", so nothing of this test is listed, and the
            // search itself ran without an exception.
            Assert.Empty(Listed());
            QuickSearch("");
            // Three rows again: Anne, Bob and Carl.
            Assert.Equal(3, Listed().Length);

            // A patient saved elsewhere (an editor reports the change) shows in the list.
            long dave = AddPatient("Smith", "Dave", "Leeds");
            // Still three, because the grid does not re-read the table on its own.
            Assert.Equal(3, Listed().Length);
            // Announcing an added Patient record with Dave's id is what makes the grid pick him up
            // without a refresh.
            cDBase.Default.ReportChangedInfo(new[] { new cChangeInfo(cChangeInfo.ChangeType.ctAdded, eRecordType.Patient, dave) }, "test");
            // Dave sorts in with the other Smiths, after Brown.
            Assert.Equal(new[] { "Brown", "Smith", "Smith", "Smith" }, Listed());
        }

        /// <summary>Runs Action and, while it waits in a dialog of type T, hands the dialog to Answer (stray message
        /// boxes are cancelled).</summary>
        private static void WithDialog<T>(Action Action, Action<T> Answer) where T : Form { DiaryTests.WithDialog(Action, Answer); }

        [Fact]
        public void SearchPatientsOpensTheSearchFormAndListsTheMatches()
        {
            // Two patients whose surnames differ from the prefix "Bro" onward, so the search can
            // pick one.
            AddPatient("Smith", "Anne", "Leeds");
            AddPatient("Brown", "Bob", "Leeds");

            // The search form is modal. WithDialog runs the click and lets the answer fill it in
            // and close it with OK, which runs the search.
            WithDialog<frmSearch>(() => Click("bbiSearchPatients"), f =>
            {
                // The key is passed with its double quotes exactly as shown. The value is a
                // prefix: "T…Bro" is meant to match T…Brown only.
                f.SetFieldValue("\"SURNAME\"", m_tag + "Bro");
                f.DialogResult = DialogResult.OK;
            });
            Assert.IsType<ucGridPatients>(m_main.CurrentFrame);
            Assert.Equal(new[] { "Brown" }, Listed());
            // The frame describes its active search in text, here "SURNAME = " followed by the
            // tagged prefix.
            Assert.Contains("SURNAME = " + m_tag + "Bro", ((ucGrid2Base)m_main.CurrentFrame).SearchDescription);

            // A name that nobody has lists no one.
            WithDialog<frmSearch>(() => Click("bbiSearchPatients"), f =>
            {
                f.SetFieldValue("\"SURNAME\"", m_tag + "Nobody");
                f.DialogResult = DialogResult.OK;
            });
            // The second search form replaces the first one's result with an empty list.
            Assert.Empty(Listed());

            // A quick search replaces the search form's search: Refresh lists what it listed.
            QuickSearch("");
            // An empty quick search lists both tagged patients, Brown and Smith.
            Assert.Equal(new[] { "Brown", "Smith" }, Listed());
            // Refresh repeats the quick search, the last search made, not the search form's
            // "Nobody" search, so both stay listed.
            PopupItem((ucGrid2Base)m_main.CurrentFrame, "Refresh").PerformClick();
            Assert.Equal(new[] { "Brown", "Smith" }, Listed());
        }

        [Fact]
        public void CompaniesNavigationListsCompaniesAndDeleteAsksFirst()
        {
            // Companies are not removed by Dispose, so both are deleted by name in the finally
            // block.
            long keep = Convert.ToInt64(SQL.Scalar("INSERT INTO company (clinic_id, name) VALUES (1, {0}) RETURNING id", CommandFlags.Parameters, m_tag + "Keep"));
            long gone = Convert.ToInt64(SQL.Scalar("INSERT INTO company (clinic_id, name) VALUES (1, {0}) RETURNING id", CommandFlags.Parameters, m_tag + "Gone"));
            try
            {
                Click("bbiNavCompanies");
                var grid = Assert.IsType<ucGridCompanies>(m_main.CurrentFrame);
                // A DataTable expression with the prefix inlined; m_tag contains no quote, so the
                // literal stays valid.
                Assert.Equal(2, grid.GridTable.Select("name LIKE '" + m_tag + "%'").Length);

                // Focuses the grid row whose id is gone, which the popup's Delete then acts on.
                grid.SelectRow(gone);
                var delete = PopupItem(grid, "Delete");
                // No keeps the company; Yes deletes it and lists the rest.
                Assert.Equal(new[] { "Are you sure you want to delete this company?" }, ClinicOfficeDbTests.AnswerBoxes(delete.PerformClick, DialogResult.No));
                // count(*) comes back as a 64-bit integer, so the expected value is written 2L. A
                // boxed int would not equal it.
                Assert.Equal(2L, SQL.Scalar("SELECT count(*) FROM company WHERE id IN ({0}, {1})", CommandFlags.Parameters, keep, gone));
                // The same menu item is clicked again, this time confirmed with Yes.
                ClinicOfficeDbTests.AnswerBoxes(delete.PerformClick, DialogResult.Yes);
                Assert.Equal(1L, SQL.Scalar("SELECT count(*) FROM company WHERE id IN ({0}, {1})", CommandFlags.Parameters, keep, gone));
                // Only Keep remains in the grid's table, so Delete also updates the list.
                Assert.Equal(new[] { m_tag + "Keep" }, grid.GridTable.Select("name LIKE '" + m_tag + "%'").Select(r => (string)r["name"]));
            }
            finally
            {
                // Runs even when an assertion failed, removing whichever of the two companies
                // still exists.
                SQL.Execute("DELETE FROM company WHERE name LIKE {0}", CommandFlags.Parameters, m_tag + "%");
            }
        }

        [Fact]
        public void SelectActivePatientTakesThePatientsListSelectionAndKeepsItInTheRecentList()
        {
            // With no patient selected the list is shown to pick from, and there is still no active patient.
            Pick("bbiActivePatient", "popupActivePatients", "Select Active Patient...");
            // With nothing selected, the menu entry mounts the Patients frame for the user to pick
            // from.
            var grid = Assert.IsType<ucGridPatients>(m_main.CurrentFrame);
            // Showing the list does not set an active patient by itself.
            Assert.Null(m_main.ActivePatientID);

            // Added after the frame was mounted, so it has to be refreshed before the row can be
            // selected.
            long anne = AddPatient("Smith", "Anne", "Leeds");
            // RefreshGridData reloads the table, since the insert bypassed the UI.
            grid.RefreshGridData();
            grid.SelectRow(anne);
            // The same entry, now with a focused row, takes that row as the active patient.
            Pick("bbiActivePatient", "popupActivePatients", "Select Active Patient...");
            Assert.Equal(anne, m_main.ActivePatientID);
            // The ribbon item's caption becomes forename, a space and surname, for example "Anne
            // T3f9a0c1bSmith".
            Assert.Equal("Anne " + m_tag + "Smith", ((DevExpress.XtraBars.BarItem)Field(m_main, "bbiActivePatient")).Caption);

            // Clearing the active patient sets ActivePatientID back to null.
            Pick("bbiActivePatient", "popupActivePatients", "No Active Patient");
            Assert.Null(m_main.ActivePatientID);
            // The caption returns to the constant frmMain.STR_ACTIVEPATIENT_NAME.
            Assert.Equal(frmMain.STR_ACTIVEPATIENT_NAME, ((DevExpress.XtraBars.BarItem)Field(m_main, "bbiActivePatient")).Caption);

            // The recent list in the active patient's menu sets it again.
            Pick("bbiActivePatient", "popupActivePatients", "Anne " + m_tag + "Smith");
            // Picking the entry named after Anne restores her id.
            Assert.Equal(anne, m_main.ActivePatientID);
        }

        /// <summary>
        /// Inserts a staff member in clinic 1 whose name carries m_tag, so the finally blocks can
        /// delete it by name.
        /// </summary>
        private long AddStaff(string Name)
        {
            // The username is the first three hex digits of a new GUID in upper case, for example
            // "3F9".
            return Convert.ToInt64(SQL.Scalar("INSERT INTO staff (clinic_id, username, name) VALUES (1, {0}, {1}) RETURNING id",
                CommandFlags.Parameters, Guid.NewGuid().ToString("N").Substring(0, 3).ToUpper(), m_tag + Name));
        }

        [Fact]
        public void StaffListMergesOneStaffMemberIntoAnotherAndKeepsTheLastOne()
        {
            // Both staff rows are tagged, so the grid's table holds exactly two rows matching the
            // prefix.
            long master = AddStaff("Master"), slave = AddStaff("Slave");
            // A patient is linked to the slave so the test can see the merge move records to the
            // master.
            long patient = AddPatient("Smith", "Anne", "Leeds");
            // Set directly in SQL because AddPatient does not fill staff_id.
            SQL.Execute("UPDATE per SET staff_id = {0} WHERE id = {1}", CommandFlags.Parameters, slave, patient);
            try
            {
                Click("bbiNavStaff");
                var grid = Assert.IsType<ucGridStaff>(m_main.CurrentFrame);
                // The grid's table does not include the last_password column at all, not even as a
                // hidden column.
                Assert.False(grid.GridTable.Columns.Contains("last_password"));
                Assert.Equal(2, grid.GridTable.Select("name LIKE '" + m_tag + "%'").Length);

                // The merge menu lists the other staff members; picking one (Yes) moves the slave's records to it.
                grid.SelectRow(slave);
                // Cast to ToolStripMenuItem because the merge entry carries a drop-down of target
                // staff members.
                var merge = (ToolStripMenuItem)PopupItem(grid, "Merge &with different Contact");
                ((ContextMenuStrip)merge.Owner).Show(grid, new System.Drawing.Point(10, 40));
                merge.ShowDropDown();
                // The entry for the master, found by its tagged name.
                var into = merge.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == m_tag + "Master");
                // One confirmation, answered Yes, runs the merge.
                Assert.Equal(new[] { "Are you sure you want to merge these STAFF records?" }, ClinicOfficeDbTests.AnswerBoxes(into.PerformClick, DialogResult.Yes));
                // The patient now points at the master. Scalar returns a boxed long, which equals
                // master.
                Assert.Equal(master, SQL.Scalar("SELECT staff_id FROM per WHERE id = {0}", CommandFlags.Parameters, patient));
                // The slave's staff row is removed by the merge.
                Assert.Equal(0L, SQL.Scalar("SELECT count(*) FROM staff WHERE id = {0}", CommandFlags.Parameters, slave));
                // The grid's table is updated, with only Master left among the tagged rows.
                Assert.Equal(new[] { m_tag + "Master" }, grid.GridTable.Select("name LIKE '" + m_tag + "%'").Select(r => (string)r["name"]));

                // Listed alone (quick search), the last staff member is not deleted.
                ((DevExpress.XtraBars.BarEditItem)Field(m_main, "edQuickSearch")).EditValue = m_tag + "Master";
                // bbiQSStaff runs the quick search in staff mode on the tagged name, so the grid
                // lists only Master.
                Click("bbiQSStaff");
                grid.SelectRow(master);
                // The message is answered with OK and returned, and the delete does not go ahead.
                Assert.Equal(new[] { "The last staff member cannot be removed." }, ClinicOfficeDbTests.AnswerBoxes(PopupItem(grid, "Delete").PerformClick, DialogResult.OK));
                // Master's row is still in the database.
                Assert.Equal(1L, SQL.Scalar("SELECT count(*) FROM staff WHERE id = {0}", CommandFlags.Parameters, master));
            }
            finally
            {
                // The patient is unlinked before the staff rows go, so no per row is left pointing
                // at a deleted staff id. Dispose deletes the patient itself.
                SQL.Execute("UPDATE per SET staff_id = NULL WHERE id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM staff WHERE name LIKE {0}", CommandFlags.Parameters, m_tag + "%");
            }
        }

        [Fact]
        public void PinsMenuListsThePinnedRecordsAndRemoveAllEmptiesIt()
        {
            // The patient that gets pinned.
            long anne = AddPatient("Smith", "Anne", "Leeds");
            // bsiPins is the Pins sub-menu on the ribbon; its caption shows how many records are
            // pinned.
            var pins = (DevExpress.XtraBars.BarSubItem)Field(m_main, "bsiPins");
            try
            {
                // A plug-in (or an editor) pins a record through the host's pin manager.
                m_main.PinManager.SavePin((short)eRecordType.Patient, anne, "Anne Smith");
                Assert.True(m_main.PinManager.IsPinned((short)eRecordType.Patient, anne));

                // Opening the Pins menu lists the pin and counts it on the button.
                var button = (Button)pins.LinkControls.First();
                // Clicking it opens the menu, which lists the pins and updates the count.
                button.PerformClick();
                // One pin makes the caption "Pins (1)".
                Assert.Equal("Pins (1)", pins.Caption);
                Assert.Contains(pins.ItemLinks, l => l.Item.Caption == "Anne Smith");

                // A pinned payment opens in its editor through the controller, once however often it is opened.
                long pay = Convert.ToInt64(SQL.Scalar("INSERT INTO payment (per_id, clinic_id, amount) VALUES ({0}, 1, 10) RETURNING id", CommandFlags.Parameters, anne));
                m_main.PinManager.SavePin((short)eRecordType.Payment, pay, "Payment 10");
                // Reopened so the menu lists the new payment pin.
                button.PerformClick();
                var payPin = pins.ItemLinks.Single(l => l.Item.Caption == "Payment 10").Item;
                payPin.PerformClick();
                // Clicked twice on purpose; Assert.Single below checks that only one payment
                // editor opened.
                payPin.PerformClick();
                var editor = Assert.Single(Application.OpenForms.OfType<ObvaNex.frmEditorPayment>());
                // The editor opened on the pinned payment's id.
                Assert.Equal(pay, ((IEditorBase)editor).id);
                // The editor sets itself up shortly after it is shown; it closes once that has run.
                for (DateTime end = DateTime.Now.AddMilliseconds(800); DateTime.Now < end; System.Threading.Thread.Sleep(10))
                    Application.DoEvents();
                // Closed only after the wait above.
                editor.Close();

                // Remove All clears every pin of the logged-on staff member.
                Click("bbiPinsRemoveAll");
                Assert.False(m_main.PinManager.IsPinned((short)eRecordType.Patient, anne));
                // Without pins the caption loses its count and reads "Pins".
                Assert.Equal("Pins", pins.Caption);
                button.PerformClick();
                Assert.DoesNotContain(pins.ItemLinks, l => l.Item.Caption == "Anne Smith");
                // With nothing pinned, Remove All is disabled.
                Assert.False(((DevExpress.XtraBars.BarItem)Field(m_main, "bbiPinsRemoveAll")).Enabled);
            }
            finally
            {
                // Clears all pins of the ADM staff row, including any left when an assertion
                // failed before Remove All.
                SQL.Execute("DELETE FROM pin WHERE staff_id = (SELECT id FROM staff WHERE username = 'ADM')");
                // The payment refers to Anne, who is deleted in Dispose afterward.
                SQL.Execute("DELETE FROM payment WHERE per_id = {0}", CommandFlags.Parameters, anne);
            }
        }

        [Fact]
        public void PatientsColumnLayoutIsKeptForTheStaffMember()
        {
            try
            {
                m_main.bbiNavPatients.PerformClick();
                var grid = (ucGrid2Base)m_main.CurrentFrame;
                // In this frame gridControl1 is a WinForms DataGridView, so its Columns collection
                // can be changed directly.
                var columns = ((DataGridView)Field(grid, "gridControl1")).Columns;
                // 222 is an arbitrary width distinct from any default, so the checks below can
                // only pass if the value was kept.
                columns["SURNAME"].Width = 222;
                // A refresh reloads the grid. The width must survive it.
                PopupItem(grid, "Refresh").PerformClick();
                Assert.Equal(222, columns["SURNAME"].Width);

                // A column hidden and not yet saved by a refresh is kept through Log Off: after log on a Patients
                // frame made anew shows the columns as this staff member left them.
                columns["TITLE"].Visible = false;
                // Surname moved to the front and Forename to the end, as a drag of their headers does; the others make way.
                columns["SURNAME"].DisplayIndex = 0;
                // Count - 1 is the last position. WinForms shifts the other columns' DisplayIndex
                // values to make room.
                columns["FORENAME"].DisplayIndex = columns.Count - 1;
                // Snapshot of every column's display position after both moves, to compare after
                // log-on.
                var order = columns.Cast<DataGridViewColumn>().ToDictionary(c => c.Name, c => c.DisplayIndex);
                // Logging off drops the frames; the same window is logged on again below.
                Click("bbiLogOff");
                // Logs the existing window on again instead of building a new one.
                AdminToolsTests.LogOn(m_main);
                m_main.bbiNavPatients.PerformClick();
                // A new Patients frame instance, so the layout must have come from storage and not
                // from the old grid.
                Assert.NotSame(grid, m_main.CurrentFrame);
                var columns2 = ((DataGridView)Field(m_main.CurrentFrame, "gridControl1")).Columns;
                Assert.Equal(222, columns2["SURNAME"].Width);
                Assert.False(columns2["TITLE"].Visible);
                Assert.Equal(order, columns2.Cast<DataGridViewColumn>().ToDictionary(c => c.Name, c => c.DisplayIndex));
            }
            finally
            {
                // Deletes the saved Patients layout so later tests see the default columns.
                SQL.Execute("DELETE FROM staff_setting WHERE name = 'grid_layout_ucGridPatients'");
            }
        }

        /// <summary>An invoice of a new patient with two charges (items), one on the invoice and one not yet invoiced.</summary>
        private long AddInvoiceWithItems(string Number, decimal Total, out long Per)
        {
            // The invoice's patient, returned through Per so the caller can clean up with
            // DeleteFinance.
            Per = AddPatient("Smith", "Anne", "Leeds");
            // The caller gives the number and total, for example tag + "A" and 20.
            long inv = Convert.ToInt64(SQL.Scalar("INSERT INTO invoice (per_id, clinic_id, number, total) VALUES ({0}, 1, {1}, {2}) RETURNING id",
                CommandFlags.Parameters, Per, Number, Total));
            // Massage is 2 × 10 = 20 and is on the invoice (inv_id = inv). Assessment is 1 × 10 =
            // 10 and is not yet invoiced (inv_id NULL).
            SQL.Execute("INSERT INTO charge (clinic_id, per_id, description, qty, unitcost, total, inv_id) VALUES (1, {0}, {1}, 2, 10, 20, {2}), (1, {0}, {3}, 1, 10, 10, NULL)",
                CommandFlags.Parameters, Per, m_tag + "Massage", inv, m_tag + "Assessment");
            return inv;
        }

        /// <summary>
        /// Deletes a patient's charges and invoices, plus the saved layouts of every grid but
        /// Patients.
        /// </summary>
        private static void DeleteFinance(long Per)
        {
            // Charges go first, as they refer to invoices through inv_id.
            SQL.Execute("DELETE FROM charge WHERE per_id = {0}", CommandFlags.Parameters, Per);
            SQL.Execute("DELETE FROM invoice WHERE per_id = {0}", CommandFlags.Parameters, Per);
            // Runs whatever Per is. Called with 0, only this layout cleanup has any effect on rows
            // this file creates.
            SQL.Execute("DELETE FROM staff_setting WHERE name LIKE 'grid_layout_ucGrid%' AND name <> 'grid_layout_ucGridPatients'");
        }

        [Fact]
        public void ItemsNavigationListsTheItemsByDescriptionInTheItemColumns()
        {
            // Two items sharing the code m_tag, so the finally block can delete both by code.
            SQL.Execute("INSERT INTO item (code, description, unitcost) VALUES ({0}, {1}, 10), ({0}, {2}, 20)", CommandFlags.Parameters, m_tag, m_tag + "Massage", m_tag + "Assessment");
            try
            {
                Click("bbiNavItems");
                var grid = Assert.IsType<ucGridItems>(m_main.CurrentFrame);
                // Only rows whose description starts with the prefix, kept in the view's order.
                DataRowView[] rows = grid.GridTable.DefaultView.Cast<DataRowView>().Where(r => ((string)r["description"]).StartsWith(m_tag)).ToArray();
                // Assessment sorts before Massage, so the list is ordered by description.
                Assert.Equal(new[] { "Assessment", "Massage" }, rows.Select(r => ((string)r["description"]).Substring(m_tag.Length)));
                // rows[0] is Assessment, inserted with unitcost 20, which the grid shows as price
                // 20.
                Assert.Equal(20m, rows[0]["price"]);
                var columns = ((DataGridView)Field(grid, "gridControl1")).Columns;
                Assert.Equal("Item Price", columns["price"].HeaderText);
                // "c2" is the .NET currency format with two decimals.
                Assert.Equal("c2", columns["price"].DefaultCellStyle.Format);
                // The taxable column is in the grid but hidden.
                Assert.False(columns["taxable"].Visible);
            }
            finally
            {
                SQL.Execute("DELETE FROM item WHERE code = {0}", CommandFlags.Parameters, m_tag);
                // Id 0 belongs to no patient here, so only the layout cleanup in DeleteFinance
                // matters.
                DeleteFinance(0);
            }
        }

        [Fact]
        public void AppointmentsListShowsTheAppointmentInTheDiaryAndDeletesIt()
        {
            // The appointment's patient, removed by Dispose after the appointment is deleted.
            long per = AddPatient("Smith", "Anne", "Leeds");
            // Ten o'clock three days from today; the appointment lasts 30 minutes.
            DateTime at = DateTime.Today.AddDays(3).AddHours(10);
            // The appointment is booked for the ADM staff row, looked up by username in a
            // subquery.
            long app = Convert.ToInt64(SQL.Scalar("INSERT INTO appointment (clinic_id, per_id, staff_id, start, finish, description) " +
                "VALUES (1, {0}, (SELECT id FROM staff WHERE username = 'ADM'), {1}, {2}, 'Check-up') RETURNING id", CommandFlags.Parameters, per, at, at.AddMinutes(30)));
            try
            {
                // Mounts the appointment list directly, without a ribbon item.
                m_main.MountFrame(eFrameType.Diary_Grid);
                var grid = Assert.IsType<ucGridApps>(m_main.CurrentFrame);
                // Unique_ID holds the appointment's id in this table.
                DataRow row = grid.GridTable.Select("Unique_ID = " + app).Single();
                // The patient column shows forename and surname, for example "Anne T…Smith".
                Assert.Equal("Anne " + m_tag + "Smith", row["patient"]);

                // "View in the Diary" shows the focused appointment on its day, selected.
                grid.SelectRow(app);
                // The link is a LinkLabel inside the first child control of the pnWest panel,
                // found by its text.
                LinkLabel link = ((Panel)Field(grid, "pnWest")).Controls[0].Controls.OfType<LinkLabel>().Single(l => l.Text == "View in the Diary");
                // OnLinkClicked is protected, so it is invoked by reflection to raise LinkClicked
                // for the label's first link as a click would.
                typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                // Pumps messages every 10 ms for up to 20 seconds, stopping as soon as the diary
                // frame is mounted.
                for (DateTime end = DateTime.Now.AddSeconds(20); DateTime.Now < end && !(m_main.CurrentFrame is ucDiaryFrame); System.Threading.Thread.Sleep(10))
                    Application.DoEvents();
                var diary = Assert.IsType<ucDiaryFrame>(m_main.CurrentFrame);
                // The diary's scheduler control, read from a private field.
                var scheduler = (DevExpress.XtraScheduler.SchedulerControl)Field(diary, "schedulerControl1");
                // Exactly one appointment is selected, and its BookingID custom field is the
                // listed appointment's id.
                Assert.Equal(app, Convert.ToInt64(Assert.Single(scheduler.SelectedAppointments).CustomFields["BookingID"]));

                // Back in the list, Delete asks and removes the appointment.
                m_main.MountFrame(eFrameType.Diary_Grid);
                // Uses the grid variable from before, relying on MountFrame showing the same list
                // frame again.
                grid.SelectRow(app);
                // One prompt, answered Yes, deletes it.
                Assert.Equal(new[] { "Are you sure you want to delete this appointment?" }, ClinicOfficeDbTests.AnswerBoxes(PopupItem(grid, "Delete").PerformClick, DialogResult.Yes));
                Assert.Equal(0L, SQL.Scalar("SELECT count(*) FROM appointment WHERE id = {0}", CommandFlags.Parameters, app));
                // The row is also gone from the grid's table.
                Assert.Empty(grid.GridTable.Select("Unique_ID = " + app));
            }
            finally
            {
                // Catches the appointment if the test stopped before Delete.
                SQL.Execute("DELETE FROM appointment WHERE per_id = {0}", CommandFlags.Parameters, per);
            }
        }

        [Fact]
        public void InvoicesNavigationListsByNameQuickSearchesAndMarksPrinted()
        {
            // Anne's invoice is numbered tag + "A" with total 20.
            long inv = AddInvoiceWithItems(m_tag + "A", 20, out long anne);
            long bob = AddPatient("Jones", "Bob", "York");
            // Bob's invoice is numbered tag + "B" with total 5.
            SQL.Execute("INSERT INTO invoice (per_id, clinic_id, number, total) VALUES ({0}, 1, {1}, 5)", CommandFlags.Parameters, bob, m_tag + "B");
            try
            {
                Click("bbiNavInvoices");
                var grid = Assert.IsType<ucGridInvoices>(m_main.CurrentFrame);
                // Names of the rows whose invoice number carries the prefix, in the view's order.
                Func<string[]> listed = () => grid.GridTable.DefaultView.Cast<DataRowView>()
                    .Where(r => ((string)r["invoice_number"]).StartsWith(m_tag)).Select(r => (string)r["name"]).ToArray();
                // Anne is listed before Bob, ordered by name.
                Assert.Equal(new[] { "Anne " + m_tag + "Smith", "Bob " + m_tag + "Jones" }, listed());
                // With no payments, the amount due equals the total of 20.
                Assert.Equal(20m, grid.GridTable.Select("invoice_id = " + inv).Single()["amount_due"]);

                // The quick search matches each word in the first or last name; an empty one lists all.
                ((DevExpress.XtraBars.BarEditItem)Field(m_main, "edQuickSearch")).EditValue = "bob " + m_tag + "jones";
                // "bob" and the lowercase "…jones" still match "Bob" and "…Jones", so case does
                // not matter.
                Click("bbiQSInvoices");
                Assert.Equal(new[] { "Bob " + m_tag + "Jones" }, listed());
                ((DevExpress.XtraBars.BarEditItem)Field(m_main, "edQuickSearch")).EditValue = "";
                Click("bbiQSInvoices");
                // An empty search lists both tagged invoices again.
                Assert.Equal(2, listed().Length);

                // Mark as Printed and Mark as Not Printed set the invoice's PAR mark, and the list shows it.
                grid.SelectRow(inv);
                PopupItem(grid, "Mark as Printed").PerformClick();
                // par_printed in the database is now true.
                Assert.Equal(true, SQL.Scalar("SELECT par_printed FROM invoice WHERE id = {0}", CommandFlags.Parameters, inv));
                // The grid's row shows the mark without a refresh.
                Assert.Equal(true, grid.GridTable.Select("invoice_id = " + inv).Single()["par_printed"]);
                PopupItem(grid, "Mark as Not Printed").PerformClick();
                // The opposite item clears the mark.
                Assert.Equal(false, SQL.Scalar("SELECT par_printed FROM invoice WHERE id = {0}", CommandFlags.Parameters, inv));

                // Open Clinical Summary shows the summary of the row's patient.
                PopupItem(grid, "Open Clinical Summary").PerformClick();
                // The summary is a single form reached through static members of
                // frmClinicalSummary.
                Assert.True(frmClinicalSummary.CSFormExists);
                // Its rich text box holds the patient's first name as "Firstname: Anne".
                Assert.Contains("Firstname: Anne", ((RichTextBox)Field(frmClinicalSummary.CSForm, "rtb")).Text);
                // Closed so the static form does not remain open for later tests.
                frmClinicalSummary.CSForm.Close();
            }
            finally
            {
                // Run for both patients; the second call repeats the layout cleanup harmlessly.
                DeleteFinance(anne);
                DeleteFinance(bob);
            }
        }

        [Fact]
        public void QuotesNavigationListsQuotesQuickSearchesMarksPrintedAndDeletes()
        {
            long anne = AddPatient("Smith", "Anne", "Leeds");
            // Quote Q1 with total 50; Q2 below has total 70. Both belong to Anne.
            long q1 = Convert.ToInt64(SQL.Scalar("INSERT INTO quote (per_id, quote_number, total) VALUES ({0}, {1}, 50) RETURNING id", CommandFlags.Parameters, anne, m_tag + "Q1"));
            SQL.Execute("INSERT INTO quote (per_id, quote_number, total) VALUES ({0}, {1}, 70)", CommandFlags.Parameters, anne, m_tag + "Q2");
            try
            {
                Click("bbiNavQuotes");
                var grid = Assert.IsType<ucGridQuotes>(m_main.CurrentFrame);
                // Numbers are sorted here, so only the set of quotes listed is checked, not the
                // grid's order.
                Func<string[]> listed = () => grid.GridTable.DefaultView.Cast<DataRowView>()
                    .Select(r => (string)r["quote_number"]).Where(n => n.StartsWith(m_tag)).OrderBy(n => n).ToArray();
                Assert.Equal(new[] { m_tag + "Q1", m_tag + "Q2" }, listed());

                // The quick search matches the number or the patient's name; a quote in it is a plain character.
                ((DevExpress.XtraBars.BarEditItem)Field(m_main, "edQuickSearch")).EditValue = m_tag + "Q1";
                // Searching by the number narrows the list to Q1.
                Click("bbiQSQuotes");
                Assert.Equal(new[] { m_tag + "Q1" }, listed());
                ((DevExpress.XtraBars.BarEditItem)Field(m_main, "edQuickSearch")).EditValue = "o'brien";
                Click("bbiQSQuotes");
                // No quote matches "o'brien", and the search runs without error.
                Assert.Empty(listed());
                // The menu of the empty list offers neither mark.
                var files = (ToolStripMenuItem)PopupItem(grid, "Forms and Files");
                ((ContextMenuStrip)files.Owner).Show(grid, new System.Drawing.Point(10, 40));
                ((ContextMenuStrip)files.Owner).Close();
                // Mark as Printed is read from the submenu after the menu was opened and closed,
                // as a right-click would leave it.
                Assert.False(files.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Mark as Printed").Enabled);
                ((DevExpress.XtraBars.BarEditItem)Field(m_main, "edQuickSearch")).EditValue = "";
                Click("bbiQSQuotes");
                // The empty search lists both quotes again.
                Assert.Equal(2, listed().Length);

                // Forms and Files > Mark as Printed marks the quote, says so, and the list shows it.
                grid.SelectRow(q1);
                ((ContextMenuStrip)files.Owner).Show(grid, new System.Drawing.Point(10, 40));
                ((ContextMenuStrip)files.Owner).Close();
                // Read after the menu was opened on the focused Q1 row.
                var printed = files.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Mark as Printed");
                // The mark is confirmed with a message, answered OK.
                Assert.Equal(new[] { "Marked as Printed" }, ClinicOfficeDbTests.AnswerBoxes(printed.PerformClick, DialogResult.OK));
                Assert.Equal(true, SQL.Scalar("SELECT isprinted FROM quote WHERE id = {0}", CommandFlags.Parameters, q1));
                // The grid's row for Q1 also shows isprinted set.
                Assert.Equal(true, grid.GridTable.Select("id = " + q1).Single()["isprinted"]);

                // Delete Record asks, and Yes removes the quote.
                grid.SelectRow(q1);
                Assert.Equal(new[] { "Are you sure you want to delete this quote?" }, ClinicOfficeDbTests.AnswerBoxes(PopupItem(grid, "Delete Record").PerformClick, DialogResult.Yes));
                Assert.Equal(0L, SQL.Scalar("SELECT count(*) FROM quote WHERE id = {0}", CommandFlags.Parameters, q1));
                // Q2 alone remains listed.
                Assert.Equal(new[] { m_tag + "Q2" }, listed());
            }
            finally
            {
                // Catches both quotes if the test stopped early.
                SQL.Execute("DELETE FROM quote WHERE per_id = {0}", CommandFlags.Parameters, anne);
            }
        }

        [Fact]
        public void PaymentsNavigationListsThePeriodQuickSearchListsAPayersPaymentsAndDeleteRemovesAllocations()
        {
            long anne = AddPatient("Smith", "Anne", "Leeds"), bob = AddPatient("Jones", "Bob", "York");
            // The code tag + "P1" lets the quick search find Anne as the payer.
            SQL.Execute("UPDATE per SET code = {0} WHERE id = {1}", CommandFlags.Parameters, m_tag + "P1", anne);
            // Inserts a payment dated daysAgo days before today and returns its id.
            Func<long, int, decimal, long> pay = (per, daysAgo, amount) => Convert.ToInt64(SQL.Scalar(
                "INSERT INTO payment (per_id, clinic_id, date, amount) VALUES ({0}, 1, current_date - {1}, {2}) RETURNING id", CommandFlags.Parameters, per, daysAgo, amount));
            pay(anne, 0, 10);
            // Ninety days back, so it falls outside the period listed by default.
            long old = pay(anne, 90, 20);
            pay(bob, 0, 5);
            // Allocates the old payment's 20 to Anne, so the delete has allocations to remove.
            SQL.Execute("INSERT INTO paymentalloc (pay_id, per_id, value) VALUES ({0}, {1}, 20)", CommandFlags.Parameters, old, anne);
            try
            {
                Click("bbiNavPayments");
                var grid = Assert.IsType<ucGridPayments>(m_main.CurrentFrame);
                // Amounts of this test's two patients only, in the view's order.
                Func<decimal[]> listed = () => grid.GridTable.DefaultView.Cast<DataRowView>()
                    .Where(r => (long)r["per_id"] == anne || (long)r["per_id"] == bob).Select(r => (decimal)r["amount"]).ToArray();
                // The last month's payments.
                Assert.Equal(new[] { 5m, 10m }, listed().OrderBy(a => a));

                // A payer's code lists all the payer's payments, newest first.
                ((DevExpress.XtraBars.BarEditItem)Field(m_main, "edQuickSearch")).EditValue = m_tag + "P1";
                Click("bbiQSPayments");
                // Both of Anne's payments are listed, including the old one outside the period,
                // and Bob's 5 is not.
                Assert.Equal(new[] { 20m, 10m }, listed());

                // Delete asks, and Yes removes the payment with its allocations.
                grid.SelectRow(old);
                // Two prompts in this order, each answered Yes.
                Assert.Equal(new[] { "Are you sure?", "Are you sure you want to delete this payment?" },
                    ClinicOfficeDbTests.AnswerBoxes(PopupItem(grid, "Delete").PerformClick, DialogResult.Yes, DialogResult.Yes));
                Assert.Equal(0L, SQL.Scalar("SELECT count(*) FROM payment WHERE id = {0}", CommandFlags.Parameters, old));
                // The allocation rows of the deleted payment are gone as well.
                Assert.Equal(0L, SQL.Scalar("SELECT count(*) FROM paymentalloc WHERE pay_id = {0}", CommandFlags.Parameters, old));
                // Only Anne's 10 remains; Bob is still filtered out by the quick search.
                Assert.Equal(new[] { 10m }, listed());
            }
            finally
            {
                // Allocations go first, as they refer to payments through pay_id.
                SQL.Execute("DELETE FROM paymentalloc WHERE per_id IN ({0}, {1})", CommandFlags.Parameters, anne, bob);
                SQL.Execute("DELETE FROM payment WHERE per_id IN ({0}, {1})", CommandFlags.Parameters, anne, bob);
            }
        }
    
        [Fact]
        public void CreditNotesNavigationListsCreditsAndOnlyTheAdministratorDeletes()
        {
            // Two credit notes numbered tag + "C1" (10) and tag + "C2" (20).
            long keep = Convert.ToInt64(SQL.Scalar("INSERT INTO credit (clinic_id, number, total) VALUES (1, {0}, 10) RETURNING id", CommandFlags.Parameters, m_tag + "C1"));
            long gone = Convert.ToInt64(SQL.Scalar("INSERT INTO credit (clinic_id, number, total) VALUES (1, {0}, 20) RETURNING id", CommandFlags.Parameters, m_tag + "C2"));
            try
            {
                Click("bbiNavCredits");
                var grid = Assert.IsType<ucGridCreditNotes>(m_main.CurrentFrame);
                Assert.Equal(2, grid.GridTable.Select("number LIKE '" + m_tag + "%'").Length);

                // The quick search's Credit Notes mode filters this frame.
                ((DevExpress.XtraBars.BarEditItem)Field(m_main, "edQuickSearch")).EditValue = m_tag + "C2";
                Click("bbiQSCreditNotes");
                // The quick search filters the mounted Credit Notes frame instead of mounting
                // another one.
                Assert.Same(grid, m_main.CurrentFrame);
                // Every row of the table, not only tagged ones, is checked: the search leaves
                // exactly the C2 credit.
                Assert.Equal(new[] { gone }, grid.GridTable.Rows.Cast<DataRow>().Select(r => (long)r["id"]));

                // A staff member below the administrator's level is told so and the credit note stays.
                grid.SelectRow(gone);
                // Lowers ADM's level in the database only; the check below depends on Delete
                // reading the level at that time.
                SQL.Execute("UPDATE staff SET group_level = 0 WHERE username = 'ADM'");
                try
                {
                    // The refusal is answered with OK, and nothing is deleted.
                    Assert.Equal(new[] { "You cannot delete credit notes" }, ClinicOfficeDbTests.AnswerBoxes(PopupItem(grid, "Delete").PerformClick, DialogResult.OK));
                }
                finally
                {
                    // Sets the level back to 999 even when the assertion failed, so later tests
                    // run with it.
                    SQL.Execute("UPDATE staff SET group_level = 999 WHERE username = 'ADM'");
                }
                // C2 is still there after the refusal.
                Assert.Equal(1L, SQL.Scalar("SELECT count(*) FROM credit WHERE id = {0}", CommandFlags.Parameters, gone));

                // The administrator is asked, and Yes deletes it.
                Assert.Equal(new[] { "Are you sure you want to delete this credit note?" }, ClinicOfficeDbTests.AnswerBoxes(PopupItem(grid, "Delete").PerformClick, DialogResult.Yes));
                Assert.Equal(0L, SQL.Scalar("SELECT count(*) FROM credit WHERE id = {0}", CommandFlags.Parameters, gone));
                // The other credit note, C1, is untouched.
                Assert.Equal(1L, SQL.Scalar("SELECT count(*) FROM credit WHERE id = {0}", CommandFlags.Parameters, keep));
            }
            finally
            {
                // Deletes whichever credit notes remain, found by their tagged numbers.
                SQL.Execute("DELETE FROM credit WHERE number LIKE {0}", CommandFlags.Parameters, m_tag + "%");
            }
        }
    
        [Fact]
        public void FindShowsTheSearchPanelWhichSearchesAcrossTypesAndATileSelectsTheRecord()
        {
            // The surname "Tilly" gives the patient a distinct tagged name for the search panel.
            long patient = AddPatient("Tilly", "Anne", "Leeds");
            long company = Convert.ToInt64(SQL.Scalar("INSERT INTO company (clinic_id, name) VALUES (1, {0}) RETURNING id", CommandFlags.Parameters, m_tag + "Co"));
            try
            {
                Click("bbiSearch");
                // bbiSearch shows the flyout holding the search panel.
                Assert.True(((Control)Field(m_main, "flyoutPanel1")).Visible);
                var panel = (ucSearchPanel)Field(m_main, "m_searchPanel");
                var edit = (DevExpress.XtraEditors.ButtonEdit)Field(panel, "edSearch");
                var tiles = (DevExpress.XtraBars.Navigation.TileBar)Field(panel, "tileBar1");
                // Builds "Group: first line of tile" strings from the second space-separated word
                // of the group caption, for example "Company: T…Co".
                Func<string[]> shown = () => tiles.Groups.SelectMany(g => g.Items.Select(i => g.Text.Split(' ')[1] + ": " + i.Text.Split('\n')[0].Trim())).ToArray();

                // Search All: the company matches (patients come from the search index only when Patient is chosen).
                edit.Text = m_tag;
                // A search of at least three characters raises no message box.
                Assert.Empty(ClinicOfficeDbTests.AnswerBoxes(() => edit.PerformClick(edit.Properties.Buttons[0])));
                Assert.Equal(new[] { "Company: " + m_tag + "Co" }, shown());

                // Its tile lists the companies with this one selected.
                tiles.PerformItemClick(tiles.Groups[0].Items[0]);
                var grid = Assert.IsType<ucGridCompanies>(m_main.CurrentFrame);
                // The grid focuses the clicked company.
                Assert.Equal(company, grid.SelectedID);

                // The Patient search asks the index (here the local patients) and lists the patient.
                ((ContextMenuStrip)Field(panel, "cmsSearchType")).Items["tsmiPatient"].PerformClick();
                edit.PerformClick(edit.Properties.Buttons[0]);
                Assert.Equal(new[] { "Patient: Anne " + m_tag + "Tilly" }, shown());
                // The tile's Tag carries the record, whose id field is the patient's id.
                Assert.Equal(patient, (long)Field(tiles.Groups[0].Items[0].Tag, "id"));

                // Two characters are too few: the panel says so and shows nothing.
                edit.Text = "ab";
                Assert.Equal(new[] { "Please type 3 or more characters into the Search Box and press enter to commence your search..." },
                    ClinicOfficeDbTests.AnswerBoxes(() => edit.PerformClick(edit.Properties.Buttons[0]), DialogResult.OK));
                // After the warning, no tiles are shown.
                Assert.Empty(shown());
            }
            finally
            {
                // The patient is deleted by Dispose; the company is deleted here.
                SQL.Execute("DELETE FROM company WHERE name LIKE {0}", CommandFlags.Parameters, m_tag + "%");
            }
        }
    }
}
