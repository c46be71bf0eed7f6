/*
 * Drives the clinic program's clinical screens against a live database. Each test seeds rows with
 * ReportsTests.Sql, logs on through ReportsTests.LogOn, clicks ribbon items or buttons, and
 * reaches private controls and state by name through Field. It checks both what the screens show
 * and what the tables hold, and deletes its own rows in finally blocks. Modal windows and message
 * boxes raised by a click are answered by helpers (ReportsTests.WithWindows,
 * DiaryTests.WithDialog, WorkWindows) while that click's call is blocked. Tests that talk to a
 * server point program settings at a local HTTP host and run under WithoutSyncContext; the
 * case-lock and e-docs XML tests call model code directly.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice;
using ObvaNex;
using Xunit;

namespace Tests
{
    /// <summary>The clinical side: clinical notes, visual-note templates, e-doc job descriptions.</summary>
    public class ClinicalTests
    {
        /// <summary>
        /// Goes through ReportsTests.Field, so any private control or field of a form can be read
        /// by its name; a renamed member fails only when the test runs, not at build.
        /// </summary>
        private static object Field(object o, string Name) => ReportsTests.Field(o, Name);

        [Fact]
        public void VisualNoteTemplatesAreImportedAndListedWithTheirPreview()
        {
            // Empties the template table so the manager first opens in its no-templates state; the
            // first check depends on no template being left by another test.
            ReportsTests.Sql("DELETE FROM sys_visnote");
            // A fresh folder per run, named by a new Guid, so runs never share the image; it is
            // deleted in the finally block.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            // The test expects the template to be named after this file without its extension,
            // "Left knee".
            string png = Path.Combine(dir, "Left knee.png");
            // A blank 1280×960 image; the preview read back below is 640×480, half of each side.
            using (var bmp = new Bitmap(1280, 960))
                bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            try
            {
                // Disposing the main window at the end of the using closes it, so a later test
                // logs on afresh.
                using (frmMain main = ReportsTests.LogOn())
                {
                    // Run twice: once to see the empty state and once after the import.
                    Action open = () => main.FindRibbonItem("bbiVisNoteTemplateManager").PerformClick();
                    bool empty = false;
                    // The state is captured inside the callback while the window is open, and
                    // asserted only after WithWindows has returned.
                    ReportsTests.WithWindows(open, frm =>
                    {
                        // No templates: the list is off and the panel with the code's own notice and Import shows.
                        empty = !((ListBox)Field(frm, "lbxTemplates")).Enabled && ((Panel)Field(frm, "pnlModule")).Visible
                            && ((Label)Field(frm, "lbPurchase")).Visible && ((Control)Field(frm, "btImport")).Visible;
                    });
                    Assert.True(empty);

                    // The import shows a file dialog; the handler from ReportsTests.FileName gives
                    // it the PNG's path.
                    ReportsTests.WithWindows(frmVisNoteSelect.ImportDefaultVisNoteTemplates, ReportsTests.FileName(png));

                    Size preview = Size.Empty;
                    string name = null;
                    ReportsTests.WithWindows(open, frm =>
                    {
                        var list = (ListBox)Field(frm, "lbxTemplates");
                        Assert.True(list.Enabled);
                        Assert.False(((Panel)Field(frm, "pnlModule")).Visible);
                        // Setting -1 and then 0 raises a selection change even when item 0 was
                        // already selected, so SelectedName and SelectedImage are filled for it.
                        list.SelectedIndex = -1;
                        list.SelectedIndex = 0;
                        name = ((frmVisNoteSelect)frm).SelectedName;
                        preview = ((frmVisNoteSelect)frm).SelectedImage.Size;
                    });
                    // The name comes from the file name, not from anything stored inside the
                    // image.
                    Assert.Equal("Left knee", name);
                    Assert.Equal(new Size(640, 480), preview);
                }
            }
            finally { Directory.Delete(dir, true); }
        }

        /// <summary>
        /// Runs Action while one timer answers each message box (keeping its text) and hands each other modal window
        /// to Work once; after 30 s it closes every modal window, so Action returns.
        /// </summary>
        private static System.Collections.Generic.List<string> WorkWindows(Action Action, Action<Form> Work)
        {
            // Message texts in the order the boxes appeared, handed back to the caller.
            var boxes = new System.Collections.Generic.List<string>();
            // The timer keeps ticking every 100 ms while a window stays open, so this set makes
            // each window go to Work, or get answered, only once.
            var seen = new System.Collections.Generic.HashSet<Form>();
            // The 30-second deadline counts from the call, not from when each window opened.
            DateTime end = DateTime.Now.AddSeconds(30);
            // A Windows Forms timer ticks on the UI thread through the message loop; the modal
            // loops of the windows that Action opens pump it, so ticks run while Action is
            // blocked.
            using (var timer = new Timer { Interval = 100 })
            {
                // Past the deadline, every visible modal window is cancelled on each tick,
                // including windows already handed to Work, so a stuck Action is released.
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot, because setting DialogResult closes a form and
                    // changes Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                        if (DateTime.Now > end) f.DialogResult = DialogResult.Cancel;
                        else if (seen.Add(f))
                        {
                            // Message boxes are recognized by their type's name and their text is
                            // read from the msgbox_text field; any other modal window goes to
                            // Work, and continue skips the box handling for it.
                            if (f.GetType().Name != "MessageBoxForm") { Work(f); continue; }
                            boxes.Add((string)Field(f, "msgbox_text"));
                            // OK closes the box, so the call that showed it returns.
                            f.DialogResult = DialogResult.OK;
                        }
                };
                // Started before Action so a window opened at once is caught; the using disposes
                // the timer when Action returns, so no tick outlives the call.
                timer.Start();
                Action();
            }
            return boxes;
        }

        [Fact]
        public void ClinicalNotesFrameListsTheActivePatientsCasesAndSavesANoteAddedToOne()
        {
            // RETURNING hands back the new key, so each test works only on its own rows.
            long per = Convert.ToInt64(ReportsTests.Sql("INSERT INTO per (firstname, lastname) VALUES ('Cora', 'Notewell') RETURNING id"));
            long type = Convert.ToInt64(ReportsTests.Sql("INSERT INTO cn_casetype (name) VALUES ('Knee') RETURNING id"));
            // This case has no lock time, so it can be edited.
            Guid open = (Guid)ReportsTests.Sql("INSERT INTO cn_case (per_id, case_type_id, case_ref, notes) VALUES ({0}, {1}, 'K1', 'Pain on stairs') RETURNING uuid", per, type);
            // Its lock time is a day past, which makes CheckLock treat it as locked, as the lock
            // test below shows.
            Guid locked = (Guid)ReportsTests.Sql("INSERT INTO cn_case (per_id, case_type_id, case_ref, notes, lock_on, locked_by) VALUES ({0}, {1}, 'K0', 'Old case', now() - interval '1 day', 'ADM') RETURNING uuid", per, type);
            try
            {
                using (frmMain main = ReportsTests.LogOn())
                {
                    // Makes this person the active patient, whose cases the clinical notes page
                    // then lists.
                    main.SetActivePatient(per, "Cora Notewell", false);
                    main.FindRibbonItem("bbiNavClinicalNotes").PerformClick();
                    // The ribbon click replaces the main window's current frame; IsType fails if
                    // another page is shown.
                    var frame = Assert.IsType<ucClinicalPatient>(main.CurrentFrame);
                    Assert.Contains("Pain on stairs", frame.HTML.Html);
                    // Each case is rendered as a widget whose HTML carries its uuid after
                    // widgetID=, which PopOutDiagnosticWidget is then given.
                    Assert.Contains("widgetID=" + open, frame.HTML.Html);

                    // The case pops out of the page in its own window; a note added there is saved and listed.
                    ReportsTests.WithWindows(() => frame.PopOutDiagnosticWidget(open, main, null), frm =>
                    {
                        // The pop-out window holds exactly one case control; Single fails
                        // otherwise.
                        var ctl = frm.Controls.OfType<ucClinicalCase>().Single();
                        var memo = (Control)Field(ctl, "memoNotes");
                        // Appending keeps the old note, so the saved text holds both lines.
                        memo.Text += "\nFollow-up: better";
                        ((DevExpress.XtraEditors.SimpleButton)Field(ctl, "m_toolbarSave")).PerformClick();
                    });
                    // The page shows the new text once the window has saved and closed.
                    Assert.Contains("Follow-up: better", frame.HTML.Html);
                    Assert.Contains("Follow-up: better", (string)ReportsTests.Sql("SELECT notes FROM cn_case WHERE uuid = {0}", open));
                    // Saving a note does not finish the case: finish_date stays NULL.
                    Assert.Equal(DBNull.Value, ReportsTests.Sql("SELECT finish_date FROM cn_case WHERE uuid = {0}", open));

                    // A locked case is not changed: the code says so.
                    var boxes = WorkWindows(() => frame.PopOutDiagnosticWidget(locked, main, null), frm =>
                    {
                        // WorkWindows is used here because the save on a locked case shows a
                        // message box whose text has to be collected.
                        var ctl = frm.Controls.OfType<ucClinicalCase>().Single();
                        ((Control)Field(ctl, "memoNotes")).Text = "Changed";
                        // Saved once this tick is done, so the same timer answers the box; then the window closes.
                        frm.BeginInvoke(new Action(() => { ((DevExpress.XtraEditors.SimpleButton)Field(ctl, "m_toolbarSave")).PerformClick(); frm.Close(); }));
                    });
                    // The refusal is shown as a message box and the window is then closed.
                    Assert.Contains("This case is locked and cannot be changed.", boxes);
                    // The locked case's notes are still the seeded text.
                    Assert.Equal("Old case", ReportsTests.Sql("SELECT notes FROM cn_case WHERE uuid = {0}", locked));
                }
            }
            finally
            {
                // Cases are removed before the case type and the person their columns point to.
                ReportsTests.Sql("DELETE FROM cn_case WHERE per_id = {0}", per);
                ReportsTests.Sql("DELETE FROM cn_casetype WHERE id = {0}", type);
                ReportsTests.Sql("DELETE FROM per WHERE id = {0}", per);
            }
        }

        /// <summary>Opens the patient's editor from the patients grid, as a double click does.</summary>
        internal static frmEditorPatient OpenPatient(frmMain Main, long ID, string Surname)
        {
            // The patients grid becomes the current frame.
            Main.bbiNavPatients.PerformClick();
            var grid = Assert.IsType<ucGridPatients>(Main.CurrentFrame);
            // Waits until the grid's table holds a row with this surname, so SelectRow finds the
            // record.
            RecordsTests.WaitFor(() => grid.GridTable.Rows.Cast<System.Data.DataRow>().Any(r => (string)r["SURNAME"] == Surname), "the patient in the list");
            // Selects the row by record id.
            grid.SelectRow(ID);
            // OpenRecord is non-public on ucGrid2Base; Type.EmptyTypes picks its parameterless
            // overload, called on the grid through reflection.
            typeof(ucGrid2Base).GetMethod("OpenRecord", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(grid, null);
            // Single fails if no editor or more than one editor of this record is visible, which
            // is why the documents test closes all editors in its finally block.
            return Application.OpenForms.OfType<frmEditorPatient>().Single(f => f.Visible && f.RecordID == ID);
        }

        [Fact]
        public void DocumentsPageOfThePatientEditorAddsAFileListsOpensAndRemovesIt()
        {
            // A random surname, so the grid wait can match only this test's patient.
            string surname = "Docs" + Guid.NewGuid().ToString("N").Substring(0, 8);
            long per = Convert.ToInt64(ReportsTests.Sql("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Dora', {0}) RETURNING id", surname));
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            // The empty file is used later to check that a zero-length file is refused.
            string file = Path.Combine(dir, "referral.txt"), empty = Path.Combine(dir, "empty.txt");
            // File.WriteAllText writes UTF-8 without a byte-order mark, so these 15 ASCII
            // characters are 15 bytes on disk.
            File.WriteAllText(file, "Referral letter");
            File.WriteAllText(empty, "");
            try
            {
                using (frmMain main = ReportsTests.LogOn())
                {
                    frmEditorPatient ed = OpenPatient(main, per, surname);
                    var docs = (ucDocsAndFiles)Field(ed, "m_docsAndFiles");
                    // The documents control sits on a tab page titled Documents, whose parent is
                    // the TabControl that the button helper selects.
                    Assert.Equal("Documents", docs.Parent.Text);
                    var list = (ListView)Field(docs, "listView1");
                    // A button of the Documents tab, as a click on the tab shows it.
                    Func<string, Action> button = name => () => { ((TabControl)docs.Parent.Parent).SelectedTab = (TabPage)docs.Parent; ((Button)Field(docs, name)).PerformClick(); };
                    Action add = button("btAddFiles");
                    // A command of the list's context menu on the first file, as a right click on it selects it and shows the menu.
                    var cms = (ContextMenuStrip)Field(docs, "cmsListView");
                    // Selects the first file, shows the menu over the list, clicks the named item
                    // and closes the menu, as a right click followed by a choice does.
                    Func<string, Action> menu = name => () => { list.Items[0].Selected = true; cms.Show(list, new Point(10, 10)); ((ToolStripMenuItem)Field(docs, name)).PerformClick(); cms.Close(); };

                    // A file is stored as a copy (the first answer), listed with its size, and its copy opens.
                    ReportsTests.WithWindows(add, ReportsTests.FileName(file), box => { });
                    // Exactly one row, named by the file name without its folder.
                    Assert.Single(list.Items);
                    Assert.Equal("referral.txt", list.Items[0].Text);
                    // The size column reads "15 bytes", matching the file written above.
                    Assert.Equal("15 bytes", list.Items[0].SubItems[2].Text);
                    Assert.Equal(15L, ReportsTests.Sql("SELECT size FROM doc WHERE per_id = {0}", per));
                    // Copies opened for reading go under the temp folder's ClinicOffice\Docs,
                    // searched with all its subfolders.
                    string opened = Path.Combine(Path.GetTempPath(), "ClinicOffice", "Docs");
                    Func<string[]> copies = () => Directory.Exists(opened) ? Directory.GetFiles(opened, "referral.txt", SearchOption.AllDirectories) : new string[0];
                    // Copies already there are noted first, so only a copy made by this open
                    // counts.
                    string[] known = copies();
                    // WithWindows with no handler: the open is expected to show no window that
                    // needs an answer.
                    ReportsTests.WithWindows(menu("miOpenCopy"));
                    // Other runs on the machine may add copies of their own to the shared folder.
                    Assert.Contains(copies().Except(known), f => File.ReadAllText(f) == "Referral letter");

                    // Opened for editing, the changed file is stored back by Save files.
                    ReportsTests.WithWindows(menu("miOpenForEditing"));
                    // m_dicOpenedFiles2 maps each document opened for editing to the local path it
                    // was written to; exactly one is expected.
                    string edited = ((System.Collections.Generic.Dictionary<long, string>)Field(docs, "m_dicOpenedFiles2")).Values.Single();
                    // ", amended" adds 9 characters: 15 + 9 = 24 bytes, which the table and the
                    // list show after the save.
                    File.WriteAllText(edited, "Referral letter, amended");
                    // The write time is moved a minute ahead so the file reads as newer than when
                    // it was opened; Save files stores only files it sees as changed.
                    File.SetLastWriteTimeUtc(edited, DateTime.UtcNow.AddMinutes(1));
                    // WithWindows returns the texts of the boxes shown; the save reports one
                    // changed file.
                    Assert.Equal(new[] { "1 changed file(s) saved." }, ReportsTests.WithWindows(button("btSaveFiles")));
                    Assert.Equal(24L, ReportsTests.Sql("SELECT size FROM doc WHERE per_id = {0}", per));
                    Assert.Equal("24 bytes", list.Items[0].SubItems[2].Text);

                    // An empty file is not added: the code says why.
                    var boxes = ReportsTests.WithWindows(add, ReportsTests.FileName(empty), box => { });
                    // Only the start of the message is checked; the rest of its text is left free.
                    Assert.Contains(boxes, b => b.StartsWith("'empty.txt' was not added: The file length reads as zero bytes!"));
                    // The refused file adds no row.
                    Assert.Single(list.Items);

                    // Removing it asks first, then the list and the table are empty.
                    boxes = ReportsTests.WithWindows(menu("miDelete"));
                    // One confirmation box, answered by WithWindows' default, and then the row and
                    // its table entry are gone.
                    Assert.Equal(new[] { "Delete the 1 selected document(s)?" }, boxes);
                    Assert.Empty(list.Items);
                    Assert.Equal(0L, ReportsTests.Sql("SELECT count(*) FROM doc WHERE per_id = {0}", per));
                    // Closes the editor on success; the finally block catches any left open after
                    // a failure.
                    ed.Close();
                }
            }
            finally
            {
                // A failed step leaves the editor open; later tests would find it.
                foreach (frmEditorPatient open in Application.OpenForms.OfType<frmEditorPatient>().ToList())
                    open.Close();
                // The temp folder with both test files is removed before the rows.
                Directory.Delete(dir, true);
                // Documents go before the person they belong to.
                ReportsTests.Sql("DELETE FROM doc WHERE per_id = {0}", per);
                ReportsTests.Sql("DELETE FROM per WHERE id = {0}", per);
            }
        }

        [Fact]
        public void ACaseIsLockedOnceItsLockTimeHasPassedExceptInTheAppointmentItWasOpenedFor()
        {
            // A bare person row is enough for the lock rule.
            long per = Convert.ToInt64(ReportsTests.Sql("INSERT INTO per (firstname, lastname) VALUES ('Lock', 'Rule') RETURNING id"));
            // Each case gets the given SQL expression as its lock time and appointment 42; the
            // text is spliced into the query and is only one of the three literals below.
            Func<string, long> add = lockOn => Convert.ToInt64(ReportsTests.Sql("INSERT INTO cn_case (per_id, lock_on, app_id) VALUES ({0}, " + lockOn + ", 42) RETURNING id", per));
            try
            {
                // One case whose lock time is an hour past, one an hour ahead, and one with none.
                long past = add("now() - interval '1 hour'"), future = add("now() + interval '1 hour'"), never = add("NULL");
                // Uses the program's default connection directly, with no window open.
                var cn = PracticeManager.cConnection.Default;
                // Lock time passed: locked in appointment 0 and in appointment 7.
                Assert.True(PracticeManager.cCas.CheckLock(cn, past, 0));
                Assert.True(PracticeManager.cCas.CheckLock(cn, past, 7));
                // Appointment 42 is the one the case was made for, so it stays open there even
                // with its lock time past.
                Assert.False(PracticeManager.cCas.CheckLock(cn, past, 42));
                // A lock time still ahead, or none at all, never locks.
                Assert.False(PracticeManager.cCas.CheckLock(cn, future, 0));
                Assert.False(PracticeManager.cCas.CheckLock(cn, never, 0));
            }
            finally
            {
                ReportsTests.Sql("DELETE FROM cn_case WHERE per_id = {0}", per);
                ReportsTests.Sql("DELETE FROM per WHERE id = {0}", per);
            }
        }

        [Fact]
        public void EDocsJobKeepsItsLettersAndFormsThroughXml()
        {
            // StaffID is left unset, so it comes back null.
            var job = new cEDocs_JobMeta { JobName = "Consent pack", PerID = 7 };
            job.AddLetter("Welcome", "welcome.rtf", eEDocs_SaveLocation.PatientDocs, 12);
            job.AddForm("History", "history.frm", "form_history", eEDocs_SaveLocation.PatientCN_Case, true, eEDocs_SaveLocation.PatientDocs, "Signed");

            // ToXML and FromXML round trip; each check below compares a field after the trip.
            cEDocs_JobMeta back = cEDocs_JobMeta.FromXML(job.ToXML());

            Assert.Equal("Consent pack", back.JobName);
            Assert.Equal(7, back.PerID);
            Assert.Null(back.StaffID);
            // The two documents keep their order: the letter added first, the form second.
            Assert.Equal(2, back.Docs.Count);
            Assert.Equal(eEDocs_DocType.Letter, back.Docs[0].DocType);
            Assert.Equal(12, back.Docs[0].Letter_ReportID);
            Assert.Equal(eEDocs_DocType.Form, back.Docs[1].DocType);
            Assert.Equal("form_history", back.Docs[1].Form_TableName);
            Assert.True(back.Docs[1].Form_PDFRequired);
            // No PDF folder id was set for the form, so it reads back as null.
            Assert.Null(back.Docs[1].Form_PDFSaveFolderID);
        }

        /// <summary>The form designer (Form Manager) with a field added: the layout control's item of that field.</summary>
        private static DevExpress.XtraLayout.LayoutControlItem AddedField(frmFormDesign Designer)
        {
            // The designer's layout control, whose root holds one item per field.
            var layout = (DevExpress.XtraLayout.LayoutControl)Field(Designer, "layoutControl1");
            // SingleOrDefault returns null when no such field exists, as the unsaved-field test
            // relies on; CustomText1 is the control name the first added text field takes in an
            // empty layout.
            return layout.Root.Items.OfType<DevExpress.XtraLayout.LayoutControlItem>().SingleOrDefault(i => i.Control.Name == "CustomText1");
        }

        /// <summary>Add field › Text, its naming dialog (frmCustomFieldEditor) answered OK as it opens.</summary>
        private static void AddTextField(frmFormDesign Designer)
        {
            // The click blocks while the naming dialog is modal; WithDialog presses its OK as it
            // opens.
            DiaryTests.WithDialog<frmCustomFieldEditor>(((DevExpress.XtraBars.BarItem)Field(Designer, "bbiAddTextField")).PerformClick,
                d => ((DevExpress.XtraEditors.SimpleButton)Field(d, "btOK")).PerformClick());
        }

        [Fact]
        public void FormDesignerAddsAFieldThatIsThereWhenReopenedAfterClose()
        {
            // The layout table is emptied so the designer starts with no fields and the added one
            // is the first text field.
            ReportsTests.Sql("DELETE FROM layout");
            using (frmMain main = ReportsTests.LogOn())
            {
                Action open = () => main.FindRibbonItem("bbiFormManager").PerformClick();
                DiaryTests.WithDialog<frmFormDesign>(open, f =>
                {
                    AddTextField(f);
                    // The added field's control shows at once in the designer.
                    Assert.True(AddedField(f).Control.Visible);
                    ((DevExpress.XtraBars.BarItem)Field(f, "bbiClose")).PerformClick();
                });
                string caption = null;
                // The null-conditional gives null when the field is missing, so the assert below
                // fails with a plain value mismatch rather than an exception.
                DiaryTests.WithDialog<frmFormDesign>(open, f => { caption = AddedField(f)?.Text; f.Close(); });
                // "Text 1" is the caption the first added text field gets.
                Assert.Equal("Text 1", caption);
            }
        }

        [Fact]
        public void ClosingTheFormDesignerWithAnUnsavedFieldAsksAndNoDropsTheField()
        {
            // Empty layout again, so a field seen on reopening could only come from a save.
            ReportsTests.Sql("DELETE FROM layout");
            using (frmMain main = ReportsTests.LogOn())
            {
                Action open = () => main.FindRibbonItem("bbiFormManager").PerformClick();
                bool keptOpen = false;
                // The layout prompts are answered in order: Cancel to the first close, No to the
                // second.
                System.Collections.Generic.List<string> asked = DiaryTests.WithDialog<frmFormDesign>(open, f =>
                {
                    AddTextField(f);
                    // The first close asks, and Cancel keeps the designer open.
                    f.Close();
                    keptOpen = f.Visible;
                    // The second close asks again, and No closes it without saving.
                    f.Close();
                }, DialogResult.Cancel, DialogResult.No);
                Assert.True(keptOpen);
                // The save question is asked once per close, twice in all.
                Assert.Equal(2, asked.Count(t => t == "The layout has changed. Save the changes?"));
                bool added = true;
                // Reopened, the designer has no added field, so No dropped it.
                DiaryTests.WithDialog<frmFormDesign>(open, f => { added = AddedField(f) != null; f.Close(); });
                Assert.False(added);
            }
        }

        /// <summary>The e-docs manager's job names as its grid lists them, once it lists Count rows and its load has ended.</summary>
        private static string[] ListedJobs(Form Manager, int Count)
        {
            // The manager's grid view, read by column name.
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)Field(Manager, "gridView1");
            // Waits both for the row count and for m_inRefreshData to be false, so the names are
            // read after a reload has ended and not mid-reload.
            RecordsTests.WaitFor(() => view.DataRowCount == Count && !(bool)Field(Manager, "m_inRefreshData"), Count + " e-docs jobs");
            // Names in the grid's row order, which the tests compare as a whole array.
            return Enumerable.Range(0, Count).Select(i => (string)view.GetRowCellValue(i, "JobName")).ToArray();
        }

        [Fact]
        public void EDocsManagerListsJobsMakesANewOneForThePatientAndCancelsIt()
        {
            // The job table is emptied so the grid starts with only the seeded job.
            ReportsTests.Sql("DELETE FROM eds_job");
            long per = Convert.ToInt64(ReportsTests.Sql("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Eve', 'Docs') RETURNING id"));
            ReportsTests.Sql("INSERT INTO eds_job (per_id, jobname) VALUES ({0}, 'Consent pack')", per);
            using (frmMain main = ReportsTests.LogOn())
            {
                string[] listed = null, afterNew = null, afterCancel = null;
                System.Collections.Generic.List<string> asked = DiaryTests.WithDialog<frmEDocsManager>(() => main.FindRibbonItem("bbiNavEDocsManager").PerformClick(), f =>
                {
                    // One job, the seeded one.
                    listed = ListedJobs(f, 1);
                    ((MyPerLookupEdit)Field(f, "edPatient")).SetPer_ID(per);
                    // Choosing the patient reloads the list; a New clicked while it loads would find its reload dropped.
                    RecordsTests.WaitFor(() => !(bool)Field(f, "m_inRefreshData"), "the reload for the patient");
                    ((Button)Field(f, "btNewJob")).PerformClick();
                    // New adds a job named "E-docs" for the chosen patient, listed above the older
                    // one.
                    afterNew = ListedJobs(f, 2);
                    ((Button)Field(f, "btCancelJob")).PerformClick();
                    afterCancel = ListedJobs(f, 1);
                    f.Close();
                }, DialogResult.Yes);
                Assert.Equal(new[] { "Consent pack" }, listed);
                Assert.Equal(new[] { "E-docs", "Consent pack" }, afterNew);
                Assert.Equal(new[] { "Consent pack" }, afterCancel);
                // Exactly one question was asked, naming the job to be removed.
                Assert.Equal("Are you sure you want to CANCEL and remove the service named E-docs?", asked.Single());
                // No notification-centre row is left joined to a job named E-docs once the job is
                // cancelled.
                Assert.Equal(0L, Convert.ToInt64(ReportsTests.Sql("SELECT count(*) FROM eds_notificationcenter n JOIN eds_job j ON j.alertnid = n.id WHERE j.jobname = 'E-docs'")));
            }
        }

        [Fact]
        public void EDocsManagerWillNotCancelAJobTheServerIsVerifying()
        {
            // Empty job table so the grid holds just the job below.
            ReportsTests.Sql("DELETE FROM eds_job");
            long per = Convert.ToInt64(ReportsTests.Sql("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Val', 'Verify') RETURNING id"));
            // A job with status Verifying, which the manager refuses to cancel.
            ReportsTests.Sql("INSERT INTO eds_job (per_id, jobname, status) VALUES ({0}, 'Intake forms', 'Verifying')", per);
            using (frmMain main = ReportsTests.LogOn())
            {
                System.Collections.Generic.List<string> asked = DiaryTests.WithDialog<frmEDocsManager>(() => main.FindRibbonItem("bbiNavEDocsManager").PerformClick(), f =>
                {
                    ListedJobs(f, 1);
                    ReportsTests.Field(f, "btCancelJob");
                    // The click handler is called through reflection with null sender and
                    // arguments, which it does not read before refusing.
                    f.GetType().GetMethod("btCancelJob_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, new object[] { null, null });
                    f.Close();
                }, DialogResult.OK);
                Assert.Equal(new[] { "Cannot cancel a job that is currently running!" }, asked);
                // The job row is still there after the refusal.
                Assert.Equal(1L, Convert.ToInt64(ReportsTests.Sql("SELECT count(*) FROM eds_job WHERE per_id = {0}", per)));
            }
        }

        /// <summary>
        /// With the e-doc server on (setting EDocsServerAddress, a local stand-in answering as the server does), Import
        /// Completed stores the job's status from the server's answer, and Cancel Service shows the server's refusal.
        /// </summary>
        [Fact]
        public void EDocsManagerShowsTheServersAnswers()
        {
            ReportsTests.Sql("DELETE FROM eds_job");
            long per = Convert.ToInt64(ReportsTests.Sql("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Ivy', 'Server') RETURNING id"));
            // The job's docid is what the server's answer below names as JobCode, so the status
            // reaches this row.
            long doc = Convert.ToInt64(ReportsTests.Sql("INSERT INTO eds_job (per_id, jobname) VALUES ({0}, 'Intake forms') RETURNING docid", per));
            // The namespace attribute given to each element inside a result.
            const string eds = " xmlns=\"http://schemas.datacontract.org/2004/07/EDS\"";
            // Builds a SOAP 1.1 envelope: op plus Response in the tempuri namespace, wrapping op
            // plus Result around the inner XML.
            Func<string, string, string> soap = (op, inner) => "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + op +
                "Response xmlns=\"http://tempuri.org/\"><" + op + "Result>" + inner + "</" + op + "Result></" + op + "Response></s:Body></s:Envelope>";
            // The program's Settings.Default, reached by reflection; the indexer sets a value in
            // memory for this run.
            var config = (System.Configuration.ApplicationSettingsBase)typeof(frmMain).Assembly.GetType("ClinicOffice.Properties.Settings").GetProperty("Default").GetValue(null);
            System.Collections.Generic.List<string> asked = null;
            string status = null;
            // The host answers every request with status 200: a job list with the Completed status
            // when the SOAPAction header names GetAllJobInfos, and otherwise a failed DeleteJob
            // with an error message.
            using (var server = new LocalHttpHost(r => (200, "text/xml; charset=utf-8", r.Headers["SOAPAction"].Contains("GetAllJobInfos")
                ? soap("GetAllJobInfos", "<Jobs" + eds + "><JobInfo><JobCode>" + doc + "</JobCode><JobStatus>Completed</JobStatus></JobInfo></Jobs><Success" + eds + ">true</Success>")
                : soap("DeleteJob", "<ErrorMsg" + eds + ">The patient is signing it</ErrorMsg><Success" + eds + ">false</Success>"))))
            {
                // The server is reached under /eds on the host's URL.
                config["EDocsServerAddress"] = server.Url + "/eds";
                try
                {
                    WithoutSyncContext(() =>
                    {
                        using (frmMain main = ReportsTests.LogOn())
                            asked = DiaryTests.WithDialog<frmEDocsManager>(() => main.FindRibbonItem("bbiNavEDocsManager").PerformClick(), f =>
                            {
                                ListedJobs(f, 1);
                                ((Button)Field(f, "btImportCompletedJobs")).PerformClick();
                                var view = (DevExpress.XtraGrid.Views.Grid.GridView)Field(f, "gridView1");
                                // The status is assigned inside the condition, so the last value
                                // read is kept for the assert even if the wait gives up.
                                RecordsTests.WaitFor(() => !(bool)Field(f, "m_inRefreshData") && view.DataRowCount == 1 && (status = (string)view.GetRowCellValue(0, "Status")) == "Completed", "the status from the server");
                                ((Button)Field(f, "btCancelJob")).PerformClick();
                                f.Close();
                            }, DialogResult.Yes, DialogResult.OK);
                    });
                }
                finally { config["EDocsServerAddress"] = ""; }
            }
            // The grid shows the status the server sent.
            Assert.Equal("Completed", status);
            // The server's ErrorMsg text is shown after "Error cancelling service: ".
            Assert.Equal(new[] { "Are you sure you want to CANCEL and remove the service named Intake forms?", "Error cancelling service: The patient is signing it" }, asked);
            // The refused cancel leaves the job row in place.
            Assert.Equal(1L, Convert.ToInt64(ReportsTests.Sql("SELECT count(*) FROM eds_job WHERE docid = {0}", doc)));
        }

        /// <summary>
        /// The image compression settings and the wireless-pen signing window (nothing in the program opens either yet)
        /// open with the resources their code reads: the note above the size range and the window's icon.
        /// </summary>
        [Fact]
        public void ImageCompressionSettingsAndPenSigningWindowsOpen()
        {
            using (var settings = new frmImgCompressSettings())
            {
                // Shown so the label's visibility reflects the loaded form.
                settings.Show();
                Assert.True(((Control)Field(settings, "labelControl4")).Visible);
            }
            // Building the window loads its icon; a 16×16 icon shows the resource was read.
            using (var signing = new frmWPSignature())
                Assert.Equal(new Size(16, 16), signing.Icon.Size);
        }

        /// <summary>A consent template asking for a signature, a patient made active, and the consent manager opened from the ribbon.</summary>
        private static void OpenConsents(Action<Form> Consents, bool Signing, Action<Form> Next = null)
        {
            ReportsTests.Sql("DELETE FROM consent");
            if (Signing)
                ReportsTests.Sql("INSERT INTO clinic_consent (con_description, con_template, con_requiresignature) VALUES ('Treatment', 'I agree to be treated.', 1)");
            long per = Convert.ToInt64(ReportsTests.Sql("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Ann', 'Consent') RETURNING id"));
            // Sets the connected tablet model before the program starts.
            STUTablet.STUTabletControl.ConnectedModel = "STU-300";
            using (frmMain main = ReportsTests.LogOn())
            {
                main.SetActivePatient(per, "Ann Consent", false);
                // The consent manager goes to Consents; the next window, by default the signature
                // pad, goes to Next.
                ReportsTests.WithWindows(() => main.FindRibbonItem("bbiNavConsentManager").PerformClick(), Consents, Next ?? Pad);
            }
        }

        private static Control Item(Form Consents, string Name)
        {
            // Controls.Find searches nested controls; waits until exactly one control has this
            // name, then returns it.
            RecordsTests.WaitFor(() => Consents.Controls.Find(Name, true).Length == 1, "the consent item");
            return Consents.Controls.Find(Name, true)[0];
        }

        /// <summary>Once the pad is ready, with its buttons whole on it and it in the window, signs on it and presses its OK.</summary>
        private static void Pad(Form Capture)
        {
            // The capture window fills its pad after opening, so the test waits for it.
            RecordsTests.WaitFor(() => Capture.Controls.OfType<TalleZa.ucCaptureSignature>().Any(), "the signature pad");
            var pad = Capture.Controls.OfType<TalleZa.ucCaptureSignature>().Single();
            // Each pad button must lie wholly inside the pad, and the pad inside the window; the
            // message gives the bounds when it fails.
            foreach (Control button in new Control[] { pad.OKButton, pad.ClearButton, pad.CancelButton })
                Assert.True(pad.ClientRectangle.Contains(button.Bounds), button.Text + " at " + button.Bounds + " on a pad of " + pad.Size);
            Assert.True(Capture.ClientRectangle.Contains(pad.Bounds));
            // Feeds points as the tablet would: pressure 1023 is pen down, 0 is pen up.
            Action<int, int, int> pen = (x, y, p) => STUTablet.STUTabletControl.FeedPenPoint(new STUTablet.DataObject.PenPoint(x, y, p));
            // A stroke through x = 20, 40, 60, 80 and 100 at y = 50, then the pen lifts at (100,
            // 50).
            for (int x = 20; x <= 100; x += 20) pen(x, 50, 1023);
            pen(100, 50, 0);
            // A press and lift at (350, 15), which presses the pad's OK as the summary says.
            pen(350, 15, 1023);
            pen(350, 15, 0);
        }

        [Fact]
        public void ConsentManagerRecordsTheActivePatientsSignedConsent()
        {
            string status = null;
            OpenConsents(f =>
            {
                // Before recording, the consent reads as not given.
                Assert.Equal("Not given", Item(f, "lbStatus").Text);
                ((Button)Item(f, "btRecord")).PerformClick();
                // The status label changes to Given once the signed consent is stored.
                RecordsTests.WaitFor(() => Item(f, "lbStatus").Text.StartsWith("Given"), "the consent listed as given");
                status = Item(f, "lbStatus").Text;
            }, true);
            // The status ends with the logged-on staff code and notes the signature.
            Assert.EndsWith("(ADM), signed", status);
            // One stored consent for this patient carries a signature.
            Assert.Equal(1L, Convert.ToInt64(ReportsTests.Sql("SELECT count(*) FROM zclinic_consent z JOIN per p ON p.id = z.per_id WHERE p.lastname = 'Consent' AND z.signature IS NOT NULL")));
        }

        [Fact]
        public void ConsentManagerWithNoConsentsSetUpSaysHowToAddOne()
        {
            string text = null;
            OpenConsents(f =>
            {
                // Waits for the list area to show a label, which with no consent set up is the
                // single notice.
                RecordsTests.WaitFor(() => f.Controls.Find("xtraScrollableControl1", true)[0].Controls.OfType<Label>().Any(), "the consents listed");
                text = f.Controls.Find("xtraScrollableControl1", true)[0].Controls.OfType<Label>().Single().Text;
            }, false);
            Assert.Equal("There are no consents currently set up. Click 'Manage consents' to add a consent.", text);
        }

        [Fact]
        public void ManageConsentsOpensTheListEditorWithinTheScreen()
        {
            System.Drawing.Rectangle bounds = System.Drawing.Rectangle.Empty;
            // The manager clicks Manage consents; the list editor that opens is the Next window,
            // whose bounds are kept.
            OpenConsents(f => ((Button)Item(f, "btManageConsent")).PerformClick(), false, editor => bounds = editor.Bounds);
            // The editor opens at 1200×800 and lies wholly in the primary screen's working area.
            Assert.Equal(new System.Drawing.Size(1200, 800), bounds.Size);
            Assert.True(Screen.PrimaryScreen.WorkingArea.Contains(bounds), bounds + " off " + Screen.PrimaryScreen.WorkingArea);
        }

        /// <summary>
        /// A document sent for signature through the program's e-sign client to the e-sign server's stand-in (setting
        /// ESignServerURI), then the e-sign manager opened over the main window; Work gets the manager once it lists it.
        /// </summary>
        private static void WithESignManager(Action<Form, global::ESignServer.ESignServerStandIn> Work)
        {
            // Empties the e-sign table so the manager lists only the document sent below.
            ReportsTests.Sql("DELETE FROM esign_doc");
            // Port 0 makes the listener take a free port, which is read and released for the
            // server to bind.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port + "/clinic_office/";
            probe.Stop();
            var config = (System.Configuration.ApplicationSettingsBase)typeof(frmMain).Assembly.GetType("ClinicOffice.Properties.Settings").GetProperty("Default").GetValue(null);
            // The program's e-sign client is pointed at the local server, and W1 is the web code
            // the uploaded job carries.
            config["ESignServerURI"] = url + "service.asmx";
            config["EDocsWebcode"] = "W1";
            try
            {
                WithoutSyncContext(() =>
                {
                    // The server is disposed after the main window, in reverse order of the
                    // usings.
                    using (var server = new global::ESignServer.ESignServerStandIn(url))
                    using (frmMain main = ReportsTests.LogOn())
                    {
                        string msg = "";
                        // A client built with an explicit endpoint address, separate from the
                        // program's own.
                        var client = new ClinicOffice.ESignServer.ServiceClient(ClinicOffice.ESignServer.ServiceClient.EndpointConfiguration.ServiceHttpSoap, url + "service.asmx");
                        // UploadJob returns true on success; job J-1 with web code W1, for the
                        // current staff member, is the document the manager then lists.
                        Assert.True(client.UploadJob(ClinicOffice.ESignServer.eAgreementType.None, false, DateTime.Now, "", "", "consent.pdf", false, "J-1", 0, ref msg,
                            "Consent form", false, "Ann Sign", ClinicOffice.ESignServer.eJobStatus.InProgress, 1, "W1", null, COLib.Staff.Current.ID, null));
                        // The manager opens over the main window and is found again in
                        // Application.OpenForms.
                        frmESignManager.ShowESignManager(main);
                        Form manager = Application.OpenForms.OfType<frmESignManager>().Single();
                        try
                        {
                            var view = (DevExpress.XtraGrid.Views.Grid.GridView)Field(manager, "gridView1");
                            // Waits until the grid lists the one uploaded document.
                            RecordsTests.WaitFor(() => view.DataRowCount == 1, "the document listed");
                            Assert.Equal("Consent form", view.GetRowCellValue(0, "description"));
                            Work(manager, server);
                        }
                        finally { manager.Close(); }
                    }
                });
            }
            finally { config["ESignServerURI"] = ""; config["EDocsWebcode"] = ""; }
        }

        /// <summary>
        /// Runs Work with no WinForms synchronization context. Mono's WCF client, called synchronously on the UI thread,
        /// at times posts its network work to that context, which the waiting thread does not pump (seen on one core and
        /// on a loaded machine), and the call times out.
        /// </summary>
        internal static void WithoutSyncContext(Action Work)
        {
            // The current context is kept so it can be put back afterwards.
            var context = System.Threading.SynchronizationContext.Current;
            // With AutoInstall off, creating controls inside Work does not install a new WinForms
            // context.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try { Work(); }
            finally
            {
                // Both are restored even when Work throws.
                WindowsFormsSynchronizationContext.AutoInstall = true;
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        [Fact]
        public void ESignManagerListsADocumentSentForSignatureAndRemovesItFromTheServer()
        {
            WithESignManager((manager, server) =>
            {
                // Remove asks first; the empty handler answers that box.
                ReportsTests.WithWindows(() => ((Button)Field(manager, "btRemove")).PerformClick(), box => { });
                // With nothing left to watch the manager empties its grid by clearing the columns.
                RecordsTests.WaitFor(() => ((DevExpress.XtraGrid.Views.Grid.GridView)Field(manager, "gridView1")).Columns.Count == 0, "the document gone");
                // The job is removed from the server, not only from the grid.
                Assert.Empty(server.Jobs);
            });
        }

        [Fact]
        public void ESignManagerSaysSoWhenTheServerNoLongerHoldsTheDocument()
        {
            WithESignManager((manager, server) =>
            {
                // A completed document opened from elsewhere is the one asked for, not the newest listed; a refresh keeps it focused.
                lock (server.Jobs) server.Jobs.Add(new global::ESignServer.ESignServerStandIn.Job { JobCode = "J-2", WebCode = "W1", Name = "Later form", StaffID = COLib.Staff.Current.ID });
                // The manager's owner is the main window; the J-1 document is opened by its
                // esign_doc id.
                frmESignManager.OpenCompletedESignDoc(manager.Owner, Convert.ToInt32(ReportsTests.Sql("SELECT id FROM esign_doc WHERE jobcode = 'J-1'")), null);
                Form doc = Application.OpenForms.OfType<frmESign>().Single();
                // The window shows the J-1 document, not the newer Later form job.
                Assert.Equal("Consent form", doc.Text);
                doc.Close();
                ((Button)Field(manager, "btRefresh")).PerformClick();
                // After the refresh the focused row is still the J-1 document.
                Assert.Equal("Consent form", ((DevExpress.XtraGrid.Views.Grid.GridView)Field(manager, "gridView1")).GetFocusedRowCellValue("description"));
                // With the server's jobs cleared, the remove request for J-1 fails on the server
                // side.
                server.Jobs.Clear();
                // Two handlers: one for the confirmation and one for the error box.
                var boxes = ReportsTests.WithWindows(() => ((Button)Field(manager, "btRemove")).PerformClick(), box => { }, box => { });
                // The error text carries the server's message after the program's own prefix.
                Assert.Equal(new[] { "Remove the selected document?", "Failed to remove document job : No job J-1 is held" }, boxes);
            });
        }
    }
}
