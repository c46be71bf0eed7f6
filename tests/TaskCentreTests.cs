/*
 * Drives the task centre and staff messaging from the main form's ribbon, using the ReportsTests
 * helpers to log on, read private controls by name, answer the dialogs a click opens and query the
 * database. Each test seeds rows with SQL, clicks ribbon items or menu entries, and then checks
 * both the visible grid or window and the stored rows. Every test's finally block empties the task
 * or msg table, so a failed assertion leaves no rows behind to change the lists the next test
 * expects.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Xunit;
using static Tests.ReportsTests;

namespace Tests
{
    /// <summary>The task centre as the ribbon's My Tasks shows it, logged on as ADM.</summary>
    public class TaskCentreTests
    {
        /// <summary>
        /// Reads the name cell of each row in display order, so assertions compare exactly what the
        /// list shows, order included.
        /// </summary>
        private static string[] Names(GridControl grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["name"].Value).ToArray();
        }

        [Fact]
        public void MyTasksShowsTheDueTasksAndMarksCompletesAndDeletesThem()
        {
            // Four tasks cover each filter: an overdue reminder and one with no reminder (both
            // due), one due in 30 days (future), and one for staff member XYZ, which no checkbox
            // below ever brings into ADM's list.
            Sql("INSERT INTO task (record_type, record_id, text, staff, reminder_time) VALUES " +
                "(0, 0, 'Call the lab', 'ADM', now() - interval '1 hour'), (0, 0, 'Order gloves', 'ADM', NULL), " +
                "(0, 0, 'Next month', 'ADM', now() + interval '30 days'), (0, 0, 'Not mine', 'XYZ', NULL)");
            try
            {
                using (frmMain main = LogOn())
                {
                    main.FindRibbonItem("bbiShowMyTasks").PerformClick();
                    ucTaskCentre centre = main.TaskCentre;
                    // The centre sits two levels down inside its hosting frame, and that frame is
                    // what becomes visible.
                    Assert.True(centre.Parent.Parent.Visible);
                    var grid = (GridControl)Field(centre, "gridControl1");
                    // Only the two due tasks of the logged-on user are listed; the future one and
                    // XYZ's are left out.
                    Assert.Equal(new[] { "Order gloves", "Call the lab" }, Names(grid));

                    // Mark as Completed: the task is done and leaves the list (completed ones are hidden).
                    grid.CurrentCell = grid.Rows[1].Cells["name"];
                    ((ToolStripMenuItem)Field(centre, "miMarkTaskCompleted")).PerformClick();
                    // Sql returns the raw column value, so the boolean done column is compared
                    // with true.
                    Assert.Equal(true, Sql("SELECT done FROM task WHERE text = 'Call the lab'"));
                    Assert.Equal(new[] { "Order gloves" }, Names(grid));

                    // Delete asks first; No keeps the task, Yes deletes it.
                    grid.CurrentCell = grid.Rows[0].Cells["name"];
                    // WithWindows runs the click, lets the handler answer each box it opens, and
                    // returns the texts of those boxes.
                    var boxes = WithWindows(((ToolStripMenuItem)Field(centre, "miDeleteTask")).PerformClick, box => box.DialogResult = DialogResult.No);
                    Assert.Equal(new[] { "Are you sure you want to delete this task?" }, boxes);
                    Assert.Equal(new[] { "Order gloves" }, Names(grid));
                    WithWindows(((ToolStripMenuItem)Field(centre, "miDeleteTask")).PerformClick, box => box.DialogResult = DialogResult.Yes);
                    Assert.Empty(Names(grid));
                    // count(*) comes back as a 64-bit value, hence 0L and not 0.
                    Assert.Equal(0L, Sql("SELECT count(*) FROM task WHERE text = 'Order gloves'"));

                    // Show Future and Show Completed bring the others back.
                    ((CheckBox)Field(centre, "cbShowFuture")).Checked = true;
                    ((CheckBox)Field(centre, "cbShowCompleted")).Checked = true;
                    // Call the lab returns as a completed task and Next month as a future one;
                    // Order gloves was deleted, and Not mine is still hidden because it belongs to
                    // XYZ.
                    Assert.Equal(new[] { "Call the lab", "Next month" }, Names(grid));
                }
            }
            finally
            {
                Sql("DELETE FROM task");
            }
        }

        [Fact]
        public void NewTaskSavesTheTaskForTheCheckedStaffMemberAndMyTasksListsIt()
        {
            try
            {
                using (frmMain main = LogOn())
                {
                    main.FindRibbonItem("bbiShowMyTasks").PerformClick();
                    var grid = (GridControl)Field(main.TaskCentre, "gridControl1");
                    // The handler gets the task editor that New Task opens; the box raised by its
                    // first OK is collected in boxes.
                    var boxes = WithWindows(main.FindRibbonItem("bbiNewTask").PerformClick, editor =>
                    {
                        var task = Assert.IsType<frmMiniEditorTask>(editor);
                        task.edName.Text = "Ring the lab";
                        ((DateEdit)Field(task, "edReminder")).EditValue = DateTime.Now.AddMinutes(-5);
                        // No staff member chosen: the editor's own message, and it stays open.
                        ((Button)Field(task, "btOK")).PerformClick();
                        // A failed validation leaves the editor open, so the second OK below acts
                        // on the same form.
                        Assert.False(task.IsDisposed);
                        var list = task.ucStaffCheckedListBox1.lbxStaffList;
                        // Finds the ADM entry by its text rather than by position, since the staff
                        // list may hold other members.
                        list.SetItemChecked(list.Items.Cast<ListBoxItem>().ToList().FindIndex(i => i.Text == "ADM"), true);
                        ((Button)Field(task, "btOK")).PerformClick();
                    });
                    // Exactly one box appears, the one for the missing staff member; the second OK
                    // saves without a message.
                    Assert.Equal(new[] { "Please correct highlighted data and re-save." }, boxes);
                    Assert.Equal(new[] { "Ring the lab" }, Names(grid));
                    // The staff link is stored in task_staff, and this join confirms the checked
                    // member's username.
                    Assert.Equal("ADM", Sql("SELECT s.username FROM task_staff ts JOIN staff s ON s.id = ts.staff_id JOIN task t ON t.id = ts.task_id WHERE t.text = 'Ring the lab'"));

                    // Edit: the editor shows the stored task; a new description is stored in its place.
                    grid.CurrentCell = grid.Rows[0].Cells["name"];
                    WithWindows(((ToolStripMenuItem)Field(main.TaskCentre, "miEditTask")).PerformClick, editor =>
                    {
                        var task = (frmMiniEditorTask)editor;
                        Assert.Equal("Ring the lab", task.edName.Text);
                        task.edName.Text = "Ring the lab again";
                        var list = task.ucStaffCheckedListBox1.lbxStaffList;
                        list.SetItemChecked(list.Items.Cast<ListBoxItem>().ToList().FindIndex(i => i.Text == "ADM"), true);
                        ((Button)Field(task, "btOK")).PerformClick();
                    });
                    // The grid shows the new description in place of the old one.
                    Assert.Equal(new[] { "Ring the lab again" }, Names(grid));
                    // A single row after the edit shows the edit updated the existing task rather
                    // than adding another.
                    Assert.Equal(1L, Sql("SELECT count(*) FROM task"));
                }
            }
            finally
            {
                Sql("DELETE FROM task");
            }
        }

        private class PatientLinkPlugin : CO_Plugin.INoteLinkablePlugin
        {
            /// <summary>
            /// Holds the key from the last ExecuteNoteLink call, or null if the link was never run.
            /// </summary>
            public string Executed;
            public string Name => "Open patient";
            public System.Drawing.Image LinkIcon => null;
            public int LinkWidth => 32;
            public int LinkHeight => 32;
            public object Tag { get; set; }
            public bool SupportsLink(string TypeName, int ContactType) => TypeName == "Patient";
            public void ExecuteNoteLink(string Key) { Executed = Key; }
        }

        /// <summary>
        /// Pumps the message loop until at least Count message editors exist and the newest is
        /// visible, then returns that newest one; the test fails after 30 seconds.
        /// </summary>
        private static frmMsgEditor WaitForMessageWindow(int Count)
        {
            for (DateTime end = DateTime.Now.AddSeconds(30); cMsgs.MsgEditorForms.Count < Count || !cMsgs.MsgEditorForms.Last().Visible; Application.DoEvents())
                Assert.True(DateTime.Now < end, "no message window");
            return cMsgs.MsgEditorForms.Last();
        }

        [Fact]
        public void SendMessageSendsToTheCheckedStaffMemberAndCheckMessagesShowsTheNewOnes()
        {
            // Two extra staff members at clinic 1 act as recipients and as a sender; their ids are
            // read back for the checks below.
            CO_DB.SQL.Execute("INSERT INTO staff (clinic_id, username, name) VALUES (1, 'MS1', 'Mary Staff'), (1, 'JS1', 'John Staff')");
            long mary = Convert.ToInt64(Sql("SELECT id FROM staff WHERE username = 'MS1'"));
            long john = Convert.ToInt64(Sql("SELECT id FROM staff WHERE username = 'JS1'"));
            try
            {
                using (frmMain main = LogOn())
                {
                    main.FindRibbonItem("bbiSendMessage").PerformClick();
                    frmMsgEditor frm = WaitForMessageWindow(1);
                    Assert.Equal("New Message", frm.Text);
                    Assert.Equal("Administrator", ((Control)Field(frm, "edFrom")).Text);

                    // Closing a written message asks first; No keeps it open.
                    frm.MessageText = "The lab called back";
                    // Closing with text already typed asks for confirmation; answering No cancels
                    // the close.
                    var boxes = WithWindows(frm.Close, box => box.DialogResult = DialogResult.No);
                    Assert.Equal(new[] { "Are you sure you want to abandon this message?" }, boxes);
                    Assert.False(frm.IsDisposed);

                    // Mary and John are checked in the To list; Send stores the message for each of them and closes.
                    var list = ((ucStaffCheckedListBox)Field(frm, "ucStaffCheckedListBox1")).lbxStaffList;
                    foreach (long id in new[] { mary, john })
                        list.SetItemChecked(list.Items.Cast<ListBoxItem>().ToList().FindIndex(i => i.ItemID == id), true);
                    ((Button)Field(frm, "btOK")).PerformClick();
                    Assert.True(frm.IsDisposed, "still open");
                    // The message to Mary is stored with ADM, the logged-on user, as its sender.
                    Assert.Equal("The lab called back", Sql("SELECT text FROM msg WHERE to_staff_id = {0} AND from_staff_id = (SELECT id FROM staff WHERE username = 'ADM')", mary));
                    Assert.Equal(1L, Sql("SELECT count(*) FROM msg WHERE to_staff_id = {0} AND text = 'The lab called back'", john));

                    // With no one checked, Send sends nothing and closes.
                    main.FindRibbonItem("bbiSendMessage").PerformClick();
                    frm = WaitForMessageWindow(1);
                    frm.MessageText = "To nobody";
                    ((Button)Field(frm, "btOK")).PerformClick();
                    Assert.True(frm.IsDisposed, "still open");
                    // The total is still the two messages sent to Mary and John, so Send with no
                    // recipient stored nothing.
                    Assert.Equal(2L, Sql("SELECT count(*) FROM msg"));

                    // A message to ADM sent on tomorrow is not new yet; a message from Mary then opens, and reads as read.
                    main.FindRibbonItem("bbiSendMessage").PerformClick();
                    frm = WaitForMessageWindow(1);
                    // SingleRecipient addresses the message to ADM directly, without going through
                    // the To list.
                    frm.SingleRecipient = Convert.ToInt64(Sql("SELECT id FROM staff WHERE username = 'ADM'"));
                    frm.MessageText = "Tomorrow";
                    ((RadioGroup)Field(frm, "rgWhenToSend")).SelectedIndex = 1;
                    ((DateEdit)Field(frm, "edSendDate")).DateTime = DateTime.Now.AddDays(1);
                    ((Button)Field(frm, "btOK")).PerformClick();
                    // Choosing the second send option with tomorrow's date stores a send_date
                    // later than now.
                    Assert.Equal(1L, Sql("SELECT count(*) FROM msg WHERE text = 'Tomorrow' AND send_date > now()"));
                    // The message to ADM is not due yet, so Check Messages reports that nothing is
                    // new.
                    boxes = WithWindows(main.FindRibbonItem("bbiCheckMessages").PerformClick);
                    Assert.Equal(new[] { "There are no new messages." }, boxes);
                    // Inserted straight into msg, an urgent message from Mary to ADM that is due
                    // at once.
                    CO_DB.SQL.Execute("INSERT INTO msg (record_type, record_id, text, from_staff_id, to_staff_id, urgent_flag) " +
                        "SELECT 0, 0, 'Please ring Mrs Smith', {0}, id, 'Y' FROM staff WHERE username = 'ADM'", CO_DB.CommandFlags.Parameters, mary);
                    main.FindRibbonItem("bbiCheckMessages").PerformClick();
                    frm = WaitForMessageWindow(1);
                    Assert.Equal("Message From:  Mary Staff", frm.Text);
                    Assert.Equal("Please ring Mrs Smith", frm.MessageText);
                    Assert.True(((CheckBox)Field(frm, "cbUrgent")).Checked, "not urgent");
                    // Opening the message changes its received_state to R.
                    Assert.Equal("R", Sql("SELECT received_state FROM msg WHERE from_staff_id = {0}", mary));

                    // Reply empties the text for typing, from the logged-on staff member to Mary.
                    ((Button)Field(frm, "btReply")).PerformClick();
                    Assert.Equal("", frm.MessageText);
                    // Reply also makes the notes box editable again after showing a received
                    // message.
                    Assert.False(((TextBox)Field(frm, "edNotes")).ReadOnly, "read-only");
                    Assert.Equal("Administrator", ((Control)Field(frm, "edFrom")).Text);
                    frm.MessageText = "Done";
                    ((Button)Field(frm, "btOK")).PerformClick();
                    Assert.True(frm.IsDisposed, "still open");
                    Assert.Equal(1L, Sql("SELECT count(*) FROM msg WHERE to_staff_id = {0} AND text = 'Done'", mary));

                    // A message linked to a patient shows the plug-in's link, which runs its action when clicked; OK and Cancel stay on the form.
                    var plugin = new PatientLinkPlugin();
                    cPluginRepository.Register("PatientLink", plugin);
                    // The message's record type is 2 and its record id is 1; the registered
                    // plug-in's link is expected on it.
                    CO_DB.SQL.Execute("INSERT INTO msg (record_type, record_id, text, from_staff_id, to_staff_id) " +
                        "SELECT 2, 1, 'See the patient', {0}, id FROM staff WHERE username = 'ADM'", CO_DB.CommandFlags.Parameters, mary);
                    main.FindRibbonItem("bbiCheckMessages").PerformClick();
                    frm = WaitForMessageWindow(1);
                    var link = (LinkLabel)Field(frm, "lbLink1");
                    // The link label takes its caption from the plug-in's Name.
                    Assert.Equal(plugin.Name, link.Text);
                    // Descends from the form to the deepest child control under the middle of each
                    // control's preferred size, checking that a click there reaches the link, OK
                    // or Cancel itself and not another control covering it.
                    foreach (var c in new[] { link, (Control)Field(frm, "btOK"), (Control)Field(frm, "btCancel") })
                    {
                        // What a click on the middle of its text would land on.
                        var at = c.PointToScreen(new System.Drawing.Point(c.PreferredSize.Width / 2, c.PreferredSize.Height / 2));
                        Control hit = frm;
                        for (Control next; (next = hit.GetChildAtPoint(hit.PointToClient(at))) != null; ) hit = next;
                        Assert.True(hit == c, c.Name + " not shown");
                    }
                    // Calls the protected OnLinkClicked on the label to raise LinkClicked as a
                    // real click would.
                    typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                    // The plug-in receives the name it was registered under as its key.
                    Assert.Equal("PatientLink", plugin.Executed);
                    ((Button)Field(frm, "btCancel")).PerformClick();
                    Assert.True(frm.IsDisposed, "still open");

                    // My Messages shows the task centre.
                    main.FindRibbonItem("bbiShowMyMessages").PerformClick();
                    // My Messages shows the same task centre frame that My Tasks shows.
                    Assert.True(main.TaskCentre.Parent.Parent.Visible);
                }
            }
            finally
            {
                // Messages are removed before the two staff rows they refer to.
                Sql("DELETE FROM msg");
                Sql("DELETE FROM staff WHERE username IN ('MS1', 'JS1')");
            }
        }
    }
}
