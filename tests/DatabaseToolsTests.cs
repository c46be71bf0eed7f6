using System;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice;
using CO_DB;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The new-database window (frmCreateDB), reached as a user does before logging on: the log-on frame's
    /// Manage Databases, the admin password, the database manager's Create. It makes the database on the
    /// server, its tables from the program's schema, and its one administrator.
    /// </summary>
    public class DatabaseToolsTests
    {
        private static object Field(object o, string Name) { return ClinicOfficeDbTests.Field(o, Name); }

        private static void Drop(string Name)
        {
            // DROP DATABASE takes no parameters, so the server quotes the name into the statement
            // with format's %I; WITH (FORCE) ends sessions still open on the database, which would
            // otherwise stop the drop.
            SQL.Execute(SQL.Str("SELECT format('DROP DATABASE IF EXISTS %I WITH (FORCE)', {0}::text)", CommandFlags.Parameters, Name));
        }

        /// <summary>
        /// Every field a valid create needs; a test changes one after it to see the form refuse.
        /// </summary>
        private static void Fill(Form frm, string Database)
        {
            ((Control)Field(frm, "edDatabaseName")).Text = Database;
            ((Control)Field(frm, "edUsername")).Text = "NEW";
            ((Control)Field(frm, "edFirstname")).Text = "Nora";
            ((Control)Field(frm, "edLastname")).Text = "New";
            ((Control)Field(frm, "edPassword1")).Text = "secret";
            ((Control)Field(frm, "edPassword2")).Text = "secret";
        }

        /// <summary>
        /// Logged off, clicks the log-on frame's Manage Databases, answers the admin password box (OK) and hands each
        /// window after it to the next of Work, in order; gives the message boxes' texts.
        /// </summary>
        private static System.Collections.Generic.List<string> FromManageDatabases(params Action<Form>[] Work)
        {
            // The log-on frame is only reached logged off, and an earlier test may have left the
            // static on.
            COLib.CO.LoggedOn = false;
            using (var main = new frmMain())
            {
                // Set before the frame mounts, so anything reading cGlobals.MainForm finds this
                // window.
                cGlobals.MainForm = main;
                main.Show();
                main.MountFrame(eFrameType.Logon);
                // OnClick is protected, so it is called by reflection; it raises Click as a user's
                // click does.
                var lbManage = (Control)Field(main.CurrentFrame, "lbManage");
                // The admin password box always comes first and is answered OK as it stands.
                Action<Form> password = box => box.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                // The windows go to the actions in the order they show: the password box first,
                // then each of Work.
                return ReportsTests.WithWindows(
                    () => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                              .Invoke(lbManage, new object[] { EventArgs.Empty }),
                    new[] { password }.Concat(Work).ToArray());
            }
        }

        [Fact]
        public void ManageDatabasesCreatesANewDatabaseAndAnExistingOneIsTold()
        {
            // A name made from the test database's, so it is dropped first in case an earlier run
            // left it.
            string name = cGlobals.DBName + "_new";
            Drop(name);
            try
            {
                DialogResult made = DialogResult.None;
                var boxes = FromManageDatabases(
                    manager =>
                    {
                        // Create is clicked twice: the first create window makes the new database,
                        // the second tries the existing one.
                        Assert.IsType<frmEDBManagerFS>(manager);
                        ((Button)Field(manager, "btCreateDB")).PerformClick();
                        ((Button)Field(manager, "btCreateDB")).PerformClick();
                    },
                    create =>
                    {
                        // A blank name is marked and nothing is made; then the new database is.
                        Fill(create, "");
                        ((Button)Field(create, "btOK")).PerformClick();
                        // DialogResult stays None while the form refuses; a form that accepts sets
                        // OK.
                        Assert.Equal(DialogResult.None, create.DialogResult);
                        // A mistyped confirmation is told and nothing is made.
                        Fill(create, name);
                        ((Control)Field(create, "edPassword2")).Text = "secreT";
                        ((Button)Field(create, "btOK")).PerformClick();
                        Assert.Equal(DialogResult.None, create.DialogResult);
                        // The third try, with both passwords alike, is the one that makes the
                        // database.
                        Fill(create, name);
                        ((Button)Field(create, "btOK")).PerformClick();
                        made = create.DialogResult;
                    },
                    mismatch => { },
                    existing =>
                    {
                        // The test database's own name: the error reported comes from the first
                        // table the schema makes, as the expected text shows.
                        Fill(existing, cGlobals.DBName);
                        ((Button)Field(existing, "btOK")).PerformClick();
                        Assert.Equal(DialogResult.None, existing.DialogResult);
                    });
                Assert.Equal(DialogResult.OK, made);
                // The boxes in the order shown: the mismatch from the first create window, the
                // error from the second; the blank name shows no box.
                Assert.Equal(new[] { "The passwords do not match!", "42P07: relation \"clinic\" already exists" }, boxes);
                // A connection of its own to the new database, since SQL works on the test
                // database.
                var db = new ClinicDB.PgSQLConnect(name, cGlobals.DBUser, cGlobals.DBPassword);
                Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT count(*) FROM staff")));
                // The name joins first and last name, and the password is kept as the hex SHA-256
                // of its UTF-8 bytes, so 'secret' can be checked in SQL alone.
                Assert.Equal("Nora New", db.Scalar("SELECT name FROM staff WHERE username = 'NEW' AND group_level = 999 AND last_password = encode(sha256(convert_to('secret', 'UTF8')), 'hex')"));
                Assert.Equal(9L, Convert.ToInt64(db.Scalar("SELECT count(*) FROM listentry WHERE list = 'Occupation'")));
            }
            finally { Drop(name); }
        }

        /// <summary>
        /// The database manager adds a folder picked (once, however often it is picked) to table databasefolders and
        /// lists it; Remove asks first and takes it off the list.
        /// </summary>
        [Fact]
        public void ManagerAddsADatabaseFolderOnceAndRemovesIt()
        {
            // A fixed folder under the temp path; it must exist before the manager takes it.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "clinic_db_folder");
            System.IO.Directory.CreateDirectory(folder);
            // The table is emptied so the folder added is its only row and gets dbindex 1.
            SQL.Execute("DELETE FROM databasefolders");
            try
            {
                string listed = null;
                var boxes = FromManageDatabases(
                    manager =>
                    {
                        var list = (ListView)Field(manager, "listView1");
                        var add = manager.GetType().GetMethod("AddDatabaseFolder", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                        add.Invoke(manager, new object[] { folder });
                        // Added a second time, the folder makes no second row or list item.
                        add.Invoke(manager, new object[] { folder });
                        Assert.Equal(1, list.Items.Count);
                        Assert.Equal(folder, SQL.Str("SELECT path FROM databasefolders WHERE dbindex = 1"));
                        // The item's text is the folder's last name, its first subitem the full
                        // path.
                        listed = list.Items[0].Text + " " + list.Items[0].SubItems[1].Text;
                        list.Items[0].Selected = true;
                        ((Button)Field(manager, "btRemoveDB")).PerformClick();
                        Assert.Equal(0, list.Items.Count);
                    });
                Assert.Equal("clinic_db_folder " + folder, listed);
                Assert.Equal(0L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM databasefolders")));
                Assert.Single(boxes);
                // Remove asks once, and that is the only box the window shows.
                Assert.StartsWith("Are you sure you want to delete this database?", boxes[0]);
            }
            finally
            {
                SQL.Execute("DELETE FROM databasefolders");
                // Without recursion this throws if the folder is not empty.
                System.IO.Directory.Delete(folder);
            }
        }

        /// <summary>Two folders selected together are both removed, each after its own question.</summary>
        [Fact]
        public void ManagerRemovesTwoSelectedFolders()
        {
            string[] folders = { System.IO.Path.Combine(System.IO.Path.GetTempPath(), "clinic_db_a"), System.IO.Path.Combine(System.IO.Path.GetTempPath(), "clinic_db_b") };
            foreach (string folder in folders) System.IO.Directory.CreateDirectory(folder);
            SQL.Execute("DELETE FROM databasefolders");
            try
            {
                var boxes = FromManageDatabases(
                    manager =>
                    {
                        var list = (ListView)Field(manager, "listView1");
                        var add = manager.GetType().GetMethod("AddDatabaseFolder", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                        foreach (string folder in folders) add.Invoke(manager, new object[] { folder });
                        // Both items are selected before the one Remove click.
                        foreach (ListViewItem item in list.Items) item.Selected = true;
                        ((Button)Field(manager, "btRemoveDB")).PerformClick();
                        Assert.Equal(0, list.Items.Count);
                    });
                Assert.Equal(0L, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM databasefolders")));
                // Three boxes for two folders: a question for each and one more.
                Assert.Equal(3, boxes.Count);
            }
            finally
            {
                SQL.Execute("DELETE FROM databasefolders");
                foreach (string folder in folders) System.IO.Directory.Delete(folder);
            }
        }
    }
}
