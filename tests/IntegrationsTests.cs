/*
 * Exercises the program's screens against outside services answered on this machine. Each test
 * either points a client's static base address (Loqate, the Google calendar service or Dropbox) at
 * a LocalHttpHost that returns set JSON for each path, or clears Outlook's in-memory calendar. It
 * then logs on through AdminToolsTests.LogOn, clicks through the screen and checks both the form's
 * controls and the rows written to the database. Dispose restores the statics each test changes,
 * so the next test starts from the program's own addresses and key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice;
using CO_DB;
using DevExpress.XtraEditors;
using PSLoqate;
using AlneMex;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Util.Store;
using DevExpress.XtraScheduler.Outlook.Interop;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's links to outside services as its screens join them: the postcode lookup of the patient
    /// editor (Loqate, served by a local host), the diary's Google calendar sync (Google's sign-in on a local host),
    /// the diary's Outlook calendar sync (Outlook's calendar kept in memory), the Dropbox window (Dropbox on a local host).
    /// </summary>
    public class IntegrationsTests : IDisposable
    {
        /// <summary>
        /// xUnit calls this after every test, on that test's own instance. It turns the log-on flag
        /// off, restores Loqate's address and empty key, clears the Google service base and
        /// restores Dropbox's address. Without it, a test that stopped midway would leave the next
        /// one calling a local port that is already closed.
        /// </summary>
        public void Dispose() { COLib.CO.LoggedOn = false; cLoqateAPI.BaseAddress = "https://api.addressy.com"; cLoqateAPI.Key = ""; cGoogleCalendar.ServiceBaseUri = null; Dropbox.Api.DropboxClient.BaseAddress = "https://api.dropboxapi.com"; }

        /// <summary>
        /// Reaches a form's control or member by its field name, through ClinicOfficeDbTests.Field.
        /// The tests use it to work controls the forms do not expose.
        /// </summary>
        private static object Field(object o, string Name) => ClinicOfficeDbTests.Field(o, Name);

        /// <summary>
        /// RecordsTests.WaitFor pumps the message loop until the condition holds, and fails the
        /// test after 30 seconds.
        /// </summary>
        private static void WaitFor(Func<bool> Condition, string What) => RecordsTests.WaitFor(Condition, What);

        /// <summary>Loqate's answers for one postcode: a group of two addresses, then their lines.</summary>
        private static LocalHttpHost LoqateHost()
        {
            // The checks run in order and the first match answers. The key is checked first, then
            // the two Find calls are told apart by Container, then Retrieve; anything else falls
            // through to 404.
            return new LocalHttpHost(r =>
            {
                // Unescaping first lets the checks below match the key and the '|' in the ids
                // whether or not the client percent-encoded them.
                string q = Uri.UnescapeDataString(r.Query);
                // A request without the test key gets Loqate's error item with status 200. A test
                // that forgot to set cLoqateAPI.Key therefore sees an error answer, not addresses.
                if (!q.Contains("Key=TEST-KEY"))
                    return (200, "application/json", "{\"Items\":[{\"Error\":\"2\",\"Description\":\"Unknown key\",\"Cause\":\"The key was not found.\",\"Resolution\":\"Please check that the key is correct\"}]}");
                // The first Find, without Container, gives one Postcode item whose Id is the
                // container for the next Find.
                if (r.Path.EndsWith("/Find/v1.10/json3.ws") && !q.Contains("Container="))
                    return (200, "application/json", "{\"Items\":[{\"Id\":\"GB|RM|LS1-4AP\",\"Type\":\"Postcode\",\"Text\":\"LS1 4AP\",\"Highlight\":\"\",\"Description\":\"Park Row, Leeds - 2 Addresses\"}]}");
                // The Find within that container lists the two addresses. In the popup each one is
                // shown as Text, ", ", Description.
                if (r.Path.EndsWith("/Find/v1.10/json3.ws") && q.Contains("Container=GB|RM|LS1-4AP"))
                    return (200, "application/json", "{\"Items\":[{\"Id\":\"GB|1\",\"Type\":\"Address\",\"Text\":\"1 Park Row\",\"Description\":\"Leeds, LS1 4AP\"},"
                        + "{\"Id\":\"GB|2\",\"Type\":\"Address\",\"Text\":\"Bank House, 2 Park Row\",\"Description\":\"Leeds, LS1 4AP\"}]}");
                // Only the second address, GB|2, can be retrieved; its lines are what the test
                // checks in the editor and in the database.
                if (r.Path.EndsWith("/Retrieve/v1.00/json3.ws") && q.Contains("Id=GB|2"))
                    return (200, "application/json", "{\"Items\":[{\"Id\":\"GB|2\",\"Company\":\"\",\"Line1\":\"Bank House\",\"Line2\":\"2 Park Row\",\"Line3\":\"\","
                        + "\"City\":\"Leeds\",\"ProvinceName\":\"West Yorkshire\",\"PostalCode\":\"LS1 4AP\",\"CountryName\":\"United Kingdom\"}]}");
                // Any other path or id gets 404 with no content type and no body.
                return (404, null, null);
            });
        }

        /// <summary>
        /// Gives both the new patient editor and its postcode ButtonEdit, once the editor's new
        /// record has its row.
        /// </summary>
        private static ButtonEdit OpenNewPatient(frmMain Main, out frmEditorPatient Editor)
        {
            // The editors open before the click are listed, so the Single below picks the one this
            // click opened even if another patient editor is still open.
            var before = Application.OpenForms.OfType<frmEditorPatient>().ToList();
            Main.FindRibbonItem("bbiNewPatient").PerformClick();
            frmEditorPatient ed = Editor = Application.OpenForms.OfType<frmEditorPatient>().Single(f => f.Visible && !before.Contains(f));
            // The editor fills its record's Row after it opens; until then the controls have
            // nothing to save into.
            WaitFor(() => ed.GetRecord().Row != null, "the new record");
            return (ButtonEdit)Field(ed, "edPostcode");
        }

        /// <summary>
        /// Drives a full Loqate lookup: the typed postcode brings a list of two addresses, and the
        /// picked one fills the editor and, after a save, the per row.
        /// </summary>
        [Fact]
        public void APostcodeLooksUpItsAddressesAndThePickedOneFillsTheNewPatientsAddress()
        {
            // The using blocks dispose the main form before the host, so the host keeps answering
            // until the screens are gone.
            using (LocalHttpHost host = LoqateHost())
            using (frmMain main = AdminToolsTests.LogOn())
            {
                // The address and key are set after log-on and before the editor opens; Dispose
                // resets both after the test.
                cLoqateAPI.BaseAddress = host.Url;
                cLoqateAPI.Key = "TEST-KEY";
                ButtonEdit edPostcode = OpenNewPatient(main, out frmEditorPatient ed);
                ((TextBox)Field(ed, "edLastname")).Text = "Lookup" + Guid.NewGuid().ToString("N").Substring(0, 8);
                // The postcode is typed in lower case. The check further down expects "LS1 4AP",
                // Retrieve's PostalCode, so the picked address replaces the typed text.
                edPostcode.Text = "ls1 4ap";
                // The ButtonEdit's only child Button is its lookup button; clicking it opens the
                // popup.
                edPostcode.Controls.OfType<Button>().Single().PerformClick();

                // The popup is found by its owner, so only the lookup this editor opened matches.
                frmLoqateLookup popup = Application.OpenForms.OfType<frmLoqateLookup>().Single(f => f.Owner == ed);
                ListBox list = popup.Lookup.lbAddresses;
                // Each item joins Text and Description: "1 Park Row" and "Leeds, LS1 4AP" give "1
                // Park Row, Leeds, LS1 4AP", in the order Find returned them.
                Assert.Equal(new[] { "1 Park Row, Leeds, LS1 4AP", "Bank House, 2 Park Row, Leeds, LS1 4AP" }, list.Items.Cast<object>().Select(o => o.ToString()));
                list.SelectedIndex = 1;
                // ListBox has no public way to raise DoubleClick, so the protected OnDoubleClick
                // is invoked through reflection on the selected second item.
                typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
                // The popup closes once the pick is handled, and the editor's fields are filled by
                // then.
                WaitFor(() => !Application.OpenForms.OfType<frmLoqateLookup>().Any(f => f.Owner == ed), "the lookup to close");

                // Line1 goes into the first address line and ProvinceName into the county.
                Assert.Equal("Bank House", ((TextBox)Field(ed, "edAddress1")).Text);
                Assert.Equal("West Yorkshire", ((TextBox)Field(ed, "edCounty")).Text);
                Assert.Equal("LS1 4AP", edPostcode.Text);
                // ClinicOfficeDbTests.AnswerBoxes runs SaveRecord and gives the texts of the
                // message boxes it showed; joined to "", it showed none.
                Assert.Equal("", string.Join("|", ClinicOfficeDbTests.AnswerBoxes(ed.SaveRecord)));
                // The saved per row holds the parts with no box checked on screen: Line2, City and
                // CountryName.
                DataRow row = SQL.Table("SELECT * FROM per WHERE id = {0}", CommandFlags.Parameters, ed.RecordID).Rows[0];
                Assert.Equal("2 Park Row", row["address2"]);
                Assert.Equal("Leeds", row["towncity"]);
                Assert.Equal("United Kingdom", row["country"]);
                ed.Close();
            }
        }

        /// <summary>
        /// A staff member's appointment is sent by the diary's Google sync once Connect reports the
        /// signed-in account.
        /// </summary>
        [Fact]
        public void TheDiarysGoogleSyncSendsAStaffMembersAppointmentToTheChosenCalendar()
        {
            // A token is saved in Google's file store under the Windows user name before the sync
            // window opens. Issued now and lasting 3600 seconds, it is unexpired, so Connect can
            // use it without a browser sign-in.
            new FileDataStore(GoogleWebAuthorizationBroker.Folder).StoreAsync(Environment.UserName, new TokenResponse
            {
                AccessToken = "tok1", RefreshToken = "ref1", ExpiresInSeconds = 3600, IssuedUtc = DateTime.UtcNow
            }).Wait();
            // Only the user-info path is answered, with the name and e-mail the connection label
            // shows. Every other path gets 404.
            using (var host = new LocalHttpHost(r => r.Path == "/oauth2/v2/userinfo" ? (200, "application/json", "{\"name\":\"Ann Smith\",\"email\":\"ann@example.com\"}") : (404, null, null)))
            using (frmMain main = AdminToolsTests.LogOn())
            {
                // host.Url has no trailing slash, so one is added to make it a base the service
                // paths can follow.
                cGoogleCalendar.ServiceBaseUri = host.Url + "/";
                ((Button)main.FindRibbonItem("bbiNavDiary").LinkControls[0]).PerformClick();
                // The staff id of the ADM user, who gets the appointment and is later chosen as
                // the only staff to sync.
                long adm = Convert.ToInt64(SQL.Scalar("SELECT id FROM staff WHERE username = 'ADM'"));
                // The appointment runs tomorrow from 9 to 10, with its clinic taken from the staff
                // row. RETURNING gives its id for the check on google_entry_id.
                long app = Convert.ToInt64(SQL.Scalar("INSERT INTO appointment (clinic_id, staff_id, start, finish, description) SELECT clinic_id, id, {1}, {2}, 'Google sync' FROM staff WHERE id = {0} RETURNING id",
                    CommandFlags.Parameters, adm, DateTime.Today.AddDays(1).AddHours(9), DateTime.Today.AddDays(1).AddHours(10)));
                // Filled inside the dialog's handler, because the label is read while the window
                // is still open.
                string status = null;
                // DiaryTests.WithDialog runs the first action, which opens the sync window, and
                // works the window with the second. The message boxes raised along the way are
                // answered OK and their texts returned.
                var boxes = DiaryTests.WithDialog<frmCalendarGoogleSync>(
                    () => typeof(ucDiaryFrame).GetMethod("OnGoogleSync_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(main.GetDiaryFrame(), new object[] { null, EventArgs.Empty }),
                    frm =>
                    {
                        ((SimpleButton)Field(frm, "btConnect")).PerformClick();
                        // Read straight after Connect's click, before the staff filter and the
                        // sync change the window.
                        status = ((Label)Field(frm, "lbConnectionStatus")).Text;
                        ((CheckEdit)Field(frm, "cbOnlyForStaff")).Checked = true;
                        ((MyGridLookupEdit)Field(frm, "edOnlyStaff")).SelectedID = adm;
                        ((SimpleButton)Field(frm, "btSync")).PerformClick();
                        // Closing the window lets the first action, and so WithDialog, return.
                        frm.Close();
                    }, DialogResult.OK);
                // The label is made from userinfo's name and e-mail.
                Assert.Equal("Connected to Ann Smith (ann@example.com)", status);
                // The first box raised is the sync's result, beginning "Sync done: ".
                Assert.StartsWith("Sync done: ", string.Join("|", boxes));
                // The appointment's google_entry_id is no longer empty once the sync has sent it.
                Assert.NotEqual("", SQL.Str("SELECT google_entry_id FROM appointment WHERE id = {0}", CommandFlags.Parameters, app));
            }
        }

        /// <summary>
        /// The Outlook sync, limited to one staff member, exports only that member's appointment
        /// and brings in nothing already in the diary. Without a diary frame it reads the
        /// appointments itself.
        /// </summary>
        [Fact]
        public void TheDiarysOutlookSyncExportsOneStaffMembersAppointmentsAndImportsNoneTheDiaryHolds()
        {
            // The in-memory Outlook calendar may hold items from earlier tests; it is emptied so
            // only this test's exports count.
            OutlookCalendar.Items.Clear();
            using (frmMain main = AdminToolsTests.LogOn())
            {
                ((Button)main.FindRibbonItem("bbiNavDiary").LinkControls[0]).PerformClick();
                // ADM is the staff member the sync is limited to.
                long adm = Convert.ToInt64(SQL.Scalar("SELECT id FROM staff WHERE username = 'ADM'"));
                // The appointments start two days ahead at 9, away from the Google test's day.
                DateTime at = DateTime.Today.AddDays(2).AddHours(9);
                // Appointments left at that start by earlier runs are removed, so only this test's
                // two share it.
                SQL.Execute("DELETE FROM appointment WHERE start = {0}", CommandFlags.Parameters, at);
                // The staff appointment's id is what the export writes as the Outlook item's body.
                long app = Convert.ToInt64(SQL.Scalar("INSERT INTO appointment (clinic_id, staff_id, start, finish, description) SELECT clinic_id, id, {1}, {2}, 'Outlook sync' FROM staff WHERE id = {0} RETURNING id",
                    CommandFlags.Parameters, adm, at, at.AddHours(1)));
                // An appointment of no staff member: in no staff column, so not exported.
                SQL.Execute("INSERT INTO appointment (clinic_id, start, finish, description) SELECT clinic_id, {1}, {2}, 'Not this staff' FROM staff WHERE id = {0}", CommandFlags.Parameters, adm, at, at.AddHours(1));
                // The total before the syncs; an import that added appointments would raise it.
                long apps = Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM appointment"));
                // The diary frame's private handler opens the sync window.
                typeof(ucDiaryFrame).GetMethod("OnOutlookSync_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(main.GetDiaryFrame(), new object[] { null, EventArgs.Empty });
                var frm = Application.OpenForms.OfType<frmCalendarOutlookSync>().Single();
                // The window runs a sync as it shows, and m_thisLog is set by then.
                WaitFor(() => Field(frm, "m_thisLog") != null, "the sync run when the window shows");
                // What that first run exported is cleared, so the checks below see only the runs
                // limited to ADM.
                OutlookCalendar.Items.Clear();
                var staff = (MyGridLookupEdit)Field(frm, "edOnlyStaff");
                staff.SelectedID = adm;
                // Setting SelectedID from code does not raise SelectionChangeCommitted, so the
                // protected raiser is invoked to make the window take up the staff choice.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(staff, new object[] { EventArgs.Empty });
                ((RadioGroup)Field(frm, "rgType")).SelectedIndex = 1;
                ((SimpleButton)Field(frm, "btSync")).PerformClick();
                ((RadioGroup)Field(frm, "rgType")).SelectedIndex = 2;
                ((SimpleButton)Field(frm, "btSync")).PerformClick();
                // The log of the last run, taken before Close disposes the window.
                var log = (List<string>)Field(frm, "m_thisLog");
                frm.Close();
                // Of the items whose subjects come from the two test appointments, only the staff
                // one, "Outlook sync" with its id as body, is present. The one without staff was
                // not exported.
                Assert.Equal(new[] { "Outlook sync|" + app }, OutlookCalendar.Items.Select(i => i.Subject + "|" + i.Body).Where(t => t.StartsWith("Outlook sync") || t.StartsWith("Not this")).ToArray());
                // The import run logs that appointments already in the diary are not imported.
                Assert.Contains("NOT imported, because ClinicOffice data takes precedence.", log);
                // The appointment count is unchanged, so the import added nothing.
                Assert.Equal(apps, Convert.ToInt64(SQL.Scalar("SELECT count(*) FROM appointment")));
                // Without a diary frame the sync reads the appointments itself; a patient's appointment picks the period-based query.
                long per = Convert.ToInt64(SQL.Scalar("INSERT INTO per (firstname, lastname) VALUES ('Pat', 'Sync') RETURNING id"));
                SQL.Execute("UPDATE appointment SET per_id = {0} WHERE id = {1}", CommandFlags.Parameters, per, app);
                // Emptied again, so the export below has to come from the window's own reading.
                OutlookCalendar.Items.Clear();
                using (var alone = new frmCalendarOutlookSync())
                {
                    alone.Show();
                    // The window syncs on showing; "FINISH: OK" in its log marks the end of that
                    // run.
                    WaitFor(() => Field(alone, "m_thisLog") is List<string> l && l.Contains("FINISH: OK"), "the sync without a diary frame");
                }
                // An item whose body is the appointment's id shows it was exported.
                Assert.Contains(OutlookCalendar.Items, i => i.Body == "" + app);
                // The test's appointment and patient go. Staff with the username OSY go too, after
                // the appointments and team memberships that point at them.
                SQL.Execute("DELETE FROM appointment WHERE id = {0}; DELETE FROM per WHERE id = {1}", CommandFlags.Parameters, app, per);
                SQL.Execute("DELETE FROM appointment WHERE staff_id IN (SELECT id FROM staff WHERE username = 'OSY')");
                SQL.Execute("DELETE FROM team_member WHERE staff_id IN (SELECT id FROM staff WHERE username = 'OSY')");
                SQL.Execute("DELETE FROM staff WHERE username = 'OSY'");
            }
        }
    
        /// <summary>
        /// Lists the root's folders in the tree and, once a folder is focused, that folder's files.
        /// </summary>
        [Fact]
        public void TheDropboxWindowListsTheFoldersAndAPickedFoldersFiles()
        {
            // The account call is answered with a user. Any other request whose body names /Scans
            // gets one file, and all others get the root listing with the one folder Scans.
            using (var host = new LocalHttpHost(r => r.Path == "/2/users/get_current_account"
                ? (200, "application/json", "{\"account_id\":\"a1\",\"email\":\"ann@example.com\",\"name\":{\"display_name\":\"Ann\"}}")
                : (200, "application/json", r.Body.Contains("/Scans")
                    ? "{\"entries\":[{\".tag\":\"file\",\"name\":\"scan1.pdf\",\"path_display\":\"/Scans/scan1.pdf\",\"size\":10,\"server_modified\":\"2026-01-02T03:04:05Z\"}],\"has_more\":false,\"cursor\":\"c2\"}"
                    : "{\"entries\":[{\".tag\":\"folder\",\"name\":\"Scans\",\"path_display\":\"/Scans\"}],\"has_more\":false,\"cursor\":\"c1\"}")))
            {
                // Dispose sets this address back after the test.
                Dropbox.Api.DropboxClient.BaseAddress = host.Url;
                // Nothing in the program opens it yet: made as a caller would, with a token.
                using (var dropbox = new ObvaNex.frmDropbox { AuthToken = "token" })
                {
                    // Showing the window starts the account call and the root listing.
                    dropbox.Show();
                    var tree = (DevExpress.XtraTreeList.TreeList)Field(dropbox, "treeList1");
                    // The tree's first node is the root, and its children appear once the listing
                    // is in.
                    WaitFor(() => tree.Nodes.Count > 0 && tree.Nodes[0].Nodes.Count > 0, "the root's folders");
                    DevExpress.XtraTreeList.Nodes.TreeListNode scans = tree.Nodes[0].Nodes[0];
                    Assert.Equal("Scans", scans.GetValue(0));
                    // Focusing the folder lists its files, with a request whose body carries the
                    // folder's path.
                    tree.FocusedNode = scans;
                    var files = (ListView)Field(dropbox, "listView1");
                    WaitFor(() => files.Items.Count == 1, "the folder's files");
                    // The file's name from the listing is the item's text.
                    Assert.Equal("scan1.pdf", files.Items[0].Text);
                }
            }
        }

        /// <summary>A folder whose listing Dropbox refuses is told in the status text; the window stays.</summary>
        [Fact]
        public void TheDropboxWindowTellsAFolderListingThatFails()
        {
            // The account and the root listing are answered as in the previous test. The Scans
            // listing gets 409 with an error_summary.
            using (var host = new LocalHttpHost(r => r.Path == "/2/users/get_current_account"
                ? (200, "application/json", "{\"account_id\":\"a1\",\"email\":\"ann@example.com\",\"name\":{\"display_name\":\"Ann\"}}")
                : r.Body.Contains("/Scans") ? (409, "application/json", "{\"error_summary\":\"path/not_found/..\"}")
                : (200, "application/json", "{\"entries\":[{\".tag\":\"folder\",\"name\":\"Scans\",\"path_display\":\"/Scans\"}],\"has_more\":false,\"cursor\":\"c1\"}")))
            {
                // Dispose sets this address back after the test.
                Dropbox.Api.DropboxClient.BaseAddress = host.Url;
                using (var dropbox = new ObvaNex.frmDropbox { AuthToken = "token" })
                {
                    dropbox.Show();
                    var tree = (DevExpress.XtraTreeList.TreeList)Field(dropbox, "treeList1");
                    WaitFor(() => tree.Nodes.Count > 0 && tree.Nodes[0].Nodes.Count > 0, "the root's folders");
                    // Focusing Scans makes the request that fails.
                    tree.FocusedNode = tree.Nodes[0].Nodes[0];
                    // The main window's status text shows the error_summary from the 409 body.
                    WaitFor(() => ObvaNex.FrmMain.instance.StatusText == "path/not_found/..", "the listing's error");
                    // The failed listing leaves the window open.
                    Assert.False(dropbox.IsDisposed);
                }
            }
        }
    }
}
