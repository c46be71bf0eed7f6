/*
 * Drives the diary and its docked panels as a user would, then checks both the screen and the rows
 * in the test database. Most tests first arrange rows by SQL, often clearing the chosen day's
 * appointments. They open a logged-on main window with the diary and reach private controls and
 * protected handlers by reflection. Each test deletes its rows again, mostly in finally blocks.
 * WithDialog is the core helper: a 100 ms timer, ticking inside whatever modal loop the action
 * enters, hands the awaited form to the test's steps and answers message boxes in order. Book,
 * AppointmentMenuItem, DropOn, CellPoint and Drag build on the scheduler's selection and
 * hit-testing to book, open menus, drop and drag at given times in a staff member's column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClinicOffice;
using CO_DB;
using DevExpress.XtraScheduler;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The diary, driven as a user drives it: log on as ADM, the Diary ribbon item, then the
    /// scheduler's cells; the appointments go to and come from the test database.
    /// </summary>
    public class DiaryTests : IDisposable
    {
        /// <summary>The log-on state is the program's own static; the next test starts logged off.</summary>
        public void Dispose()
        {
            COLib.CO.LoggedOn = false;
        }

        private static object Field(object o, string Name) { return ClinicOfficeDbTests.Field(o, Name); }

        private static List<string> AnswerBoxes(Action Action, params DialogResult[] Answers) { return ClinicOfficeDbTests.AnswerBoxes(Action, Answers); }

        /// <summary>A main window logged on as ADM, with the diary opened from the ribbon.</summary>
        private static frmMain OpenDiary()
        {
            // LogOn is shared with the admin tools tests; the diary button is then pressed through
            // its link control, as a click on the ribbon would.
            frmMain main = AdminToolsTests.LogOn();
            ((Button)main.FindRibbonItem("bbiNavDiary").LinkControls[0]).PerformClick();
            // Checks that the frame shown is the diary and the same instance GetDiaryFrame
            // returns, which every test after this relies on.
            Assert.IsType<ucDiaryFrame>(main.CurrentFrame);
            Assert.Same(main.CurrentFrame, main.GetDiaryFrame());
            return main;
        }

        private static SchedulerControl Scheduler(ucDiaryFrame diary)
        {
            // The scheduler is a private designer field, reached by name through reflection.
            return (SchedulerControl)Field(diary, "schedulerControl1");
        }

        /// <summary>Selects the cells from Start for Minutes in the staff member's column and books there, as a double click does.</summary>
        internal static List<string> Book(ucDiaryFrame diary, DateTime Start, int Minutes, long StaffID, params DialogResult[] Answers)
        {
            // The selection covers Start to Start + Minutes in the staff member's resource column;
            // for example, 10:00 with 30 minutes selects 10:00 to 10:30.
            SchedulerControl scheduler = Scheduler(diary);
            scheduler.ActiveView.SetSelection(new TimeInterval(Start, TimeSpan.FromMinutes(Minutes)), diary.GetResourceFromID(StaffID));
            // CreateNewAppointment books from that selection, and it runs inside AnswerBoxes with
            // Answers, so the box texts it raises come back to the caller.
            return AnswerBoxes(scheduler.CreateNewAppointment, Answers);
        }

        /// <summary>
        /// Runs Action; while it waits, hands the first T shown (once it has its caption, which the
        /// form sets when shown) to Answer, and answers message boxes in turn (Cancel once the answers
        /// run out). After 30 s every open dialog is cancelled, so Action returns and the test fails.
        /// </summary>
        internal static List<string> WithDialog<T>(Action Action, Action<T> Answer, params DialogResult[] Answers) where T : Form
        {
            // texts collects each box's text in the order shown, answers is consumed front first,
            // and answered makes Answer run at most once.
            var texts = new List<string>();
            var answers = new Queue<DialogResult>(Answers);
            bool answered = false;
            // failure carries an exception thrown by Answer past the modal loop, to be rethrown
            // once Action returns.
            Exception failure = null;
            DateTime end = DateTime.Now.AddSeconds(30);
            // A Windows Forms timer ticks on the UI thread from inside any running message loop,
            // including the modal one Action enters, which is how the dialog is handled while
            // Action is still blocked.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only visible forms other than the main window are considered, so the main
                    // window is never answered or cancelled.
                    List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is frmMain)).ToList();
                    // Past the 30 s deadline, setting DialogResult closes each modal form;
                    // answered then stays false if T never appeared, and the assertion after
                    // Action fails.
                    if (DateTime.Now > end)
                        open.ForEach(f => f.DialogResult = DialogResult.Cancel);
                    // Boxes are matched by the name of their form type, and only while their
                    // result is still None, so a box already answered is not answered again on the
                    // next tick.
                    Form box = open.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None);
                    if (box != null)
                    {
                        // The box's text is read from a private field, to be returned to the
                        // caller.
                        texts.Add((string)Field(box, "msgbox_text"));
                        // When the answers run out, the box gets Cancel; e.g. two answers and
                        // three boxes give Yes, No, Cancel.
                        box.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.Cancel;
                        // One box is handled per tick, and the form T is looked at only on a tick
                        // where no unanswered box is showing.
                        return;
                    }
                    // A form with an empty caption is skipped, so Answer never receives a form
                    // that has not finished showing.
                    T form = open.OfType<T>().FirstOrDefault(f => f.Text != "");
                    if (form != null && !answered)
                    {
                        // Answered from the message loop, not inside this tick: Mono fires no tick
                        // while one runs, so a box the answer raises could not be answered here.
                        answered = true;
                        // Should Answer throw, the exception is kept and the form cancelled, so
                        // its modal loop ends and the exception surfaces after Action returns
                        // rather than inside the message loop.
                        form.BeginInvoke((Action)(() =>
                        {
                            try { Answer(form); }
                            catch (Exception ex) { failure = ex; form.DialogResult = DialogResult.Cancel; }
                        }));
                    }
                };
                // The timer must be running before Action, because Action blocks in the modal loop
                // until the dialog closes.
                timer.Start();
                Action();
            }
            if (failure != null)
                throw failure;
            Assert.True(answered, typeof(T).Name + " was not shown");
            return texts;
        }

        /// <summary>
        /// Read from the staff table on each use, by the ADM username.
        /// </summary>
        private static long AdmID { get { return Convert.ToInt64(SQL.Scalar("SELECT id FROM staff WHERE username = 'ADM'")); } }

        private static long Count(DateTime Start, long StaffID)
        {
            // Counts appointments with exactly this start for this staff member; the tests use it
            // to show that a booking did or did not reach the database.
            return Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM appointment WHERE start = {0} AND staff_id = {1}", CommandFlags.Parameters, Start, StaffID));
        }

        /// <summary>A new patient with a half-hour appointment with ADM at At, the day's other appointments gone.</summary>
        private static long PatientBookedAt(DateTime At, string First, string Last, string Notes)
        {
            // Every appointment on At's day is removed, whichever staff member holds it, so
            // AppointmentMenuItem's Single finds just the new one.
            SQL.Execute("DELETE FROM appointment WHERE start >= {0} AND start < {1}", CommandFlags.Parameters, At.Date, At.Date.AddDays(1));
            long patient = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname, notes) VALUES ('P', 1, {0}, {1}, {2}) RETURNING id",
                                                      CommandFlags.Parameters, First, Last, Notes));
            // The appointment runs from At to At + 30 minutes, e.g. 11:00 to 11:30, in ADM's
            // column.
            SQL.Execute("INSERT INTO appointment (clinic_id, per_id, staff_id, start, finish) VALUES (1, {0}, {1}, {2}, {3})",
                        CommandFlags.Parameters, patient, AdmID, At, At.AddMinutes(30));
            return patient;
        }

        /// <summary>The item of the right-click menu of the day's one appointment, selected in the diary.</summary>
        private static ToolStripItem AppointmentMenuItem(ucDiaryFrame diary, DateTime Day, string Text)
        {
            SchedulerControl scheduler = Scheduler(diary);
            // Moving the view to Day puts the appointment in the view before it is selected.
            scheduler.Start = Day;
            // Single throws when the day holds no appointment or more than one, which is why
            // callers book through PatientBookedAt.
            scheduler.ActiveView.SelectAppointment(diary.Storage.GetAppointments(Day, Day.AddDays(1)).Single());
            // A fresh, empty ContextMenuStrip is passed to the diary's private PopupMenuShowing
            // handler, which fills it as for a right click on an appointment; the item is then
            // found by its exact text.
            var menu = new PopupMenuShowingEventArgs(new ContextMenuStrip(), SchedulerMenuItemId.AppointmentMenu);
            typeof(ucDiaryFrame).GetMethod("schedulerControl1_PopupMenuShowing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(diary, new object[] { scheduler, menu });
            return menu.Menu.Items.Cast<ToolStripItem>().Single(i => i.Text == Text);
        }

        [Fact]
        public void BookedAppointmentForThePatientIsSavedShowsAfterReopeningAndAClashAsks()
        {
            // The day is three days ahead, and its appointments are cleared first so the day
            // starts empty.
            DateTime day = DateTime.Today.AddDays(3), at10 = day.AddHours(10);
            long adm = AdmID;
            SQL.Execute("DELETE FROM appointment WHERE start >= {0} AND start < {1}", CommandFlags.Parameters, day, day.AddDays(1));
            using (frmMain main = OpenDiary())
            {
                ucDiaryFrame diary = main.GetDiaryFrame();
                // The resources hold the staff members, and ADM's shows with the caption
                // Administrator.
                Assert.Contains("Administrator", diary.Storage.Resources.Select(r => r.Caption));
                // The date navigator takes the diary to the day.
                ((DateNavigator)Field(diary, "dateNavigator1")).SelectDate(day);
                Assert.Equal(day, Scheduler(diary).Start);

                // Booked for the active patient.
                long patient = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Ada', 'Diary') RETURNING id"));
                main.SetActivePatient(patient, "Ada Diary", false);
                // One box asks whether to use the active patient, and Yes books the appointment
                // for that patient.
                Assert.Equal(new[] { "Book an appointment: use the active patient, Ada Diary?" }, Book(diary, at10, 30, adm, DialogResult.Yes));
                // The row's per_id proves the booking reached the database for the active patient.
                Assert.Equal(patient, Convert.ToInt64(SQL.Scalar("SELECT per_id FROM appointment WHERE start = {0}", CommandFlags.Parameters, at10)));
                Appointment shown = diary.Storage.GetAppointments(at10, at10.AddMinutes(30)).Single();
                Assert.Equal(adm, Convert.ToInt64(shown.ResourceId));
                Assert.Equal("Ada Diary", shown.Subject);
                // The new appointment is left selected in the scheduler.
                Assert.Same(shown, Scheduler(diary).SelectedAppointments.Single());

                // Over the first one: the code asks, and No books nothing.
                List<string> asked = Book(diary, at10.AddMinutes(15), 30, adm, DialogResult.Yes, DialogResult.No);
                Assert.Equal(2, asked.Count);
                Assert.StartsWith("Administrator is already booked at this time.", asked[1]);
                Assert.Contains("Conflicting appointment:", asked[1]);
                // Nothing was written at 10:15.
                Assert.Equal(0, Count(at10.AddMinutes(15), adm));
            }
            // A second main window loads the diary again from the database, so the appointment
            // checked here was read back, not kept in memory.
            using (frmMain main = OpenDiary())
            {
                ucDiaryFrame diary = main.GetDiaryFrame();
                Scheduler(diary).Start = day;
                Assert.Equal("Ada Diary", diary.Storage.GetAppointments(day, day.AddDays(1)).Single().Subject);

                // The view list's Week shows the seven days from Monday, the appointment among them.
                ((DevExpress.XtraEditors.ComboBoxEdit)Field(diary, "cbViewType")).SelectedIndex = (int)eViewType.Week;
                // The week is taken from the view actually shown after the combo box's index is
                // set to the Week value.
                TimeInterval week = Scheduler(diary).ActiveView.GetVisibleInterval();
                Assert.Equal(DayOfWeek.Monday, week.Start.DayOfWeek);
                Assert.Equal(7, week.Duration.TotalDays);
                Assert.True(week.Contains(at10));
                // The storage holds exactly one appointment at 10:00 in the week shown.
                Assert.Single(diary.Storage.GetAppointments(week.Start, week.End), a => a.Start == at10);
            }
            // Cleanup for the day and the patient runs only when every assertion above has passed.
            SQL.Execute("DELETE FROM appointment WHERE start >= {0} AND start < {1}", CommandFlags.Parameters, day, day.AddDays(1));
            SQL.Execute("DELETE FROM per WHERE firstname = 'Ada' AND lastname = 'Diary'");
        }

        [Fact]
        public void GoToDateMovesTheDiaryToTheDatePickedAndCancelKeepsIt()
        {
            DateTime picked = DateTime.Today.AddDays(40);
            using (frmMain main = OpenDiary())
            using (var driver = new Timer { Interval = 100 })
            {
                ucDiaryFrame diary = main.GetDiaryFrame();
                DialogResult answer = DialogResult.OK;
                // Each tick looks for the visible date dialog and answers it. The handler reads
                // picked and answer when it runs, so changing them between the two clicks changes
                // how the next dialog is answered.
                driver.Tick += (s, e) =>
                {
                    frmQuickDate ask = Application.OpenForms.OfType<frmQuickDate>().FirstOrDefault(f => f.Visible);
                    if (ask == null)
                        return;
                    // 15:00 on the picked day is entered, and the assertion below expects the
                    // diary's Start to be the date alone, so the time of day is dropped.
                    ask.dateEdit1.DateTime = picked.AddHours(15);
                    // Setting DialogResult closes the modal dialog, so PerformClick returns.
                    ask.DialogResult = answer;
                };
                driver.Start();
                var gotoDate = (ToolStripMenuItem)Field(diary, "miGotoDate");
                gotoDate.PerformClick();
                Assert.Equal(picked, Scheduler(diary).Start);

                // Cancel leaves the diary where it was.
                picked = DateTime.Today.AddDays(90);
                answer = DialogResult.Cancel;
                gotoDate.PerformClick();
                // After Cancel the diary is still at the earlier date, 40 days ahead, not 90.
                Assert.Equal(DateTime.Today.AddDays(40), Scheduler(diary).Start);
            }
        }

        [Fact]
        public void OutsideWorkingHoursBooksAsUnlicensedAndMoveResizeCancelReachTheDatabase()
        {
            // 9:00 lies inside the 9:00 to 17:00 hours set below, and 20:00 lies outside them.
            DateTime day = DateTime.Today.AddDays(2), at9 = day.AddHours(9), at20 = day.AddHours(20);
            long adm = AdmID;
            SQL.Execute("DELETE FROM appointment WHERE start >= {0} AND start < {1}", CommandFlags.Parameters, day, day.AddDays(1));
            SQL.Execute("DELETE FROM staff_hours WHERE staff_id = {0}", CommandFlags.Parameters, adm);
            // The weekday column takes (int)DayOfWeek, Sunday being 0 and Saturday 6, so ADM works
            // 9:00 to 17:00 on day's weekday only.
            SQL.Execute("INSERT INTO staff_hours (staff_id, clinic_id, weekday, start_time, finish_time) VALUES ({0}, 1, {1}, '09:00', '17:00')",
                        CommandFlags.Parameters, adm, (int)day.DayOfWeek);
            // Kept so the finally block can put the licence server address back, even when an
            // assertion fails.
            string address = cGlobals.LicenseServerAddress;
            // The licence layer calls the server on the UI thread (see ClinicalTests.WithoutSyncContext).
            ClinicalTests.WithoutSyncContext(() =>
            {
                // The licence server and the main window are disposed after the finally block has
                // restored the address.
                using (var server = AdminToolsTests.LicenceServer())
                using (frmMain main = OpenDiary())
                try
                {
                    ucDiaryFrame diary = main.GetDiaryFrame();
                    SchedulerControl scheduler = Scheduler(diary);
                    scheduler.Start = day;

                    // The working-hours check is held behind the appointment-notification licence, which
                    // the licence layer asks the licence server about; it refuses: a (short) booking at 20:00
                    // goes in without a question.
                    cGlobals.LicenseServerAddress = server.Url;
                    // 20:00 to 20:15 is booked and written without a single box.
                    Assert.Empty(Book(diary, at20, 15, adm));
                    Assert.Equal(1, Count(at20, adm));
                    // A call count above zero shows the licence layer did ask the local server.
                    Assert.True(server.Calls > 0);
                    // 9:00 to 10:00 is inside working hours and free, so it books without a
                    // question.
                    Assert.Empty(Book(diary, at9, 60, adm));

                    // Moving the 20:00 one onto 9:00 clashes; No puts it back.
                    Appointment late = diary.FindApp(Convert.ToInt64(SQL.Scalar("SELECT id FROM appointment WHERE start = {0}", CommandFlags.Parameters, at20)));
                    // A start of 9:30 overlaps 9:00 to 10:00 and raises one question. DoEvents
                    // lets handlers the move posted run before AnswerBoxes returns.
                    List<string> asked = AnswerBoxes(() => { scheduler.MoveAppointment(late, at9.AddMinutes(30), adm); Application.DoEvents(); }, DialogResult.No);
                    Assert.Single(asked);
                    // After No, the appointment still starts at 20:00 in the database.
                    Assert.Equal(1, Count(at20, adm));

                    // Dragged by its middle to 12:00 it moves, and dragged by its bottom edge to 13:00 the resize is saved.
                    late = diary.FindApp(Convert.ToInt64(SQL.Scalar("SELECT id FROM appointment WHERE start = {0}", CommandFlags.Parameters, at20)));
                    // Pressed at its middle and released over 12:00, the appointment moves there,
                    // and no box is raised.
                    Assert.Empty(Drag(scheduler, late, false, day.AddHours(12), adm));
                    Assert.Equal(1, Count(day.AddHours(12), adm));
                    // Pressed on its last row and released over the 12:45 cell, only the finish
                    // moves, to 13:00, the end of that cell, while the start stays 12:00.
                    Assert.Empty(Drag(scheduler, late, true, day.AddHours(12.75), adm));
                    Assert.Equal(day.AddHours(13), Convert.ToDateTime(SQL.Scalar("SELECT finish FROM appointment WHERE start = {0}", CommandFlags.Parameters, day.AddHours(12))));

                    // Delete asks; No keeps it, Yes removes it.
                    scheduler.ActiveView.SelectAppointment(late);
                    var delete = new KeyEventArgs(Keys.Delete);
                    // The protected OnKeyDown is invoked directly, as a Delete key press reaching
                    // the scheduler would.
                    Assert.Equal(new[] { "Are you sure you want to delete this appointment?" }, AnswerBoxes(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(scheduler, new object[] { delete }), DialogResult.No));
                    Assert.Equal(1, Count(day.AddHours(12), adm));
                    AnswerBoxes(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(scheduler, new object[] { delete }), DialogResult.Yes);
                    Assert.Equal(0, Count(day.AddHours(12), adm));
                    // Only the 9:00 appointment is left in the diary's storage for the day.
                    Assert.Single(diary.Storage.GetAppointments(day, day.AddDays(1)));
                }
                finally { cGlobals.LicenseServerAddress = address; }
            });
            // Runs after the lambda, that is, only if no assertion inside it has failed.
            SQL.Execute("DELETE FROM appointment WHERE start >= {0} AND start < {1}", CommandFlags.Parameters, day, day.AddDays(1));
            SQL.Execute("DELETE FROM staff_hours WHERE staff_id = {0}", CommandFlags.Parameters, adm);
        }

        [Fact]
        public void ShowStaffWorkingOnTheSelectedDateHidesTheOthers()
        {
            DateTime day = DateTime.Today.AddDays(5);
            long adm = AdmID;
            SQL.Execute("DELETE FROM staff_hours WHERE staff_id = {0}", CommandFlags.Parameters, adm);
            SQL.Execute("INSERT INTO staff_hours (staff_id, clinic_id, weekday, start_time, finish_time) VALUES ({0}, 1, {1}, '09:00', '17:00')",
                        CommandFlags.Parameters, adm, (int)day.DayOfWeek);
            // A second staff member with no working hours on any day, whom the menu command should
            // hide.
            long other = Convert.ToInt64(SQL.Scalar("INSERT INTO staff (clinic_id, username, name) VALUES (1, 'DTT', 'Diary Test') RETURNING id"));
            try
            {
                using (frmMain main = OpenDiary())
                {
                    ucDiaryFrame diary = main.GetDiaryFrame();
                    SchedulerControl scheduler = Scheduler(diary);
                    scheduler.Start = day;
                    // Before the command, both columns are shown.
                    Assert.True(diary.IsResourceVisible(adm) && diary.IsResourceVisible(other));
                    // A selection on day, in ADM's column, gives the diary that date before the
                    // menu command runs.
                    scheduler.ActiveView.SetSelection(new TimeInterval(day.AddHours(10), TimeSpan.FromMinutes(15)), diary.GetResourceFromID(adm));

                    ((ToolStripMenuItem)Field(diary, "miSelectWorkingStaffSelectedDate")).PerformClick();
                    Assert.True(diary.IsResourceVisible(adm));
                    Assert.False(diary.IsResourceVisible(other));
                    // The active view's resources hold ADM's id alone.
                    Assert.Equal(new[] { adm }, scheduler.ActiveView.GetResources().Select(r => Convert.ToInt64(r.Id)));
                }
            }
            finally
            {
                // The extra staff member and ADM's hours are removed even when an assertion fails.
                SQL.Execute("DELETE FROM staff WHERE id = {0}", CommandFlags.Parameters, other);
                SQL.Execute("DELETE FROM staff_hours WHERE staff_id = {0}", CommandFlags.Parameters, adm);
            }
        }
    
        [Fact]
        public void WorkingDayEditorSavesTheShiftsAndRoomTheOpenDiaryWorksByAndAPractisingDayNeedsAStart()
        {
            // b is the base day that the time editors carry; only its time of day matters for a
            // shift, and the following day marks a time past midnight.
            DateTime day = DateTime.Today.AddDays(4), b = new DateTime(2000, 1, 1);
            long adm = AdmID;
            SQL.Execute("DELETE FROM staff_hours WHERE staff_id = {0}", CommandFlags.Parameters, adm);
            SQL.Execute("DELETE FROM appointment WHERE start >= {0} AND start < {1}", CommandFlags.Parameters, day, day.AddDays(1));
            long room = Convert.ToInt64(SQL.Scalar("INSERT INTO room (clinic_id, name) VALUES (1, 'Room WD') RETURNING id"));
            try
            {
                using (frmMain main = OpenDiary())
                {
                    // The diary is open and has read ADM's hours: none.
                    ucDiaryFrame diary = main.GetDiaryFrame();
                    // Checked before the editor changes anything, so the later checks show the
                    // open diary picked up new hours.
                    Assert.False(diary.StaffHoursCalc.IsWorkingOn(adm, day));
                    // The staff list, ADM's record, its Working hours page: the day's editor.
                    main.FindRibbonItem("bbiNavStaff").PerformClick();
                    var grid = Assert.IsType<ucGridStaff>(main.CurrentFrame);
                    // The staff grid fills asynchronously, so the test waits for ADM's row before
                    // selecting it.
                    RecordsTests.WaitFor(() => grid.GridTable.Rows.Cast<System.Data.DataRow>().Any(r => Convert.ToInt64(r["id"]) == adm), "ADM in the staff list");
                    grid.SelectRow(adm);
                    // OpenRecord is non-public on the base grid; Type.EmptyTypes picks its
                    // parameterless overload.
                    typeof(ucGrid2Base).GetMethod("OpenRecord", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(grid, null);
                    // The editor that opened is found among the open forms by its record ID.
                    frmEditorStaff ed = Application.OpenForms.OfType<frmEditorStaff>().Single(f => f.Visible && f.RecordID == adm);
                    var tabs = (DevExpress.XtraTab.XtraTabControl)Field(ed, "xtraTabControl1");
                    // Index 2 is the tab holding the working hours.
                    tabs.SelectedTabPageIndex = 2;
                    var week = (ucWorkSchedule)Field(ed, "m_workingHours");
                    // Each control in the hours grid holds one day's editor as its first child,
                    // tagged with its DayOfWeek, and Single picks the editor for day.
                    ucWorkingDay editor = week.HoursGrid.Controls.Cast<Control>().Select(b => (ucWorkingDay)b.Controls[0]).Single(d => (DayOfWeek)d.Tag == day.DayOfWeek);
                    // The day editor stays read-only until its hours have loaded.
                    RecordsTests.WaitFor(() => !editor.ReadOnly, "the day's hours");
                    // Practising with no start: the page may not be left (the editor's tab change asks it), its field is marked.
                    ((CheckBox)Field(editor, "cbIsWorking")).Checked = true;
                    tabs.SelectedTabPageIndex = 0;
                    // The switch to tab 0 is refused, and the editor stays on index 2.
                    Assert.Equal(2, tabs.SelectedTabPageIndex);
                    ((DevExpress.XtraEditors.TimeEdit)Field(editor, "edStart1")).EditValue = b.AddHours(9);
                    ((DevExpress.XtraEditors.TimeEdit)Field(editor, "edFinish1")).EditValue = b.AddHours(13);
                    ((CheckBox)Field(editor, "cbShift2")).Checked = true;
                    ((DevExpress.XtraEditors.TimeEdit)Field(editor, "edStart2")).EditValue = b.AddHours(14);
                    ((DevExpress.XtraEditors.TimeEdit)Field(editor, "edFinish2")).EditValue = b.AddHours(18);
                    // Modified is raised by the edits and cleared by a successful save.
                    Assert.True(week.Modified);
                    AnswerBoxes(ed.SaveRecord);
                    Assert.False(week.Modified);
                    // cHours reads back from the database ADM's hours for clinic 1 on day's
                    // weekday.
                    cHours saved = new cHours(adm, 1, (int)day.DayOfWeek);
                    Assert.True(saved.is_practicing);
                    // Two shifts, 9:00 to 13:00 and 14:00 to 18:00, and no third.
                    Assert.Equal(new DateTime?[] { b.AddHours(9), b.AddHours(13), b.AddHours(14), b.AddHours(18), null }, new[] { saved.start, saved.finish, saved.start2, saved.finish2, saved.start3 });

                    // The first shift's room, picked from the clinic's rooms, is saved on its own.
                    var edRoom1 = (MyGridLookupEdit)Field(editor, "edRoom1");
                    edRoom1.SelectedIndex = edRoom1.FindStringExact("Room WD");
                    // Setting SelectedIndex from code does not raise SelectionChangeCommitted on a
                    // WinForms ComboBox, so the protected handler is invoked as a user's pick
                    // would invoke it.
                    typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edRoom1, new object[] { EventArgs.Empty });
                    AnswerBoxes(ed.SaveRecord);
                    // The second save wrote the room chosen for the first shift.
                    Assert.Equal(room, new cHours(adm, 1, (int)day.DayOfWeek).room_id);
                    ed.Close();

                    // The open diary works by the hours saved, and a booking in the first shift gets its room.
                    ((Button)main.FindRibbonItem("bbiNavDiary").LinkControls[0]).PerformClick();
                    // The ribbon returns to the same diary frame instance, so the checks below are
                    // about the open diary taking the new hours.
                    Assert.Same(diary, main.CurrentFrame);
                    // 15:00 to 15:30 falls in the second shift (14:00 to 18:00), while 13:30 to
                    // 13:45 falls in the gap between 13:00 and 14:00.
                    Assert.True(diary.StaffHoursCalc.IsWorking(adm, new TimeInterval(day.AddHours(15), TimeSpan.FromMinutes(30))));
                    Assert.False(diary.StaffHoursCalc.IsWorking(adm, new TimeInterval(day.AddHours(13.5), TimeSpan.FromMinutes(15))));
                    Scheduler(diary).Start = day;
                    // 10:00 to 10:30 is in the first shift, so it books with no box, and the
                    // appointment gets that shift's room.
                    Assert.Empty(Book(diary, day.AddHours(10), 30, adm));
                    Assert.Equal(room, SQL.Scalar("SELECT room_id FROM appointment WHERE start = {0} AND staff_id = {1}", CommandFlags.Parameters, day.AddHours(10), adm));

                    // A day editor first given an overnight shift (finish before start) puts the finish on 2 Jan 2000, and a second shift after it too.
                    using (var overnight = new ucWorkingDay { Hours = new cHours(null, 1, (int)day.DayOfWeek) { start = b.AddHours(22), finish = b.AddHours(6), start2 = b.AddHours(7), finish2 = b.AddHours(9) } })
                        Assert.Equal(new DateTime?[] { b.AddDays(1).AddHours(6), b.AddDays(1).AddHours(7), b.AddDays(1).AddHours(9) }, new[] { overnight.Hours.finish, overnight.Hours.start2, overnight.Hours.finish2 });
                }
            }
            finally
            {
                // Runs even when an assertion fails, removing the day's appointments, ADM's hours
                // and the room.
                SQL.Execute("DELETE FROM appointment WHERE start >= {0} AND start < {1}", CommandFlags.Parameters, day, day.AddDays(1));
                SQL.Execute("DELETE FROM staff_hours WHERE staff_id = {0}", CommandFlags.Parameters, adm);
                SQL.Execute("DELETE FROM room WHERE id = {0}", CommandFlags.Parameters, room);
            }
        }
    
        [Fact]
        public void PatientRecallFromAnAppointmentsMenuSavesTheRecallAndEmptyNotesAsk()
        {
            DateTime day = DateTime.Today.AddDays(6), at11 = day.AddHours(11);
            long adm = AdmID;
            // The patient is booked at 11:00 with empty notes, so the day's one appointment gives
            // the menu below.
            long patient = PatientBookedAt(at11, "Rita", "Recall", "");
            // A 45-minute appointment type for the recall.
            long apptype = Convert.ToInt64(SQL.Scalar("INSERT INTO apptype (name, length) VALUES ('Recall check', 45) RETURNING id"));
            try
            {
                using (frmMain main = OpenDiary())
                {
                    ToolStripItem recall = AppointmentMenuItem(main.GetDiaryFrame(), day, "Patient Recall");

                    // The single answer, No, goes to the empty-notes question; the second OK has
                    // notes, so no second box appears.
                    List<string> asked = WithDialog<frmRecallEditor>(recall.PerformClick, f =>
                    {
                        // The editor opens with the appointment's patient already chosen.
                        Assert.Equal(patient, ((MyPerLookupEdit)Field(f, "edPatient")).PersonID);
                        ((MyGridLookupEdit)Field(f, "edAppType")).EditValue = apptype;
                        ((MyGridLookupEdit)Field(f, "edPractitioner")).EditValue = adm;
                        ((DevExpress.XtraEditors.ComboBoxEdit)Field(f, "edDuration")).Text = "45";
                        // Empty notes: the code asks, and No keeps the editor open with nothing saved.
                        ((DevExpress.XtraEditors.SimpleButton)Field(f, "btOK")).PerformClick();
                        // Checked inside Answer, while the editor is still open after No.
                        Assert.Equal(0L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM recall WHERE per_id = {0}", CommandFlags.Parameters, patient)));
                        f.edNotes.Text = "Yearly check";
                        ((DevExpress.XtraEditors.SimpleButton)Field(f, "btOK")).PerformClick();
                    }, DialogResult.No);
                    Assert.Equal(new[] { "Do you want to save even though you havent selected any notes?" }, asked);
                }
                System.Data.DataRow saved = SQL.Table("SELECT * FROM recall WHERE per_id = {0}", CommandFlags.Parameters, patient).Rows.Cast<System.Data.DataRow>().Single();
                // The recall is saved with the type, ADM, 45 minutes, the notes and a recall date
                // one year from today.
                Assert.Equal(new object[] { apptype, adm, 45, "Yearly check", DateTime.Today.AddYears(1) },
                             new[] { saved["apptype_id"], saved["staff_id"], saved["duration_mins"], saved["note"], Convert.ToDateTime(saved["recall_date"]).Date });
            }
            finally
            {
                SQL.Execute("DELETE FROM recall WHERE per_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM appointment WHERE per_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM per WHERE id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM apptype WHERE id = {0}", CommandFlags.Parameters, apptype);
            }
        }

        /// <summary>The recalls panel's card rows of the patient.</summary>
        private static List<int> RecallCards(ObvaNex.ucRecalls Recalls, long Patient)
        {
            var view = (DevExpress.XtraGrid.Views.Card.CardView)Field(Recalls, "cardView1");
            // Row handles run from 0 to DataRowCount - 1, and only those whose row's per_id equals
            // Patient are kept, so an empty list means no card for the patient.
            return Enumerable.Range(0, view.DataRowCount).Where(h => Convert.ToInt64(view.GetDataRow(h)["per_id"]) == Patient).ToList();
        }

        [Fact]
        public void RecallAddedFromAnAppointmentsMenuIsListedBesideTheDiaryAndBookedWhereItIsDropped()
        {
            DateTime day = DateTime.Today.AddDays(8), at14 = day.AddHours(14);
            long adm = AdmID;
            // The 9:00 appointment provides the menu, and 14:00 the same day is free, since
            // PatientBookedAt cleared the day.
            long patient = PatientBookedAt(day.AddHours(9), "Ronald", "Recalled", "");
            try
            {
                using (frmMain main = OpenDiary())
                {
                    ucDiaryFrame diary = main.GetDiaryFrame();
                    ObvaNex.ucRecalls recalls = diary.Recalls;
                    // The recalls panel is docked and visible as soon as the diary opens.
                    Assert.True(diary.dpRecalls.Visible);
                    WithDialog<frmRecallEditor>(AppointmentMenuItem(diary, day, "Patient Recall").PerformClick, f =>
                    {
                        ((MyGridLookupEdit)Field(f, "edPractitioner")).EditValue = adm;
                        ((DevExpress.XtraEditors.ComboBoxEdit)Field(f, "edDuration")).Text = "40";
                        f.edNotes.Text = "Check the crown";
                        ((DevExpress.XtraEditors.SimpleButton)Field(f, "btOK")).PerformClick();
                    });
                    // Listed at once, with its patient, practitioner and length.
                    var view = (DevExpress.XtraGrid.Views.Card.CardView)Field(recalls, "cardView1");
                    // Exactly one card belongs to the patient.
                    int card = RecallCards(recalls, patient).Single();
                    // The card shows ADM's username as staff, 40 minutes and a date one year from
                    // today.
                    Assert.Equal(new object[] { "Ronald Recalled", "ADM", 40, DateTime.Today.AddYears(1) },
                                 new[] { view.GetDataRow(card)["patient"], view.GetDataRow(card)["staff"], view.GetDataRow(card)["duration"], Convert.ToDateTime(view.GetDataRow(card)["recall_date"]).Date });

                    // Pressed on its card and dropped on 14:00 in ADM's column: booked there, and the recall is satisfied.
                    var grid = (DevExpress.XtraGrid.GridControl)Field(recalls, "gridControl1");
                    // Probes the grid's middle column every 4 pixels from the top and takes the
                    // first point that hit-tests inside the patient's card; First throws when that
                    // card is not visible.
                    System.Drawing.Point onCard = Enumerable.Range(0, grid.Height / 4).Select(y => new System.Drawing.Point(grid.Width / 2, y * 4))
                        .First(p => { var hit = view.CalcHitInfo(p); return hit.InCard && hit.RowHandle == card; });
                    // The private MouseDown handler is invoked directly, and the drag data it
                    // leaves on the shared drag controller is read next.
                    typeof(ObvaNex.ucRecalls).GetMethod("gridControl1_MouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(recalls, new object[] { grid, new MouseEventArgs(MouseButtons.Left, 1, onCard.X, onCard.Y, 0) });
                    SchedulerDragData data = ObvaNex.cSchedulerDragDropManager.DragController.Data;
                    // The recalls panel's callback is attached to the data before the drop, so the
                    // drop can reach back to the recall.
                    data.Callback = recalls.AppDropCallback;
                    SchedulerControl scheduler = Scheduler(diary);
                    scheduler.Start = day;
                    DropOn(scheduler, data, at14, adm);
                    System.Data.DataRow booked = SQL.Table("SELECT * FROM appointment WHERE start = {0} AND staff_id = {1}", CommandFlags.Parameters, at14, adm).Rows.Cast<System.Data.DataRow>().Single();
                    // The finish is 14:00 + 40 minutes = 14:40, the recall's duration.
                    Assert.Equal(new object[] { patient, at14.AddMinutes(40) }, new[] { booked["per_id"], booked["finish"] });
                    // The recall's row is gone from the database and its card from the panel.
                    Assert.Equal(0L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM recall WHERE per_id = {0}", CommandFlags.Parameters, patient)));
                    Assert.Empty(RecallCards(recalls, patient));
                }
            }
            finally
            {
                SQL.Execute("DELETE FROM recall WHERE per_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM appointment WHERE per_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM per WHERE id = {0}", CommandFlags.Parameters, patient);
            }
        }

        [Fact]
        public void DeleteExpiredRecallsAsksFirstAndKeepsTodaysThePatientModeShowsOnlyThePatientsAndEditSaves()
        {
            long patient = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Ella', 'Expired') RETURNING id"));
            long other = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Otto', 'Other') RETURNING id"));
            // Each tuple is a person and a day offset from today: the patient gets one recall
            // yesterday (-1) and one today (0), and the other patient one today.
            foreach (var r in new[] { Tuple.Create(patient, -1), Tuple.Create(patient, 0), Tuple.Create(other, 0) })
                SQL.Execute("INSERT INTO recall (per_id, recall_date, note) VALUES ({0}, {1}, 'due')", CommandFlags.Parameters, r.Item1, DateTime.Today.AddDays(r.Item2));
            try
            {
                using (frmMain main = OpenDiary())
                {
                    ObvaNex.ucRecalls recalls = main.GetDiaryFrame().Recalls;
                    var expired = (ToolStripItem)Field(recalls, "miDeleteExpiredRecalls");
                    // No deletes nothing, so both of the patient's cards remain.
                    Assert.Equal(new[] { "Are you sure?" }, AnswerBoxes(expired.PerformClick, DialogResult.No));
                    Assert.Equal(2, RecallCards(recalls, patient).Count);
                    // Yes confirms, and OK answers the box that follows.
                    Assert.Equal(new[] { "Are you sure?", "Done" }, AnswerBoxes(expired.PerformClick, DialogResult.Yes, DialogResult.OK));
                    // Only today's recall remains, so an expired recall here is one dated before
                    // today.
                    Assert.Equal(new[] { DateTime.Today }, SQL.Table("SELECT recall_date FROM recall WHERE per_id = {0}", CommandFlags.Parameters, patient).Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToDateTime(r[0])));
                    Assert.Single(RecallCards(recalls, patient));

                    // The selected patient's recalls only.
                    ((DevExpress.XtraEditors.CheckEdit)Field(recalls, "rbPatient")).Checked = true;
                    ((MyPerLookupEdit)Field(recalls, "edPatient")).PersonID = patient;
                    // In patient mode, with the patient chosen, the other patient has no card.
                    Assert.Empty(RecallCards(recalls, other));
                    // Edit opens the card's recall in the recall editor; OK saves it, and the card shows it.
                    var view = (DevExpress.XtraGrid.Views.Card.CardView)Field(recalls, "cardView1");
                    // The patient has one card left, which is selected for Edit.
                    view.SelectCard(RecallCards(recalls, patient).Single());
                    WithDialog<ObvaNex.frmRecall>(((ToolStripItem)Field(recalls, "miEdit")).PerformClick, f =>
                    {
                        f.edNotes.Text = "Due today";
                        ((DevExpress.XtraEditors.SimpleButton)typeof(frmRecallEditor).GetField("btOK", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).PerformClick();
                    });
                    // The card's notes column shows the edited text once the editor has saved.
                    Assert.Equal("Due today", view.GetDataRow(RecallCards(recalls, patient).Single())["notes"]);

                    // A patient with no recalls shows no card: Open Patient Record and Set as Active Patient do nothing.
                    SQL.Execute("DELETE FROM recall WHERE per_id = {0}", CommandFlags.Parameters, other);
                    ((MyPerLookupEdit)Field(recalls, "edPatient")).PersonID = other;
                    // The other patient now has no recalls, so the view holds no rows.
                    Assert.Equal(0, view.DataRowCount);
                    ((ToolStripItem)Field(recalls, "miOpenPatientRecord")).PerformClick();
                    ((ToolStripItem)Field(recalls, "miSetAsActivePatient")).PerformClick();
                }
            }
            finally
            {
                // Both patients' recalls and records are removed even when an assertion fails.
                SQL.Execute("DELETE FROM recall WHERE per_id IN ({0}, {1})", CommandFlags.Parameters, patient, other);
                SQL.Execute("DELETE FROM per WHERE id IN ({0}, {1})", CommandFlags.Parameters, patient, other);
            }
        }

        [Fact]
        public void SelectingAnAppointmentShowsItsPatientsNotesFlagsAndVisitsAndOneWithoutAPatientShowsNone()
        {
            DateTime day = DateTime.Today.AddDays(7), at9 = day.AddHours(9);
            long adm = AdmID;
            // The patient's notes are the text the panel is expected to show.
            long patient = PatientBookedAt(at9, "Ida", "Info", "Knee pain since May");
            SQL.Execute("INSERT INTO flag (record_type, record_id, text, alert_type) VALUES (2, {0}, 'Prefers mornings', 0)", CommandFlags.Parameters, patient);
            // An appointment with no patient, only a description, 11:00 to 12:00 the same day.
            SQL.Execute("INSERT INTO appointment (clinic_id, staff_id, start, finish, description) VALUES (1, {0}, {1}, {2}, 'Staff meeting')",
                        CommandFlags.Parameters, adm, at9.AddHours(2), at9.AddHours(3));
            try
            {
                using (frmMain main = OpenDiary())
                {
                    ucDiaryFrame diary = main.GetDiaryFrame();
                    SchedulerControl scheduler = Scheduler(diary);
                    scheduler.Start = day;
                    // Each call returns the HTML the panel's builder holds at that moment.
                    Func<string> page = () => ((ClinicOffice.cHtml_DB)Field(diary.PatientInfo, "m_HTML")).Finish();
                    scheduler.ActiveView.SelectAppointment(diary.Storage.GetAppointments(at9, at9.AddMinutes(30)).Single());
                    // The panel fills asynchronously after the selection, so the test waits for
                    // the notes.
                    RecordsTests.WaitFor(() => page().Contains("Knee pain since May"), "the patient's notes in the panel");
                    Assert.Contains("Prefers mornings", page());
                    // The visit line is the appointment's start as day name, day, month, year and
                    // time, then the staff member's name.
                    Assert.Contains(at9.ToString("ddd d MMM yyyy HH:mm") + ", Administrator", page());
                    // The panel is docked in the diary frame itself, and visible.
                    Assert.Same(diary, diary.dpPatientInfo.Parent);
                    Assert.True(diary.dpPatientInfo.Visible);

                    // An appointment with no patient: the panel shows no one's notes.
                    scheduler.ActiveView.SelectAppointment(diary.Storage.GetAppointments(at9.AddHours(2), at9.AddHours(3)).Single());
                    // After selecting the patient-less appointment, the test waits for the notes
                    // to leave the panel.
                    RecordsTests.WaitFor(() => !page().Contains("Knee pain"), "the panel emptied");
                    Assert.DoesNotContain("Prefers mornings", page());
                }
            }
            finally
            {
                // The day's appointments, the flag and the patient are removed even when an
                // assertion fails.
                SQL.Execute("DELETE FROM appointment WHERE start >= {0} AND start < {1}", CommandFlags.Parameters, day, day.AddDays(1));
                SQL.Execute("DELETE FROM flag WHERE record_type = 2 AND record_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM per WHERE id = {0}", CommandFlags.Parameters, patient);
            }
        }


        [Fact]
        public void CopyInAdvanceFromAnAppointmentsMenuBooksTheWeeklyCopiesInTheRoomPickedAndNoOccurrencesIsRefused()
        {
            DateTime day = DateTime.Today.AddDays(9), at14 = day.AddHours(14);
            long adm = AdmID;
            // The 14:00 appointment is the one to be copied.
            long patient = PatientBookedAt(at14, "Cora", "Copy", "");
            // The room the copies should get.
            long room = Convert.ToInt64(SQL.Scalar("INSERT INTO room (clinic_id, name) VALUES (1, 'Room BC') RETURNING id"));
            try
            {
                using (frmMain main = OpenDiary())
                {
                    ucDiaryFrame diary = main.GetDiaryFrame();
                    ToolStripItem copy = AppointmentMenuItem(diary, day, "Copy in Advance...");

                    // The one answer, OK, goes to the refusal shown for zero occurrences.
                    List<string> asked = WithDialog<frmBlockCopyAppt>(copy.PerformClick, f =>
                    {
                        // The description begins with the appointment's day and the patient's
                        // name.
                        Assert.StartsWith(day.ToString("ddd d MMM yyyy") + ", Cora Copy", ((Label)Field(f, "lbAppDescription")).Text);
                        PickWeeklyCopies(f, day, adm);
                        // The Rooms box's list holds the clinic's active rooms; the one ticked shows in the box.
                        var edRooms = (DevExpress.XtraEditors.PopupContainerEdit)Field(f, "edRooms");
                        var rooms = (ucRoomCheckedListBox)Field(f, "ucRoomCheckedListBox1");
                        // The popup is opened before the list is read and a room ticked, and
                        // closed after the box shows the name.
                        edRooms.ShowPopup();
                        Assert.Contains(room, rooms.GetAllIDList());
                        rooms.SelectRoom(room);
                        RecordsTests.WaitFor(() => edRooms.Text == "Room BC", "the room ticked in the Rooms box");
                        edRooms.ClosePopup();
                        // No occurrences: the code refuses, and nothing is copied.
                        var occurrences = (DevExpress.XtraEditors.SpinEdit)Field(f, "edEndAfterXOccurrences");
                        // With zero occurrences the OK below is refused.
                        occurrences.Value = 0;
                        ((DevExpress.XtraEditors.SimpleButton)Field(f, "btOK")).PerformClick();
                        // Only the original appointment exists after the refusal.
                        Assert.Equal(1L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM appointment WHERE per_id = {0}", CommandFlags.Parameters, patient)));
                        occurrences.Value = 3;
                        ((DevExpress.XtraEditors.SimpleButton)Field(f, "btOK")).PerformClick();
                    }, DialogResult.OK);
                    Assert.Equal(new[] { "Please enter how many times the appointment is to be copied." }, asked);

                    // The copies are the three weeks after, with ADM in the room picked, and the diary shows them.
                    Assert.Equal(new[] { at14.AddDays(7), at14.AddDays(14), at14.AddDays(21) },
                        SQL.Table("SELECT start FROM appointment WHERE per_id = {0} AND staff_id = {1} AND room_id = {2} ORDER BY start", CommandFlags.Parameters, patient, adm, room)
                           .Rows.Cast<System.Data.DataRow>().Select(r => (DateTime)r[0]));
                    // The view is moved to the middle copy, which the storage shows under the
                    // patient's name.
                    Scheduler(diary).Start = day.AddDays(14);
                    Assert.Equal("Cora Copy", diary.Storage.GetAppointments(at14.AddDays(14), at14.AddDays(14).AddMinutes(30)).Single().Subject);
                }
            }
            finally
            {
                SQL.Execute("DELETE FROM appointment WHERE per_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM per WHERE id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM room WHERE id = {0}", CommandFlags.Parameters, room);
            }
        }


        [Fact]
        public void CopyInAdvanceEndingByADateBooksTheCopiesUpToThatDateOnly()
        {
            DateTime day = DateTime.Today.AddDays(11), at16 = day.AddHours(16);
            long patient = PatientBookedAt(at16, "Edna", "Endby", "");
            try
            {
                using (frmMain main = OpenDiary())
                    WithDialog<frmBlockCopyAppt>(AppointmentMenuItem(main.GetDiaryFrame(), day, "Copy in Advance...").PerformClick, f =>
                    {
                        // Weekly on day's weekday for ADM, ending by date instead of by count.
                        PickWeeklyCopies(f, day, AdmID);
                        ((DevExpress.XtraEditors.CheckEdit)Field(f, "ebEndBy")).Checked = true;
                        ((DevExpress.XtraEditors.DateEdit)Field(f, "edEndByDate")).DateTime = day.AddDays(14);
                        ((DevExpress.XtraEditors.SimpleButton)Field(f, "btOK")).PerformClick();
                    });
                // The two weeks up to the end date, not the ten occurrences the count box still holds.
                Assert.Equal(new[] { at16.AddDays(7), at16.AddDays(14) },
                    SQL.Table("SELECT start FROM appointment WHERE per_id = {0} AND start > {1} ORDER BY start", CommandFlags.Parameters, patient, at16)
                       .Rows.Cast<System.Data.DataRow>().Select(r => (DateTime)r[0]));
            }
            finally
            {
                SQL.Execute("DELETE FROM appointment WHERE per_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM per WHERE id = {0}", CommandFlags.Parameters, patient);
            }
        }

        /// <summary>Weekly on the appointment's weekday, for the staff member.</summary>
        private static void PickWeeklyCopies(frmBlockCopyAppt f, DateTime day, long staff)
        {
            ((DevExpress.XtraEditors.RadioGroup)Field(f, "rgDateRecurrence")).SelectedIndex = 2;
            ((DevExpress.XtraEditors.CheckEdit)Field(f, "cb" + day.DayOfWeek)).Checked = true;
            ((ucStaffCheckedListBox)Field(f, "ucStaffCheckedListBox1")).SetStaffChecked(staff, true);
        }

        [Fact]
        public void CopyInAdvanceWithShowTheCopiesListsThemAndUndoRemovesThem()
        {
            DateTime at15 = DateTime.Today.AddDays(10).AddHours(15);
            long patient = PatientBookedAt(at15, "Rhea", "Results", "");
            try
            {
                using (frmMain main = OpenDiary())
                {
                    WithDialog<frmBlockCopyAppt>(AppointmentMenuItem(main.GetDiaryFrame(), at15.Date, "Copy in Advance...").PerformClick, f =>
                    {
                        PickWeeklyCopies(f, at15.Date, AdmID);
                        ((DevExpress.XtraEditors.SpinEdit)Field(f, "edEndAfterXOccurrences")).Value = 2;
                        ((DevExpress.XtraEditors.CheckEdit)Field(f, "cbShowResults")).Checked = true;
                        ((DevExpress.XtraEditors.SimpleButton)Field(f, "btOK")).PerformClick();
                    });
                    // The panel lists the two copies, with the appointment type.
                    ucDiaryFrame diary = main.GetDiaryFrame();
                    // The results panel's grid is bound to a DataView of the copies made.
                    var rows = (System.Data.DataView)((DevExpress.XtraGrid.GridControl)Field(diary.BlockCopyResults, "gridControl1")).DataSource;
                    // The copies' starts are sorted before comparing, so the grid's order does not
                    // matter.
                    Assert.Equal(new[] { at15.AddDays(7), at15.AddDays(14) }, rows.Cast<System.Data.DataRowView>().Select(r => (DateTime)r["appstart"]).OrderBy(d => d));

                    // With the results, the waiting list and the recalls docked, the diary shows, and each panel's
                    // buttons show whole, in their panel, with Hide Cancelled clear of them.
                    Func<Control, System.Drawing.Rectangle> on = c => c.RectangleToScreen(c.ClientRectangle);
                    SchedulerControl scheduler = Scheduler(diary);
                    // The scheduler keeps more than 200 px each way with three panels docked.
                    Assert.True(scheduler.Width > 200 && scheduler.Height > 200);
                    foreach (Control page in new Control[] { diary.BlockCopyResults, diary.WaitingList, diary.Recalls })
                    {
                        Assert.False(on(page).IntersectsWith(on(scheduler)));
                        // Only names that exist as private fields on the panel's type are checked,
                        // since each panel has its own buttons.
                        foreach (string button in new[] { "btUndoCopy", "btClose", "transLinkLabel1", "lbRefresh" }.Where(b => page.GetType().GetField(b, BindingFlags.Instance | BindingFlags.NonPublic) != null))
                        {
                            System.Drawing.Rectangle at = on((Control)Field(page, button));
                            // Each button lies wholly inside the panel's parent, and the button's
                            // name is the failure message.
                            Assert.True(on(page.Parent).Contains(at), button);
                            Assert.False(on((Control)Field(diary, "edHideCancelled")).IntersectsWith(at), button);
                        }
                    }
                    ((DevExpress.XtraEditors.SimpleButton)Field(diary.BlockCopyResults, "btUndoCopy")).PerformClick();
                    // Undo removes the copies and the results panel, so BlockCopyResults is null.
                    Assert.Null(diary.BlockCopyResults);
                    // Only the original appointment is left.
                    Assert.Equal(1L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM appointment WHERE per_id = {0}", CommandFlags.Parameters, patient)));
                }
            }
            finally
            {
                SQL.Execute("DELETE FROM appointment WHERE per_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM per WHERE id = {0}", CommandFlags.Parameters, patient);
            }
        }


        [Fact]
        public void CopyPatternsGiveTheDatesAfterTheAppointmentsDayWithinTheMonthAndTheCount()
        {
            // fri is a Friday, the appointment's day for every pattern below.
            DateTime fri = new DateTime(2026, 1, 30);
            // Every weekday skips the weekend; the appointment's own day is not among the copies.
            Assert.Equal(new[] { 2, 3, 4 }, PSUtils.CalcDaysOfWeek(fri, DateTime.MaxValue, true, true, true, true, true, false, false, false, 3).Select(d => d.Day));
            // The months and days that the monthly calculations give out are not checked.
            int months, days;
            // Day 31 falls on a shorter month's last day.
            Assert.Equal(new[] { new DateTime(2026, 1, 31), new DateTime(2026, 2, 28) },
                PSUtils.CalcMonthlyDatesByDayNumber(1, 31, fri, DateTime.MaxValue, out months, out days, 2));
            // The last Friday of each month: the appointment's own is left out.
            Assert.Equal(new[] { new DateTime(2026, 2, 27), new DateTime(2026, 3, 27) },
                PSUtils.CalcMonthlyDatesByDayOfWeek(1, DayOfWeek.Friday, 4, fri, DateTime.MaxValue, out months, out days, 2));
            // With no weekday flagged, the weekly pattern gives no dates, whatever the count of 5.
            Assert.Empty(PSUtils.CalcWeeklyDates(1, new bool[7], fri, DateTime.MaxValue, 5));
            // Every 2 days from fri: two and four days later fall before the end date, while six
            // days later passes it, so only two of the 10 asked come back.
            Assert.Equal(new[] { new DateTime(2026, 2, 1), new DateTime(2026, 2, 3) }, PSUtils.CalcDailyDates(2, fri, new DateTime(2026, 2, 4), 10));
        }


        [Fact]
        public void WaitingListEditorSavesTheEntryWithItsPractitionerAndRoomAndADurationThatIsNoNumberKeepsTheLast()
        {
            long apptype = Convert.ToInt64(SQL.Scalar("INSERT INTO apptype (name, length) VALUES ('Waiting check', 20) RETURNING id"));
            long doctor = Convert.ToInt64(SQL.Scalar("INSERT INTO staff (clinic_id, username, name, doctor) VALUES (1, 'WLD', 'Wendy Waiting', true) RETURNING id"));
            long patient = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Walt', 'Waiting') RETURNING id"));
            long room = Convert.ToInt64(SQL.Scalar("INSERT INTO room (clinic_id, name) VALUES (1, 'Room WL') RETURNING id"));
            try
            {
                using (frmMain main = AdminToolsTests.LogOn())
                {
                    // The entry is built in code; its duration of 30 is the value kept when the
                    // typed duration is no number.
                    var entry = new CDBN.cAppwait();
                    entry.SetAppTypeID(apptype);
                    entry.SetStaffID(patient);
                    entry.SetDuration(30);
                    // ShowDialog with main as owner blocks while WithDialog fills the form, and
                    // returns once OK closes it.
                    using (var editor = new frmWaitingListEditor(entry))
                        WithDialog<frmWaitingListEditor>(() => editor.ShowDialog(main), f =>
                        {
                            ((DevExpress.XtraEditors.CheckEdit)Field(f, "rbSelectedPracs")).Checked = true;
                            ((ucStaffCheckedListBox)Field(f, "ucStaffCheckedListBox1")).SetStaffChecked(doctor, true);
                            // Selected rooms: the list holds the clinic's rooms, and the one clicked is ticked.
                            ((DevExpress.XtraEditors.CheckEdit)Field(f, "rbSelectedRooms")).Checked = true;
                            // ClickRoom ticks the room as a mouse click would.
                            ClickRoom((ucRoomCheckedListBox)Field(f, "ucRoomCheckedListBox1"), "Room WL");
                            f.edNotes.Text = "Any morning";
                            ((DevExpress.XtraEditors.ComboBoxEdit)Field(f, "edDuration")).Text = "4o";
                            ((DevExpress.XtraEditors.SimpleButton)Field(f, "btOK")).PerformClick();
                        });
                    System.Data.DataRow saved = SQL.Table("SELECT * FROM appwait WHERE per_id = {0}", CommandFlags.Parameters, patient).Rows.Cast<System.Data.DataRow>().Single();
                    // The rooms column stores the room's name.
                    Assert.Equal(new object[] { apptype, "Any morning", "Room WL", 30 }, new[] { saved["apptype_id"], saved["notes"], saved["rooms"], saved["duration"] });
                    // Reloaded by its id, the entry has one practitioner, the doctor ticked.
                    var again = new CDBN.cAppwait(Convert.ToInt64(saved["id"]));
                    Assert.Equal(1, again.GetPractitionerCount());
                    Assert.Equal(doctor, again.GetPractitionerIDbyIndex(0));
                    // Opened again, the entry shows its room ticked.
                    using (var editor = new frmWaitingListEditor(again))
                        WithDialog<frmWaitingListEditor>(() => editor.ShowDialog(main), f =>
                        {
                            Assert.True(((DevExpress.XtraEditors.CheckEdit)Field(f, "rbSelectedRooms")).Checked);
                            // SelectedIDs holds only the room ticked before.
                            Assert.Equal(new[] { room }, ((ucRoomCheckedListBox)Field(f, "ucRoomCheckedListBox1")).SelectedIDs);
                            // Closing the form ends ShowDialog, so WithDialog returns.
                            f.Close();
                        });
                }
            }
            finally
            {
                // These deletes run even when an assertion fails.
                SQL.Execute("DELETE FROM room WHERE id = {0}", CommandFlags.Parameters, room);
                SQL.Execute("DELETE FROM appwait WHERE per_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM per WHERE id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM staff WHERE id = {0}", CommandFlags.Parameters, doctor);
                SQL.Execute("DELETE FROM apptype WHERE id = {0}", CommandFlags.Parameters, apptype);
            }
        }

        /// <summary>Clicks the room named Name in the list, as a user ticks it.</summary>
        private static void ClickRoom(ucRoomCheckedListBox Rooms, string Name)
        {
            // The checked list is a private field of the room control.
            var list = (DevExpress.XtraEditors.CheckedListBoxControl)Field(Rooms, "clbRoom");
            // Single throws when no item, or more than one, has that description.
            int i = Enumerable.Range(0, list.ItemCount).Single(n => list.Items[n].Description == Name);
            System.Drawing.Rectangle at = list.GetItemRectangle(i);
            // The click point is 5 px in from the item's left and halfway down it.
            var click = new MouseEventArgs(MouseButtons.Left, 1, at.X + 5, at.Y + at.Height / 2, 0);
            // Two press-release pairs are sent at the same point, through the protected mouse
            // handlers.
            foreach (string step in new[] { "OnMouseDown", "OnMouseUp", "OnMouseDown", "OnMouseUp" })
                typeof(CheckedListBox).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { click });
        }

        /// <summary>
        /// Drops Data on the scheduler's cell of the time At in the column of staff member Staff (no message box may
        /// show); gives the drop's arguments.
        /// </summary>
        private static DragEventArgs DropOn(SchedulerControl scheduler, SchedulerDragData Data, DateTime At, long Staff)
        {
            // CellPoint gives a point in the scheduler's client coordinates, while DragEventArgs
            // carries screen coordinates, hence PointToScreen.
            System.Drawing.Point at = scheduler.PointToScreen(CellPoint(scheduler, At, Staff));
            // The drop allows Move and starts with Effect None; the drop handler sets Effect,
            // which callers can check.
            var drop = new DragEventArgs(new DataObject(Data), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.None);
            // The protected OnDragDrop is invoked directly, and no message box may appear during
            // the drop.
            Assert.Empty(AnswerBoxes(() => typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(scheduler, new object[] { drop })));
            return drop;
        }

        /// <summary>A point of the scheduler's cell of the time At in the column of staff member Staff.</summary>
        private static System.Drawing.Point CellPoint(SchedulerControl scheduler, DateTime At, long Staff)
        {
            // Probes the scheduler every 5 px across and 2 px down (a 1000 × 600 control gives 200
            // × 300 points) and returns the first whose cell starts exactly at At in Staff's
            // column. Ids are compared as strings because the resource id is an object. First
            // throws when no such cell is visible.
            return Enumerable.Range(0, scheduler.Width / 5).SelectMany(x => Enumerable.Range(0, scheduler.Height / 2).Select(y => new System.Drawing.Point(x * 5, y * 2)))
                .First(p => { var c = scheduler.CellAt(p); return c != null && c.Item1.Start == At && Convert.ToString(c.Item2.Id) == Staff.ToString(); });
        }

        /// <summary>
        /// Presses the left button on the appointment, at its middle or (ByBottom) on its last row, and lets it go
        /// over the cell of To in Staff's column; gives the message boxes answered (Cancel).
        /// </summary>
        private static List<string> Drag(SchedulerControl scheduler, Appointment Apt, bool ByBottom, DateTime To, long Staff)
        {
            // 5 px right of the left edge of the cell where the appointment starts, so x lies
            // inside its column.
            int x = CellPoint(scheduler, Apt.Start, Staff).X + 5;
            // Every y at which the hit test finds Apt; the first and last bound the appointment as
            // drawn.
            int[] on = Enumerable.Range(0, scheduler.Height).Where(y => scheduler.AppointmentAt(new System.Drawing.Point(x, y)) == Apt).ToArray();
            System.Drawing.Point to = CellPoint(scheduler, To, Staff);
            return AnswerBoxes(() =>
            {
                // For rows 200 to 259 the press lands at (200 + 259) / 2 = 229 for the middle, or
                // at 259 for the bottom edge.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(scheduler, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, ByBottom ? on.Last() : (on.First() + on.Last()) / 2, 0) });
                // Only a press and a release are sent, with no moves between them; the release
                // point is the target cell.
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(scheduler, new object[] { new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0) });
            });
        }

        [Fact]
        public void WaitingListEntryAddedBesideTheDiaryIsBookedWhereItIsDropped()
        {
            DateTime day = DateTime.Today.AddDays(4), at11 = day.AddHours(11);
            long adm = AdmID;
            long apptype = Convert.ToInt64(SQL.Scalar("INSERT INTO apptype (name, length) VALUES ('Wait and book', 20) RETURNING id"));
            long patient = Convert.ToInt64(SQL.Scalar("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Wanda', 'Listed') RETURNING id"));
            // The day's appointments are cleared so 11:00 is free for the drop.
            SQL.Execute("DELETE FROM appointment WHERE start >= {0} AND start < {1}", CommandFlags.Parameters, day, day.AddDays(1));
            try
            {
                using (frmMain main = OpenDiary())
                {
                    ucDiaryFrame diary = main.GetDiaryFrame();
                    SchedulerControl scheduler = Scheduler(diary);
                    scheduler.Start = day;
                    ObvaNex.ucWaitingList list = diary.WaitingList;
                    WithDialog<frmWaitingListEditor>(((ToolStripItem)Field(list, "miNew")).PerformClick, f =>
                    {
                        var ok = (DevExpress.XtraEditors.SimpleButton)Field(f, "btOK");
                        // No appointment type: the entry is not saved, and the form says so.
                        ok.PerformClick();
                        Assert.Equal("Save of Whiting List failed! ", ((ToolStripItem)Field(f, "lbStatusBar")).Text);
                        ((MyGridLookupEdit)Field(f, "edAppType")).SelectedID = apptype;
                        ((MyPerLookupEdit)Field(f, "perLookupEdit1")).Person_ID = patient;
                        ((DevExpress.XtraEditors.CheckEdit)Field(f, "rbSelectedPracs")).Checked = true;
                        ((ucStaffCheckedListBox)Field(f, "ucStaffCheckedListBox1")).SetStaffChecked(adm, true);
                        ((DevExpress.XtraEditors.ComboBoxEdit)Field(f, "edDuration")).Text = "20";
                        // With type, patient, ADM and 20 minutes, the second OK saves and closes
                        // the editor.
                        ok.PerformClick();
                    });
                    // The list follows the practitioner chosen and shows the entry's card.
                    var view = (DevExpress.XtraGrid.Views.Card.CardView)Field(list, "cardView1");
                    // The patient's card is found by person_id.
                    int card = Enumerable.Range(0, view.DataRowCount).Single(h => Equals(view.GetDataRow(h)["person_id"], patient));
                    Assert.Equal("Wait and book", view.GetDataRow(card)["detail"]);
                    // The list's staff filter now holds ADM's id.
                    Assert.Equal(adm, Convert.ToInt64(((DevExpress.XtraEditors.ComboBoxEdit)Field(list, "edStaffFilter")).EditValue));

                    // Dragged onto 11:00 in ADM's column, it is booked there for the patient, and its card goes.
                    view.ClearSelection();
                    view.SelectRow(card);
                    // The private GetDragData builds the drag data for the card's handle.
                    var data = (SchedulerDragData)typeof(ObvaNex.ucWaitingList).GetMethod("GetDragData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { card });
                    DragEventArgs drop = DropOn(scheduler, data, at11, adm);
                    // The drop reports a move.
                    Assert.Equal(DragDropEffects.Move, drop.Effect);
                    System.Data.DataRow booked = SQL.Table("SELECT * FROM appointment WHERE start = {0} AND staff_id = {1}", CommandFlags.Parameters, at11, adm).Rows.Cast<System.Data.DataRow>().Single();
                    // The finish is 11:00 + 20 minutes = 11:20, the entry's duration.
                    Assert.Equal(new object[] { patient, at11.AddMinutes(20) }, new[] { booked["per_id"], booked["finish"] });
                    // The patient's card has left the waiting list.
                    Assert.DoesNotContain(Enumerable.Range(0, view.DataRowCount), h => Equals(view.GetDataRow(h)["person_id"], patient));
                    // The diary's storage takes the booking asynchronously, so the test waits for
                    // it.
                    RecordsTests.WaitFor(() => diary.Storage.GetAppointments(at11, at11.AddMinutes(20)).Any(a => a.Subject == "Wanda Listed"), "the booked appointment in the diary");
                }
            }
            finally
            {
                SQL.Execute("DELETE FROM appointment WHERE per_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM appwait WHERE per_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM per WHERE id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM apptype WHERE id = {0}", CommandFlags.Parameters, apptype);
            }
        }

        /// <summary>The treatment-plan overlay: Delete on the menu, with two plan cards selected, deletes those two plans; the third stays.</summary>
        [Fact]
        public void TreatmentPlanOverlayDeletesTheSelectedPlans()
        {
            // Three plan rows, Plan 1 to Plan 3, with their ids kept in creation order.
            long[] plans = Enumerable.Range(1, 3).Select(i => Convert.ToInt64(SQL.Scalar("INSERT INTO apps (description) VALUES ({0}) RETURNING id", CommandFlags.Parameters, "Plan " + i))).ToArray();
            try
            {
                // The overlay is hosted in a plain form shown for the test, not in the main
                // window.
                using (var form = new Form())
                {
                    var overlay = new ucTreatPlanOverlay { Dock = DockStyle.Fill };
                    form.Controls.Add(overlay);
                    form.Show();
                    overlay.RefreshData();
                    var view = (DevExpress.XtraGrid.Views.Card.CardView)Field(overlay, "cardView1");
                    view.ClearSelection();
                    // Selects the cards of the first two plans only.
                    foreach (int h in Enumerable.Range(0, view.DataRowCount).Where(h => Equals(view.GetDataRow(h)["id"], plans[0]) || Equals(view.GetDataRow(h)["id"], plans[1])))
                        view.SelectRow(h);
                    AnswerBoxes(((ToolStripItem)Field(overlay, "miDelete")).PerformClick, DialogResult.Yes);
                }
                // string_agg joins the ids still present; with the first two plans deleted, only
                // the third remains, e.g. "57".
                Assert.Equal(plans[2].ToString(), Convert.ToString(SQL.Scalar("SELECT string_agg(id::text, ',') FROM apps WHERE id IN ({0}, {1}, {2})", CommandFlags.Parameters, plans[0], plans[1], plans[2])));
            }
            finally
            {
                SQL.Execute("DELETE FROM apps WHERE id IN ({0}, {1}, {2})", CommandFlags.Parameters, plans[0], plans[1], plans[2]);
            }
        }

        [Fact]
        public void RangeControlAboveTheDiaryShowsEachDaysBookingsAndTakesTheDiaryToTheDayClicked()
        {
            DateTime day = DateTime.Today.AddDays(5), at9 = day.AddHours(9);
            long patient = PatientBookedAt(at9, "Rana", "Ranged", "");
            try
            {
                using (frmMain main = OpenDiary())
                {
                    ucDiaryFrame diary = main.GetDiaryFrame();
                    var range = (MyRangeControl)Field(diary, "m_rangeControl");
                    var client = (MySchedulerRangeControlClient)Field(diary, "m_schedulerRangeControlClient");
                    // The strip's days load asynchronously, so the test waits for the data list to
                    // fill.
                    RecordsTests.WaitFor(() => ((System.Collections.IList)Field(client, "m_data")).Count > 0, "the range control's days");
                    var days = (System.Collections.IList)Field(client, "m_data");
                    // The strip starts on the Monday of the week before today and follows the diary's days.
                    DateTime first = ((List<DateTime>)Field(client, "m_dates"))[0];
                    Assert.Equal(DayOfWeek.Monday, first.DayOfWeek);
                    // The diary opens on today, and the strip's selection follows it.
                    RecordsTests.WaitFor(() => Equals(range.SelectedRange.Minimum, DateTime.Today), "the strip's range on the diary's day");

                    // The booked half hour is in ADM's bar of its day.
                    object dayInfo = days[(day - first).Days];
                    // Each day's BarGraph holds one bar per resource, reached through private
                    // members.
                    var bars = (System.Collections.IList)dayInfo.GetType().GetProperty("BarGraph", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dayInfo);
                    object admBar = bars.Cast<object>().Single(b => Equals(b.GetType().GetField("ResourceId", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(b), AdmID));
                    var booked = (List<TimeInterval>)admBar.GetType().GetProperty("Appointments", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(admBar);
                    // The booked 9:00 to 9:30 ends at 9:30.
                    Assert.Equal(new[] { at9.AddMinutes(30) }, booked.Select(t => t.End));

                    // A click on the day's column takes the diary there.
                    int x = (int)(((day - first).TotalDays + 0.5) * range.Width / days.Count);
                    typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(range, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 30, 0) });
                    Assert.Equal(day, Scheduler(diary).Start);

                    // Renders the strip into a new bitmap of its size; the caller disposes it.
                    Func<System.Drawing.Bitmap> draw = () =>
                    {
                        var strip = new System.Drawing.Bitmap(range.Width, range.Height);
                        range.DrawToBitmap(strip, new System.Drawing.Rectangle(0, 0, range.Width, range.Height));
                        return strip;
                    };
                    // With every staff column cleared from the diary, the strip still draws.
                    ((ToolStripMenuItem)Field(diary, "miSelectNone")).PerformClick();
                    // Drawing with no staff shown must not throw; all staff columns are shown
                    // again afterwards.
                    draw().Dispose();
                    ((ToolStripMenuItem)Field(diary, "miSelectAll")).PerformClick();

                    // With the bar of bookings no staff member has shown too, the day still draws the staff bars' bookings.
                    client.GetType().GetProperty("ShowUnassignedResource", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(client, true);
                    using (var bmp = draw())
                    {
                        // The day's column bounds use integer division, e.g. index 12 of 35 on 700
                        // px gives 240 to 260.
                        int left = (day - first).Days * range.Width / days.Count, right = ((day - first).Days + 1) * range.Width / days.Count;
                        // Some pixel in the day's column must be RoyalBlue, the colour expected
                        // for the staff bars' bookings.
                        Assert.Contains(Enumerable.Range(left, right - left).SelectMany(px => Enumerable.Range(0, range.Height).Select(py => bmp.GetPixel(px, py).ToArgb())), c => c == System.Drawing.Color.RoyalBlue.ToArgb());
                    }
                }
            }
            finally
            {
                // The patient's appointment and record are removed even when an assertion fails.
                SQL.Execute("DELETE FROM appointment WHERE per_id = {0}", CommandFlags.Parameters, patient);
                SQL.Execute("DELETE FROM per WHERE id = {0}", CommandFlags.Parameters, patient);
            }
        }
    }
}
