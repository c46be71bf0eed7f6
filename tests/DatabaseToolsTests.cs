using System;
using System.Windows.Forms;
using ClinicOffice;
using CO_DB;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The new-database window (frmCreateDB; nothing in the program opens it yet): it makes the database
    /// on the server, its tables from the program's schema, and its one administrator.
    /// </summary>
    public class DatabaseToolsTests
    {
        private static object Field(object o, string Name) { return ClinicOfficeDbTests.Field(o, Name); }

        private static void Drop(string Name)
        {
            SQL.Execute(SQL.Str("SELECT format('DROP DATABASE IF EXISTS %I WITH (FORCE)', {0}::text)", CommandFlags.Parameters, Name));
        }

        [Fact]
        public void NewDatabaseGetsTheTablesAndItsAdministratorAndNoNameMakesNone()
        {
            string name = cGlobals.DBName + "_new";
            Drop(name);
            try
            {
                using (var frm = new frmCreateDB())
                {
                    frm.Show();
                    ((Control)Field(frm, "edUsername")).Text = "NEW";
                    ((Control)Field(frm, "edFirstname")).Text = "Nora";
                    ((Control)Field(frm, "edLastname")).Text = "New";
                    ((Control)Field(frm, "edPassword1")).Text = "secret";
                    ((Button)Field(frm, "btOK")).PerformClick();
                    Assert.Equal(DialogResult.None, frm.DialogResult);
                    Assert.Null(SQL.Scalar("SELECT 1 FROM pg_database WHERE datname = {0}", CommandFlags.Parameters, name));
                    ((Control)Field(frm, "edDatabaseName")).Text = name;
                    ((Button)Field(frm, "btOK")).PerformClick();
                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                }
                var db = new ClinicDB.PgSQLConnect(name, cGlobals.DBUser, cGlobals.DBPassword);
                Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT count(*) FROM staff")));
                Assert.Equal("Nora New", db.Scalar("SELECT name FROM staff WHERE username = 'NEW' AND group_level = 999 AND last_password = encode(sha256(convert_to('secret', 'UTF8')), 'hex')"));
                Assert.Equal(9L, Convert.ToInt64(db.Scalar("SELECT count(*) FROM listentry WHERE list = 'Occupation'")));
            }
            finally { Drop(name); }
        }
    }
}
