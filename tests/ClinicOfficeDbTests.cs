using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ClinicOffice;
using Devart.Data.PostgreSql;
using PostgreSQLDB;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Log-on and backup against the test database that 003_ClinicOffice/sql/setup-db.sh creates.
    /// </summary>
    public class ClinicOfficeDbTests
    {
        private static object Call(object o, string Method)
        {
            try { return o.GetType().GetMethod(Method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        private static void Type(Control frame, string Field, string Text)
        {
            ((TextBox)frame.GetType().GetField(Field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frame)).Text = Text;
        }

        [Fact]
        public void LogOnAsSeededStaffMountsHomeAndWrongPasswordStays()
        {
            using (var main = new frmMain())
            {
                cGlobals.MainForm = main;
                main.MountFrame(eFrameType.Logon);
                var logon = (ucLogonFrame_PGSQL)main.CurrentFrame;

                Type(logon, "STAFF_USERNAME", "adm");
                Type(logon, "STAFF_LAST_PASSWORD", "wrong");
                Assert.Equal(eLogonResult.BadPassword, Call(logon, "LogOn"));
                Assert.Same(logon, main.CurrentFrame);
                Assert.False(COLib.CO.LoggedOn);

                Type(logon, "STAFF_LAST_PASSWORD", "admin");
                Assert.Equal(eLogonResult.Success, Call(logon, "LogOn"));
                Assert.True(COLib.CO.LoggedOn);
                Assert.Equal("Administrator", COLib.Staff.Current.Name);
            }
        }

        private static object Scalar(string Sql)
        {
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = new PgSqlCommand(Sql, conn))
            {
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void BackupAndRestoreRoundTrip()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".backup");
            try
            {
                cPgBackup.Backup(file);
                Scalar("INSERT INTO options (name, value) VALUES ('AfterBackup', 'x')");
                Assert.True(COLib.CO.GetOptionsID("AfterBackup") > 0);
                cPgBackup.Restore(file);
                Assert.Equal(-1, COLib.CO.GetOptionsID("AfterBackup"));
                Assert.Equal("", COLib.CO.RunStoredProc("CO_GetOption", "@ReturnValue('varchar(200)') output", COLib.CO.GetOptionsID("DataNoticeEmail")));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
