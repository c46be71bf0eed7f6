using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClinicOffice;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Settings, tools and administration, each job driven from frmMain's ribbon after logging
    /// on as ADM / admin.
    /// </summary>
    public class AdminToolsTests
    {
        private static object Field(object o, string Name) => ClinicOfficeDbTests.Field(o, Name);
        private static void Call(object o, string Method) => HealthcodeJoinTests.Call(o, Method);

        /// <summary>
        /// Shows the main form and logs on through the log-on frame as ADM / admin (or the staff member given).
        /// </summary>
        internal static frmMain LogOn(string User = "ADM", string Password = "admin")
        {
            var main = new frmMain();
            cGlobals.MainForm = main;
            main.Show();
            main.MountFrame(eFrameType.Logon);
            LogOn(main, User, Password);
            return main;
        }

        /// <summary>Logs on through the log-on frame that the main form shows (at its start, or after Log Off).</summary>
        internal static void LogOn(frmMain Main, string User = "ADM", string Password = "admin")
        {
            var logon = Main.CurrentFrame;
            ((TextBox)Field(logon, "STAFF_USERNAME")).Text = User;
            ((TextBox)Field(logon, "STAFF_LAST_PASSWORD")).Text = Password;
            ((Button)Field(logon, "btLogon")).PerformClick();
            // A refused log-on leaves the log-on frame up, so a wrong user or password fails here.
            Assert.IsType<ucHomeFrame>(Main.CurrentFrame);
        }

        /// <summary>
        /// Clicks the ribbon item (or runs Open) and, while the modal form of type T that it opens is shown, calls Work
        /// on it once from a timer; Work returns true when it is done with the form. Other windows
        /// (message boxes) are closed and their texts collected in Boxes.
        /// </summary>
        private static T Work<T>(frmMain Main, string Item, Func<T, bool> Work, System.Collections.Generic.List<string> Boxes = null) where T : Form
        {
            return AdminToolsTests.Work(() => Main.FindRibbonItem(Item).PerformClick(), Work, Boxes);
        }

        private static T Work<T>(Action Open, Func<T, bool> Work, System.Collections.Generic.List<string> Boxes = null) where T : Form
        {
            // Open usually blocks in ShowDialog while the timers tick in that modal loop. If it
            // returns without a modal form, the timers are disposed before any Tick, seen stays
            // null and the assert below fails.
            T seen = null;
            Exception fault = null;
            // One timer answers the message boxes, the other works the form (Mono does not re-enter a timer's Tick).
            using (var boxes = new Timer { Interval = 100 })
            using (var timer = new Timer { Interval = 100 })
            {
                boxes.Tick += (s, e) =>
                {
                    // A box is matched by its type name and only while its DialogResult is None,
                    // so a box already answered but not yet gone is not counted twice.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None);
                    if (box == null)
                        return;
                    Boxes?.Add((string)Field(box, "msgbox_text"));
                    // Setting DialogResult ends the modal box, as if OK were clicked.
                    box.DialogResult = DialogResult.OK;
                };
                // The 30 s deadline is counted from before Open, so it covers the time the form
                // takes to appear.
                DateTime end = DateTime.Now.AddSeconds(30);
                timer.Tick += (s, e) =>
                {
                    try
                    {
                        if (DateTime.Now > end)
                        {
                            // The deadline: every window but the main form is closed, so the ShowDialog returns.
                            timer.Stop();
                            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is frmMain)).ToList())
                                f.Close();
                            throw new TimeoutException(typeof(T).Name + " was not done within 30 s.");
                        }
                        // Only a visible T is worked. A hidden or closing one is left alone until
                        // it shows or Open returns.
                        T frm = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                        // The "done" tag stops Work from running again on a form that is still
                        // closing while the timer goes on ticking.
                        if (frm == null || frm.Tag as string == "done")
                            return;
                        seen = frm;
                        // When Work returns false, the same form is offered again on the next
                        // tick, every 100 ms, until the deadline.
                        if (Work(frm))
                            frm.Tag = "done";
                    }
                    catch (Exception ex) { fault = ex; Application.OpenForms.OfType<T>().FirstOrDefault()?.Close(); }
                };
                boxes.Start();
                timer.Start();
                Open();
            }
            if (fault != null)
                throw fault;
            // Null here means no visible T was ever seen before Open returned.
            Assert.NotNull(seen);
            return seen;
        }

        [Fact]
        public void AboutShowsVersionDatabaseLicenceAndNetAndFadesOut()
        {
            using (var main = LogOn())
            {
                double shown = 0;
                frmAbout about = Work<frmAbout>(main, "bbiHelpAbout", f =>
                {
                    // The window fades in, so Work waits, returning false, until Opacity reaches
                    // 1.
                    if (f.Opacity < 1)
                        return false;
                    shown = f.Opacity;
                    // The picture click starts the fade-out that hides or disposes the window
                    // checked below.
                    Call(f, "pictureBox1_Click");
                    return true;
                });
                Assert.Equal(1, shown);
                Assert.True(about.IsDisposed || !about.Visible);
                Assert.Contains(Application.ProductVersion, ((Label)Field(about, "lbVersion")).Text);
                Assert.Contains("PostgreSQL", ((Label)Field(about, "lbDBVersion")).Text);
                Assert.Contains(cGlobals.DBName, ((Label)Field(about, "lbDBVersion")).Text);
                Assert.Equal("Licence: not activated", ((Label)Field(about, "lbLicense")).Text);
                Assert.Contains(Environment.Version.ToString(), ((Label)Field(about, "lbDotNet4Ver")).Text);
            }
        }

        [Fact]
        public void SwitchUserTakesOverTheSessionAndLogOffReturnsToTheLogOnFrame()
        {
            // last_password holds the hex SHA-256 of the password, so the log-on must hash 'pw'
            // the same way to match.
            CO_DB.SQL.Execute("INSERT INTO staff (clinic_id, username, name, last_password) VALUES (1, 'SW1', 'Second User', encode(sha256(convert_to('pw', 'UTF8')), 'hex'))");
            try
            {
                using (var main = LogOn())
                {
                    string refused = null;
                    Work<frmSwitchUser>(main, "bbiSwitchUser", f =>
                    {
                        ((Control)Field(f, "edUsername")).Text = "sw1";
                        ((Control)Field(f, "edPassword")).Text = "wrong";
                        Call(f, "btSwitchUser_Click");
                        refused = ((Control)Field(f, "lbLogonResult")).Text;
                        // A refused switch keeps the window open, so the second try runs on the
                        // same form.
                        Assert.True(f.Visible);
                        ((Control)Field(f, "edPassword")).Text = "pw";
                        Call(f, "btSwitchUser_Click");
                        return true;
                    });
                    Assert.Equal("The user name or password is not correct.", refused);
                    Assert.Equal("Second User", COLib.Staff.Current.Name);
                    Assert.Equal("Second User - Main Clinic", ((DevExpress.XtraBars.BarItem)Field(main, "barStaticItem2")).Caption);

                    main.FindRibbonItem("bbiLogOff").PerformClick();
                    Assert.IsType<ucLogonFrame_PGSQL>(main.CurrentFrame);
                    Assert.False(COLib.CO.LoggedOn);
                    Assert.Null(main.FindFrame(eFrameType.Home));
                    Assert.Equal("", ((DevExpress.XtraBars.BarItem)Field(main, "barStaticItem2")).Caption);
                }
            }
            finally
            {
                // The user is removed even when an assert fails, so other tests that count staff
                // rows still see only ADM.
                CO_DB.SQL.Execute("DELETE FROM staff WHERE username = 'SW1'");
            }
        }

        /// <summary>The licence server's stand-in, on a free port of this machine.</summary>
        internal static global::LicenseServer.LicenseServerStandIn LicenceServer()
        {
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return new global::LicenseServer.LicenseServerStandIn("http://127.0.0.1:" + port + "/LicenseServer/");
        }

        /// <summary>
        /// Help > Licence asks the licence server (its stand-in, at the address the setting names) for this
        /// computer's licence and shows the refusal; the licence details stay empty.
        /// </summary>
        [Fact]
        public void LicenceInfoAsksTheServerAndShowsItsRefusal()
        {
            string address = cGlobals.LicenseServerAddress;
            var boxes = new System.Collections.Generic.List<string>();
            ClinicalTests.WithoutSyncContext(() =>
            {
                using (var server = LicenceServer())
                using (var main = LogOn())
                {
                    try
                    {
                        // The address setting is global, so it is put back in the finally below
                        // for the other tests.
                        cGlobals.LicenseServerAddress = server.Url;
                        string header = null, licences = null;
                        Work<frmActivateOnlineCode>(main, "bbiHelpLicenseInfo", f =>
                        {
                            header = ((Control)Field(f, "lbHeader2")).Text;
                            Call(f, "lbMyLicenses_Click");
                            licences = ((Control)Field(f, "lbHeader2")).Text;
                            Call(f, "btOK_Click");
                            return true;
                        }, boxes);
                        Assert.Equal("The licence server refused: " + global::LicenseServer.LicenseServerStandIn.Refusal, header);
                        Assert.Equal(header, licences);
                        // The server is asked twice, once when the window opens and once by the My
                        // Licences click, and both show the same refusal.
                        Assert.Equal(2, server.Calls);
                        // The refusal goes to the header label only, never to a message box.
                        Assert.Empty(boxes);
                    }
                    finally { cGlobals.LicenseServerAddress = address; }
                }
            });
        }
        /// <summary>
        /// Tools > Advanced runs the typed SQL into the grid: a change is refused (the server's read-only
        /// message) unless "As administrator" is ticked.
        /// </summary>
        [Fact]
        public void AdvancedDatabaseOperationQueriesAndChangesOnlyAsAdministrator()
        {
            var boxes = new System.Collections.Generic.List<string>();
            try
            {
                using (var main = LogOn())
                {
                    int rows = -1;
                    Work<frmAdvDBOperation>(main, "bbiToolsAdvDB", f =>
                    {
                        var sql = (Control)Field(f, "edSQL");
                        var grid = (DataGridView)Field(f, "dataView1");
                        sql.Text = "SELECT username, name FROM staff ORDER BY id";
                        Call(f, "btExecuteSQL_Click");
                        // Only ADM is in staff when this runs, so the query fills one row.
                        rows = grid.Rows.Count;
                        Assert.Equal("ADM", grid.Rows[0].Cells[0].Value);
                        // Without "As administrator" the statement runs in a read-only
                        // transaction, and the refusal is the one box counted below.
                        sql.Text = "INSERT INTO options (name, value) VALUES ('AdvDBTest', 'x')";
                        Call(f, "btExecuteSQL_Click");
                        ((CheckBox)Field(f, "edAsAdmin")).Checked = true;
                        // Ticked, the same insert is run again and goes through.
                        Call(f, "btExecuteSQL_Click");
                        // The form is closed here, as returning true alone only stops Work from
                        // calling again.
                        f.Close();
                        return true;
                    }, boxes);
                    Assert.Equal(1, rows);
                }
                Assert.Single(boxes);
                Assert.Contains("read-only transaction", boxes[0]);
                Assert.True(COLib.CO.GetOptionsID("AdvDBTest") > 0);
                Assert.True(PracticeManager.cConnection.Default.AsAdmin);   // kept on the connection when the form closed
            }
            finally
            {
                CO_DB.SQL.Execute("DELETE FROM options WHERE name = 'AdvDBTest'");
                // AsAdmin stays on the shared default connection, so it is cleared here or later
                // tests would run as administrator.
                PracticeManager.cConnection.Default.AsAdmin = false;
            }
        }
        /// <summary>
        /// An unhandled error is shown, then the report window asks what the user was doing; OK mails the
        /// report to the clinic through the EmailSettings server, and a report that cannot be sent is told.
        /// </summary>
        [Fact]
        public void ErrorReportFromTheExceptionHandlerIsMailedAndAFailedSendIsTold()
        {
            var (listener, server, mail) = ClinicOfficeDbTests.StartSmtpStandIn();
            string emailSettings = CO_DB.SQL.Str("SELECT value FROM options WHERE name = 'EmailSettings'");
            long clinicID = COLib.CO.ClinicID;
            var handler = new cThreadExceptionHandler();
            Func<frmErrorSend, bool> report = f =>
            {
                ((Control)Field(f, "memoDesc")).Text = "Saving a patient";
                Call(f, "btOK_Click");
                return true;
            };
            try
            {
                // The report goes to the e-mail of clinic 1, which the RCPT TO line below checks.
                COLib.CO.ClinicID = 1;
                CO_DB.SQL.Execute("UPDATE options SET value = {0} WHERE name = 'EmailSettings'", CO_DB.CommandFlags.Parameters, "127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port);
                var boxes = new System.Collections.Generic.List<string>();
                Work(() => handler.Application_ThreadException(null, new System.Threading.ThreadExceptionEventArgs(new InvalidOperationException("boom"))), report, boxes);
                Assert.True(server.Join(5000));
                // The first box shows the exception's type name and message on two lines joined by
                // CRLF.
                Assert.Equal(new[] { "System.InvalidOperationException\r\nboom" }, boxes);
                Assert.Contains("RCPT TO:<clinic@localhost>", mail.ToString());
                Assert.Contains("Saving a patient", mail.ToString());
                Assert.Contains("System.InvalidOperationException: boom", mail.ToString());

                // Empty settings make the send fail, giving a second box after the error's own
                // box.
                CO_DB.SQL.Execute("UPDATE options SET value = '' WHERE name = 'EmailSettings'");
                boxes.Clear();
                Work(() => handler.HandleException(new InvalidOperationException("again")), report, boxes);
                Assert.Equal(2, boxes.Count);
                Assert.StartsWith("The error report could not be sent:", boxes[1]);
            }
            finally
            {
                // The saved settings and clinic are put back even when an assert fails.
                CO_DB.SQL.Execute("UPDATE options SET value = {0} WHERE name = 'EmailSettings'", CO_DB.CommandFlags.Parameters, emailSettings);
                COLib.CO.ClinicID = clinicID;
                listener.Stop();
            }
        }
        /// <summary>
        /// Help > Remote Support shows the hosted remote-support address, and Copy puts it on the clipboard.
        /// </summary>
        [Fact]
        public void RemoteSupportShowsTheAddressToCopy()
        {
            using (var main = LogOn())
            {
                string title = null, url = null;
                Work<frmHostedURL>(main, "bbiHelpRemote", f =>
                {
                    title = f.Text;
                    url = ((Control)Field(f, "edURL")).Text;
                    Call(f, "btCopy_Click");
                    Call(f, "btClose_Click");
                    return true;
                });
                Assert.Equal("Report Support", title);
                Assert.Equal("https://remote.vendor-support.example", url);
                Assert.Equal(url, Clipboard.GetText());
            }
        }

        private static void WaitFor(Func<bool> Done) => RecordsTests.WaitFor(Done, "the screen");

        private static T Find<T>(Control Parent) where T : Control
        {
            // Depth first, Parent itself before its children. Null when nothing under Parent is a
            // T.
            return Parent as T ?? Parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// View > Program Settings opens the system options (the admin forms of group 3): a value changed in
        /// the options form is saved to the options table; a form whose table is missing says it is unavailable.
        /// </summary>
        [Fact]
        public void ProgramSettingsSavesASystemOption()
        {
            using (var main = LogOn())
            {
                Form frm = null;
                // A group 3 form whose table does not exist, to see the unavailable state below.
                CO_DB.SQL.Execute("INSERT INTO tblForms (frm_group, frm_desc_admin, frm_table) VALUES (3, 'Missing', 'no_such_table')");
                try
                {
                    main.FindRibbonItem("bbiViewSettings").PerformClick();
                    WaitFor(() => (frm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "System Options")) != null && Find<ucClinicalForm>(frm) != null);
                    var grid = (DataGridView)Field(Find<ucClinicalForm>(frm), "m_grid");
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["name"].Value == "DataNoticeEmail");
                    grid.CurrentCell = row.Cells["value"];
                    // BeginEdit, editing control and EndEdit commit the value as typing into the
                    // cell would.
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "office@clinic.example";
                    grid.EndEdit();
                    ((Button)Field(Find<ucAdminFormAdapter>(frm), "btSave")).PerformClick();
                    Assert.Equal("office@clinic.example", CO_DB.SQL.Str("SELECT value FROM options WHERE name = 'DataNoticeEmail'"));

                    var forms = (DataGridView)Field(Find<ucAdminFormAdapter>(frm), "gridControl1");
                    // DataGridView throws when CurrentCell is set to a hidden cell, so the first
                    // visible cell of the row is taken.
                    forms.CurrentCell = forms.Rows[1].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    var status = (Label)Field(Find<ucAdminFormAdapter>(frm), "lbStatusText");
                    Assert.True(status.Visible);
                    Assert.Equal("This form is unavailable until you save at least one contact.", status.Text);
                    Assert.False(((Button)Field(Find<ucAdminFormAdapter>(frm), "btSave")).Visible);
                }
                finally
                {
                    frm?.Close();
                    CO_DB.SQL.Execute("DELETE FROM tblForms WHERE frm_table = 'no_such_table'");
                    // DataNoticeEmail is reset to empty, which is taken to be its value before the
                    // test.
                    CO_DB.SQL.Execute("UPDATE options SET value = '' WHERE name = 'DataNoticeEmail'");
                }
            }
        }

        /// <summary>
        /// The log-on frame's check, with no e-mail settings, tells the user and opens the system options.
        /// </summary>
        [Fact]
        public void CheckWithoutEmailSettingsOpensTheSystemOptions()
        {
            using (var main = LogOn())
            {
                var boxes = new System.Collections.Generic.List<string>();
                // Own timer instead of Work, as no form of a known type is worked: it only answers
                // boxes and, past 30 s, closes any modal form.
                using (var timer = new Timer { Interval = 100 })
                {
                    DateTime end = DateTime.Now.AddSeconds(30);
                    timer.Tick += (s, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None);
                        if (box != null)
                        {
                            boxes.Add((string)Field(box, "msgbox_text"));
                            box.DialogResult = DialogResult.OK;
                        }
                        else if (DateTime.Now > end)
                            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                                f.Close();
                    };
                    timer.Start();
                    // The click returns only once the box has been answered by the timer above.
                    main.FindRibbonItem("bbiToolsCheckDB").PerformClick();
                }
                Form frm = null;
                // The options window stays open after the click, so it is waited for and closed
                // here.
                WaitFor(() => (frm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "System Options")) != null);
                frm.Close();
                Assert.Single(boxes);
            }
        }

        /// <summary>
        /// Tools > Audit Trail: a custom audit with no table ticked is refused with the code's message; with
        /// tables ticked, OK keeps the pick and writes one audit row a table.
        /// </summary>
        [Fact]
        public void AuditTrailAuditsTheTablesPicked()
        {
            var boxes = new System.Collections.Generic.List<string>();
            try
            {
                using (var main = LogOn())
                {
                    bool stayedOpen = false;
                    Work<frmAuditSettings>(main, "bbiToolsAuditTrail", f =>
                    {
                        ((CheckBox)Field(f, "rbCustom")).Checked = true;
                        Call(f, "btOK_Click");
                        stayedOpen = f.Visible;
                        var tables = (CheckedListBox)Field(f, "clbTables");
                        tables.SetItemChecked(tables.Items.IndexOf("per"), true);
                        tables.SetItemChecked(tables.Items.IndexOf("staff"), true);
                        Call(f, "btOK_Click");
                        return true;
                    }, boxes);
                    Assert.True(stayedOpen);
                }
                Assert.Equal(new[] { "No tables selected." }, boxes);
                // The picked tables are kept in the order listed, joined by a pipe.
                Assert.Equal("per|staff", CO_DB.SQL.Str("SELECT TextValue FROM Settings WHERE Setting = 'AuditTables'"));
                // One config_trans row per picked table, named audit_ plus the table. The ORDER BY
                // keeps the joined text stable.
                Assert.Equal("audit_per,audit_staff", CO_DB.SQL.Str("SELECT string_agg(TableName, ',' ORDER BY TableName) FROM config_trans"));
            }
            finally
            {
                CO_DB.SQL.Execute("DELETE FROM config_trans");
                CO_DB.SQL.Execute("UPDATE Settings SET TextValue = NULL WHERE Setting = 'AuditTables'");
            }
        }

        /// <summary>
        /// Tools > Access Codes shows the active patient with a new access code; the customer reference typed is
        /// saved, the code button makes another code, and with no patient the window keeps the patient and
        /// clears the code.
        /// </summary>
        [Fact]
        public void AccessCodesShowTheActivePatientsCodeAndKeepTheReference()
        {
            long id = Convert.ToInt64(CO_DB.SQL.Scalar("INSERT INTO per (kind, clinic_id, code, firstname, lastname, dob) VALUES ('P', 1, 'AC1', 'Ann', 'Code', '1980-02-01') RETURNING id"));
            try
            {
                using (var main = LogOn())
                {
                    main.SetActivePatient(id, "Ann Code", false);
                    // The window is not modal, so the click returns with it still open.
                    main.FindRibbonItem("bbiAccessCodeGen").PerformClick();
                    var frm = Application.OpenForms.OfType<frmAccessCodeGen>().Single();
                    string code = ((Control)Field(frm, "edAccessCode")).Text;
                    Assert.StartsWith("AC1 Ann Code  (", ((Control)Field(frm, "lbPerName")).Text);
                    // A code is eight upper-case hex digits.
                    Assert.Matches("^[0-9A-F]{8}$", code);
                    ((Control)Field(frm, "edCustRef")).Text = "REF9";
                    // The reference is saved as it is typed, with no OK.
                    Assert.Equal("REF9", CO_DB.SQL.Str("SELECT ref_customer FROM per WHERE id = {0}", CO_DB.CommandFlags.Parameters, id));
                    HealthcodeJoinTests.Call(frm, "edAccessCode_ButtonClick");
                    Assert.NotEqual(code, ((Control)Field(frm, "edAccessCode")).Text);

                    main.SetNoActivePatient();
                    main.FindRibbonItem("bbiAccessCodeGen").PerformClick();
                    // A second click reuses the one open window instead of opening another.
                    Assert.Same(frm, Application.OpenForms.OfType<frmAccessCodeGen>().Single());
                    Assert.Equal("", ((Control)Field(frm, "edAccessCode")).Text);
                    Assert.StartsWith("AC1 Ann Code  (", ((Control)Field(frm, "lbPerName")).Text);
                    frmAccessCodeGen.CloseAccessCodeGen();
                    Assert.Empty(Application.OpenForms.OfType<frmAccessCodeGen>());
                }
            }
            finally
            {
                CO_DB.SQL.Execute("DELETE FROM per WHERE id = {0}", CO_DB.CommandFlags.Parameters, id);
            }
        }
            /// <summary>
        /// View > Access Groups: a new group (an empty name is refused first) gets No Access to the patients'
        /// screen and a member; logged on, that member gets the insufficient-access message there, and other screens open.
        /// </summary>
        [Fact]
        public void AccessGroupRightKeepsItsMemberOutOfAScreen()
        {
            CO_DB.SQL.Execute("INSERT INTO staff (clinic_id, username, name, last_password) VALUES (1, 'AG1', 'Group Member', encode(sha256(convert_to('pw', 'UTF8')), 'hex'))");
            try
            {
                System.Collections.Generic.List<string> boxes;
                using (var main = LogOn())
                    boxes = ReportsTests.WithWindows(() => main.FindRibbonItem("bbiViewAccessGroups").PerformClick(), f =>
                    {
                        ((Button)Field(f, "btAddGroup")).PerformClick();
                        ((TextBox)Field(f, "txtNewGroup")).Text = "Reception AG";
                        ((Button)Field(f, "btAddGroup")).PerformClick();
                        var grid = Find<DevExpress.XtraVerticalGrid.VGridControl>((Control)Field(f, "ucAccess"));
                        // The vertical grid's editor combo is found through the row kept in its
                        // Tag.
                        grid.Controls.OfType<ComboBox>().Single(c => ((DevExpress.XtraVerticalGrid.Rows.BaseRow)c.Tag).Name == "LookUpFrameType_Patients").SelectedItem = "No_Access";
                        var members = (CheckedListBox)Field(f, "clbMembers");
                        members.SetItemChecked(members.Items.IndexOf("AG1 - Group Member"), true);
                        ((Button)Field(f, "btSave")).PerformClick();
                    });
                Assert.Equal(new[] { "Please enter a new, unique name for the group." }, boxes);
                long group = Convert.ToInt64(CO_DB.SQL.Scalar("SELECT id FROM access_group WHERE name = 'Reception AG'"));
                Assert.Equal(group, Convert.ToInt64(CO_DB.SQL.Scalar("SELECT access_group_id FROM staff WHERE username = 'AG1'")));
                // systabs keeps the access level per group and frame type.
                Assert.Equal((int)eAccessLevel.No_Access, Convert.ToInt32(CO_DB.SQL.Scalar("SELECT resource FROM systabs WHERE group_id = {0} AND lookupframetype = {1}",
                    CO_DB.CommandFlags.Parameters, group, (int)eFrameType.Patients)));

                using (var main = LogOn("AG1", "pw"))
                {
                    boxes = ReportsTests.WithWindows(() => main.MountFrame(eFrameType.Patients));
                    Assert.Equal(new[] { "You have insufficient access rights to open the Patients folder." }, boxes);
                    // A refused mount leaves the home frame in place.
                    Assert.IsType<ucHomeFrame>(main.CurrentFrame);
                    main.MountFrame(eFrameType.Items);
                    Assert.IsType<ucGridItems>(main.CurrentFrame);
                }
            }
            finally
            {
                CO_DB.SQL.Execute("DELETE FROM staff WHERE username = 'AG1'");
                CO_DB.SQL.Execute("DELETE FROM access_group WHERE name = 'Reception AG'");
            }
        }
            /// <summary>
        /// Tools > Script Editor: the supervisor writes the terminate script and saves it to user_scripts, where the
        /// editor finds it again; a staff member who is no supervisor may not edit or save.
        /// </summary>
        [Fact]
        public void ScriptEditorSavesAScriptAndOnlyTheSupervisorMayEdit()
        {
            const string script = "MessageBox.Show(\"Goodbye\");";
            DevExpress.XtraTreeList.Nodes.TreeListNode Terminate(Form f)
            {
                var tree = (DevExpress.XtraTreeList.TreeList)Field(f, "treeList1");
                // Focusing the node loads that class's script into the memo.
                return tree.FocusedNode = tree.Nodes.Single(n => (string)n.GetValue("class_name") == ScriptManager.EventClassTerminate);
            }
            CO_DB.SQL.Execute("INSERT INTO staff (clinic_id, username, name, last_password) VALUES (1, 'SC1', 'Not Supervisor', encode(sha256(convert_to('pw', 'UTF8')), 'hex'))");
            try
            {
                string shown = null;
                using (var main = LogOn())
                {
                    ReportsTests.WithWindows(() => main.FindRibbonItem("bbiToolsScriptEditor").PerformClick(), f =>
                    {
                        Terminate(f);
                        ((Control)Field(f, "memoScript")).Text = script;
                        ((Button)Field(f, "btSave")).PerformClick();
                    });
                    Assert.Equal(script, CO_DB.SQL.Str("SELECT data_desc FROM user_scripts WHERE class_name = {0}", CO_DB.CommandFlags.Parameters, ScriptManager.EventClassTerminate));
                    ReportsTests.WithWindows(() => main.FindRibbonItem("bbiToolsScriptEditor").PerformClick(), f =>
                    {
                        Terminate(f);
                        shown = ((Control)Field(f, "memoScript")).Text;
                    });
                    Assert.Equal(script, shown);
                }
                bool saveEnabled = true;
                using (var main = LogOn("SC1", "pw"))
                    ReportsTests.WithWindows(() => main.FindRibbonItem("bbiToolsScriptEditor").PerformClick(), f => saveEnabled = ((Control)Field(f, "btSave")).Enabled);
                Assert.False(saveEnabled);
            }
            finally
            {
                CO_DB.SQL.Execute("DELETE FROM staff WHERE username = 'SC1'");
                // All user scripts are removed, as the test assumes there were none before it.
                CO_DB.SQL.Execute("DELETE FROM user_scripts");
            }
        }
            /// <summary>
        /// Tools > Restore puts back a backup of the database, and a change made since is gone; answering No to
        /// its question leaves the data as it is.
        /// </summary>
        [Fact]
        public void RestoreFromToolsPutsBackABackup()
        {
            // A unique temp name, so runs do not share or overwrite a backup file.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".backup");
            Func<long> changes = () => Convert.ToInt64(CO_DB.SQL.Scalar("SELECT count(*) FROM options WHERE name = 'AfterBackup21'"));
            try
            {
                // The backup is taken before the marker row is added, so a restore removes the
                // row.
                PostgreSQLDB.cPgBackup.Backup(file);
                CO_DB.SQL.Execute("INSERT INTO options (name, value) VALUES ('AfterBackup21', 'x')");
                using (var main = LogOn())
                {
                    // Answering No leaves the data as it is, so the marker is still there.
                    var boxes = ReportsTests.WithWindows(() => main.FindRibbonItem("bbiToolsRestore").PerformClick(), ReportsTests.FileName(file), box => box.DialogResult = DialogResult.No);
                    Assert.Equal(new[] { "Replace the data in " + cGlobals.DBName + " with this backup?" }, boxes);
                    Assert.Equal(1, changes());
                    boxes = ReportsTests.WithWindows(() => main.FindRibbonItem("bbiToolsRestore").PerformClick(), ReportsTests.FileName(file));
                    // The confirmation is the last box, after the question.
                    Assert.Equal("The backup has been restored.", boxes.Last());
                    Assert.Equal(0, changes());
                }
            }
            finally
            {
                System.IO.File.Delete(file);
                // Removed here too, in case the restore did not run.
                CO_DB.SQL.Execute("DELETE FROM options WHERE name = 'AfterBackup21'");
            }
        }
    }
}
