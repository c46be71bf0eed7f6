/*
 * Drives the log-on frame, the backup and restore, and the File menu's check against the
 * PostgreSQL test database, answering their message boxes from a WinForms timer. Field reads
 * private members by reflection so the tests can reach the frame's controls. AnswerBoxes runs an
 * action and gives each Mono message box it finds the next queued answer. Scalar runs
 * parameterised SQL on its own connection, and StartSmtpStandIn provides a one-connection SMTP
 * listener whose captured text the check test reads. The backup and check tests change shared
 * state (backup folder, debug mode, options rows, clinic ID) and put it back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClinicOffice;
using Devart.Data.PostgreSql;
using PostgreSQLDB;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Log-on, backup and check against the test database that 003_ClinicOffice/sql/setup-db.sh creates.
    /// </summary>
    public class ClinicOfficeDbTests
    {
        /// <summary>
        /// Only instance fields visible on the runtime type are searched; a wrong name makes
        /// GetField return null, so GetValue throws NullReferenceException.
        /// </summary>
        internal static object Field(object o, string Name)
        {
            return o.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// Runs Action and answers each message box it shows, in order; gives back the boxes' texts
        /// (Mono's message box keeps its text in msgbox_text).
        /// </summary>
        internal static List<string> AnswerBoxes(Action Action, params DialogResult[] Answers)
        {
            var texts = new List<string>();
            var answers = new Queue<DialogResult>(Answers);
            // A modal box runs its own message loop inside Action, so the timer still ticks on the
            // UI thread while Action has not returned.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The box must be visible and still have DialogResult None, so a box already
                    // answered but not yet closed is not read or answered twice.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None);
                    if (box == null)
                        return;
                    texts.Add((string)Field(box, "msgbox_text"));
                    // Setting DialogResult closes the modal box. When the queue is empty, each
                    // further box gets Cancel, so an unexpected box still closes: with two answers
                    // and three boxes, the third is cancelled and texts holds three entries.
                    box.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.Cancel;
                };
                timer.Start();
                // Action runs synchronously, so texts is complete when it returns; disposing the
                // timer then stops the ticks.
                Action();
            }
            return texts;
        }

        [Fact]
        public void LogOnAsSeededStaffMountsHomeAndBadEntriesStay()
        {
            COLib.CO.LoggedOn = false;   // another test class may have left a session logged on
            using (var main = new frmMain())
            {
                cGlobals.MainForm = main;
                main.Show();
                main.MountFrame(eFrameType.Logon);
                var logon = (ucLogonFrame_PGSQL)main.CurrentFrame;
                var user = (TextBox)Field(logon, "STAFF_USERNAME");
                var password = (TextBox)Field(logon, "STAFF_LAST_PASSWORD");
                var btLogon = (Button)Field(logon, "btLogon");
                // Each control a user works with lies inside the frame, no visible control above it
                // overlaps it, and a label's text fits its bounds.
                foreach (string name in new[] { "Logo", "DATABASE_NAME", "lbManage", "btConnect", "Description", "STAFF_USERNAME", "STAFF_LAST_PASSWORD", "btLogon" })
                {
                    var c = (Control)Field(logon, name);
                    Assert.True(c.Visible && logon.ClientRectangle.Contains(c.Bounds), name + " at " + c.Bounds);
                    // Controls earlier in the Controls collection sit above later ones in z-order,
                    // so TakeWhile gathers exactly those drawn over c.
                    foreach (Control above in logon.Controls.Cast<Control>().TakeWhile(o => o != c).Where(o => o.Visible))
                        Assert.False(above.Bounds.IntersectsWith(c.Bounds), name + " lies under " + above.Name);
                    if (c is Label)
                        Assert.True(c.PreferredSize.Width <= c.Width && c.PreferredSize.Height <= c.Height, name + "'s text is cut");
                }

                user.Text = "";
                // An empty username must raise exactly one box, with the localised bad-username
                // text.
                Assert.Equal(new[] { Program_Settings_v4.Loc.s("Logon_BadUsername") }, AnswerBoxes(btLogon.PerformClick, DialogResult.OK));
                user.Text = "adm";
                password.Text = "wrong";
                Assert.Equal(new[] { Program_Settings_v4.Loc.s("Logon_BadPassword") }, AnswerBoxes(btLogon.PerformClick, DialogResult.OK));
                // After both failures the same frame instance stays mounted and no session is
                // opened.
                Assert.Same(logon, main.CurrentFrame);
                Assert.False(COLib.CO.LoggedOn);

                password.Text = "admin";
                // No answers are queued, so any box shown here would be cancelled and recorded,
                // and the Empty check would fail.
                Assert.Empty(AnswerBoxes(btLogon.PerformClick));
                Assert.IsType<ucHomeFrame>(main.CurrentFrame);
                Assert.Equal("Administrator", COLib.Staff.Current.Name);
                Assert.Equal("Administrator - Main Clinic", ((DevExpress.XtraBars.BarItem)Field(main, "barStaticItem2")).Caption);
            }
        }

        private static object Scalar(string Sql, params object[] Values)
        {
            // Each call opens and disposes its own connection; Values bind in order to @p0, @p1
            // and so on.
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = new PgSqlCommand(Sql, conn))
            {
                for (int i = 0; i < Values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, Values[i]);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// The frame's backup (run as the File menu's command, in debug mode and out of it) and a restore of it.
        /// DoRestore picks its file in an OpenFileDialog, which a test cannot fill in: the restore runs through cPgBackup.
        /// </summary>
        [Fact]
        public void BackupFromTheFrameAndRestoreRoundTrip()
        {
            // A fresh GUID folder keeps the backup files apart from any earlier run and is deleted
            // in finally.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string debugFolder = Globals.VCBackupFolderPgsql;
            bool debug = ZenleVo.cMisc.IsDebugMode;
            try
            {
                Globals.VCBackupFolderPgsql = folder;
                ZenleVo.cMisc.IsDebugMode = true;
                using (var logon = new ucLogonFrame_PGSQL())
                    Assert.Equal(3, AnswerBoxes(() => logon.DoCommand(cMenuFileAdmin.Cmd.Backup), DialogResult.Yes, DialogResult.No, DialogResult.OK).Count);
                string file = Path.Combine(folder, "v4", cGlobals.DBName + ".backup");
                Assert.True(File.Exists(file));
                ZenleVo.cMisc.IsDebugMode = false;
                using (var logon = new ucLogonFrame_PGSQL())
                    Assert.Equal(3, AnswerBoxes(() => logon.DoCommand(cMenuFileAdmin.Cmd.Backup), DialogResult.Yes, DialogResult.No, DialogResult.OK).Count);
                Assert.True(File.Exists(Path.Combine(folder, cGlobals.DBName + ".backup")));

                // This row is added after the backup, so restoring the debug-mode file must remove
                // it, making GetOptionsID return -1.
                Scalar("INSERT INTO options (name, value) VALUES ('AfterBackup', 'x')");
                Assert.True(COLib.CO.GetOptionsID("AfterBackup") > 0);
                cPgBackup.Restore(file);
                Assert.Equal(-1, COLib.CO.GetOptionsID("AfterBackup"));
                // The seeded DataNoticeEmail is blank, so the stored procedure returns "" once the
                // restore is done.
                Assert.Equal("", COLib.CO.RunStoredProc("CO_GetOption", "@ReturnValue('varchar(200)') output", COLib.CO.GetOptionsID("DataNoticeEmail")));
            }
            finally
            {
                Globals.VCBackupFolderPgsql = debugFolder;
                ZenleVo.cMisc.IsDebugMode = debug;
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A one-message SMTP stand-in on 127.0.0.1: keeps what the client sends in the StringBuilder.
        /// </summary>
        internal static (TcpListener, System.Threading.Thread, StringBuilder) StartSmtpStandIn()
        {
            // Port 0 lets the system pick a free port; the test reads it back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var mail = new StringBuilder();
            var server = new System.Threading.Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var reader = new StreamReader(client.GetStream());
                    var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                    writer.WriteLine("220 localhost");
                    bool data = false;
                    // The loop ends on QUIT or when the client closes. After DATA, body lines are
                    // recorded with no reply until the lone "." line. That line does not start
                    // with DATA, so data turns false and the "." gets 250 OK.
                    for (string line; (line = reader.ReadLine()) != null && !line.StartsWith("QUIT");)
                    {
                        mail.AppendLine(line);
                        if (data && line != ".")
                            continue;
                        data = line.StartsWith("DATA");
                        writer.WriteLine(data ? "354 go on" : "250 OK");
                    }
                    // After 221 the client is disposed and the thread ends, which lets the
                    // caller's Join return.
                    writer.WriteLine("221 bye");
                }
            });
            server.Start();
            return (listener, server, mail);
        }

        /// <summary>
        /// The File menu's check, run from the frame: with DataNoticeEmail blank (as seeded) the check goes by mail to the
        /// clinic's address, through the SMTP server that the EmailSettings option names, here a stand-in on 127.0.0.1.
        /// </summary>
        [Fact]
        public void CheckFromTheFrameMailsTheClinic()
        {
            var (listener, server, mail) = StartSmtpStandIn();
            string emailSettings = (string)Scalar("SELECT value FROM options WHERE name = 'EmailSettings'");
            long clinicID = COLib.CO.ClinicID;
            try
            {
                Scalar("UPDATE options SET value = @p0 WHERE name = 'EmailSettings'", "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
                // The Main Clinic's ID is set so that the check mails that clinic's address.
                COLib.CO.ClinicID = Convert.ToInt64(Scalar("SELECT id FROM clinic WHERE name = 'Main Clinic'"));
                List<string> boxes;
                using (var logon = new ucLogonFrame_PGSQL())
                    boxes = AnswerBoxes(() => logon.DoCommand(cMenuFileAdmin.Cmd.Check), DialogResult.OK, DialogResult.OK);
                // The StringBuilder is written on the server thread, so the test waits up to five
                // seconds for the exchange to finish before reading it.
                Assert.True(server.Join(5000));
                Assert.Equal(2, boxes.Count);
                // The second box holds the check report, and the same text must appear in the
                // mailed body.
                Assert.Contains("Database: " + cGlobals.DBName, boxes[1]);
                Assert.Contains("RCPT TO:<clinic@localhost>", mail.ToString());
                Assert.Contains("Subject: " + Program_Settings_v4.Loc.s(201), mail.ToString());
                Assert.Contains(boxes[1], mail.ToString());
            }
            finally
            {
                Scalar("UPDATE options SET value = @p0 WHERE name = 'EmailSettings'", emailSettings);
                COLib.CO.ClinicID = clinicID;
                listener.Stop();
            }
        }
    }
}
