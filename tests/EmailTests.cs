using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice;
using DevExpress.XtraWizard;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The mail accounts (table emailacc) and the IMAP actions (cIMAPHelper through the MailBee
    /// stand-in and MailKit) against a local IMAP server.
    /// </summary>
    public class EmailTests
    {
        private static long SaveAccount(LocalImapHost Host, string Password)
        {
            var acc = new cEmailacc { name = "Reception", email_address = "reception@example.com", imap_server = "127.0.0.1", imap_port = Host.Port, username = "reception", password = Password };
            acc.extdata.imap_suppress_upload_to_sent = true;
            return acc.Save();
        }

        [Fact]
        public void MovedMessageLandsInTargetFolderWithItsNewUid()
        {
            using (var host = new LocalImapHost("reception", "secret", "INBOX", "Archive"))
            using (var helper = new cIMAPHelper())
            {
                host.Add("INBOX", "first");
                host.Add("INBOX", "second");
                // The UID is taken before the move. The message gets a new UID in Archive, and
                // LookupNewUID maps the old UID to it.
                long uid = host.Folders["INBOX"][0].Uid;
                long id = SaveAccount(host, "secret");
                // The extdata flag must come back unchanged from Save and Load.
                Assert.True(cEmailacc.Load(id).extdata.imap_suppress_upload_to_sent);
                var done = new List<cIMAPAction>();
                helper.OnActionCompleted += (s, ac) => done.Add(ac);

                helper.ProcessAction(eIMAPOperation.Move, uid, "INBOX", id, "Archive");

                Assert.Single(done);
                Assert.Single(host.Folders["INBOX"]);
                Assert.Contains("Subject: first", host.Folders["Archive"][0].Text);
                Assert.Equal(host.Folders["Archive"][0].Uid, helper.LookupNewUID(uid));
                // A UID that was never moved maps to 0 and does not throw.
                Assert.Equal(0, helper.LookupNewUID(12345));
            }
        }

        [Fact]
        public void QueuedDeletesOfOneFolderGoAsOneCommandAndUploadsDoNot()
        {
            using (var host = new LocalImapHost("reception", "secret", "INBOX", "Sent Items"))
            using (var helper = new cIMAPHelper())
            {
                host.Add("INBOX", "a");
                host.Add("INBOX", "b");
                host.Add("INBOX", "c");
                long id = SaveAccount(host, "secret");
                int finished = 0;
                helper.OnFinishedProcessing += (s, e) => finished++;
                var msg = new MailBee.Mime.MailMessage { Subject = "sent one", BodyPlainText = "Hi" };
                msg.To.Add("p@example.com", "Patient");

                helper.QueueAction(eIMAPOperation.Delete, host.Folders["INBOX"][0].Uid, "INBOX", id);
                helper.QueueAction(eIMAPOperation.Delete, host.Folders["INBOX"][1].Uid, "INBOX", id);
                helper.QueueAction(eIMAPOperation.Upload, new List<long>(), "Sent Items", id, aMsgToUpload: msg);
                helper.QueueAction(eIMAPOperation.Upload, new List<long>(), "Sent Items", id, aMsgToUpload: msg);
                helper.ProcessQueuedActions();

                // OnFinishedProcessing fires once for the whole queue, not once per action.
                Assert.Equal(1, finished);
                // The two deletes on INBOX must go out as one UID STORE. The two uploads stay
                // separate, which is why Sent Items ends up with 2 messages.
                Assert.Single(host.Commands, c => c.Contains("UID STORE"));
                // The second line of the remaining message is its subject line. Substring(9) drops
                // the 9 characters of "Subject: ", which leaves "c", so a and b are the two
                // messages deleted.
                Assert.Equal("c", host.Folders["INBOX"].Single().Text.Split('\n')[1].Substring(9).Trim());
                Assert.Equal(2, host.Folders["Sent Items"].Count);
                Assert.Contains("Subject: sent one", host.Folders["Sent Items"][0].Text);
            }
        }

        [Fact]
        public void WrongPasswordOrMissingAccountIsReportedAndNothingIsDone()
        {
            using (var host = new LocalImapHost("reception", "secret", "INBOX", "Archive"))
            using (var helper = new cIMAPHelper())
            {
                host.Add("INBOX", "first");
                long id = SaveAccount(host, "wrong");
                var errors = new List<string>();
                helper.OnError += (s, msg) => errors.Add(msg);

                helper.ProcessAction(eIMAPOperation.Move, host.Folders["INBOX"][0].Uid, "INBOX", id, "Archive");
                // No account has id -5, so the error is reported without contacting any server.
                helper.ProcessAction(eIMAPOperation.Delete, 1, "INBOX", -5);

                Assert.StartsWith("Unable to log in to 127.0.0.1", errors[0]);
                Assert.Equal("Email account -5 does not exist.", errors[1]);
                Assert.Single(host.Folders["INBOX"]);
                // A failed log-in leaves no cached connection for the account.
                Assert.Null(helper.FindCachedIMAP(id));
            }
        }
    
        /// <summary>
        /// The new-account wizard offers the services of its services file; a plain IMAP service
        /// goes from the service page to the account page, an empty name gets the wizard's own
        /// message, and Finish stores the account, which then logs in to the service's server.
        /// </summary>
        [Fact]
        public void WizardStoresAnAccountThatLogsInToTheChosenService()
        {
            using (var host = new LocalImapHost("reception", "secret", "INBOX", "Archive"))
            {
                string inf = Path.GetTempFileName();
                // The single [Local] section becomes the first service; the wizard adds "Other"
                // itself.
                File.WriteAllText(inf, "[Local]\nimap_server=127.0.0.1\nimap_port=" + host.Port + "\nsmtp_server=127.0.0.1\nsmtp_port=25\n");
                // ServicesFile is static. It is swapped for the temporary file and restored in
                // finally, so later wizards never read a deleted file.
                string saved = frmEmailNewAcctWizard.ServicesFile;
                frmEmailNewAcctWizard.ServicesFile = inf;
                try
                {
                    using (var wizard = new frmEmailNewAcctWizard())
                    {
                        wizard.Show();
                        Application.DoEvents();
                        var w = (WizardControl)ClinicOfficeDbTests.Field(wizard, "wizardControl1");
                        var services = (DevExpress.XtraEditors.RadioGroup)ClinicOfficeDbTests.Field(wizard, "rgEmailAccounts");
                        Assert.Equal(new[] { "Local", "Other (enter the servers afterwards)" }, services.Properties.Items.Select(i => i.Description));
                        w.GoForward();
                        w.GoForward();
                        Assert.Equal("wpAccountName", w.SelectedPage.Name);
                        // Each entry is "control:value" and is split at ':'. A value that held a
                        // colon would be cut short.
                        foreach (var f in new[] { "edSenderEmail:reception@example.com", "edUsername:reception", "edPassword:secret", "edSenderName:Front Desk" })
                            ((Control)ClinicOfficeDbTests.Field(wizard, f.Split(':')[0])).Text = f.Split(':')[1];

                        // AnswerBoxes answers each message box with OK and returns the box texts.
                        // The blank account name keeps the wizard on the same page.
                        var boxes = ClinicOfficeDbTests.AnswerBoxes(() => w.GoForward(), DialogResult.OK);
                        Assert.Equal(new[] { "Please enter a name for the account." }, boxes);
                        Assert.Equal("wpAccountName", w.SelectedPage.Name);

                        ((Control)ClinicOfficeDbTests.Field(wizard, "edNewAccountName")).Text = "Reception";
                        w.GoForward();
                        // The summary shows the server and port read from the services file.
                        Assert.Equal("Incoming mail (IMAP): 127.0.0.1:" + host.Port, ((Control)ClinicOfficeDbTests.Field(wizard, "label7")).Text);
                        w.GoForward();

                        Assert.Equal(DialogResult.OK, wizard.DialogResult);
                        cEmailacc acc = cEmailacc.Load(wizard.CreateEmailaccID);
                        Assert.Equal("Front Desk", acc.sender_name);
                        using (var imap = new PSMail.cIMAP())
                        {
                            string error;
                            // A successful log-in proves that the password the wizard stored is
                            // the one typed.
                            Assert.True(imap.Login(acc, out error), error);
                        }
                    }
                }
                finally
                {
                    frmEmailNewAcctWizard.ServicesFile = saved;
                    File.Delete(inf);
                }
            }
        }
    
        /// <summary>
        /// The accounts list shows the logged-on staff member's accounts by name; a bad address gets
        /// the form's message and is not saved, a good one is, and Delete removes the account.
        /// </summary>
        [Fact]
        public void AccountsListEditsAndDeletesTheStaffMembersAccounts()
        {
            // 9017 only needs to be a staff id with no other accounts. Its rows are cleared first,
            // so the list holds exactly the two accounts saved here.
            long staff = 9017;
            ZenleVo.cMisc.LastLoggedOnStaffID = staff;
            CO_DB.SQL.Execute("DELETE FROM emailacc WHERE owner_staff_id = {0}", CO_DB.CommandFlags.Parameters, staff);
            long second = new cEmailacc { owner_staff_id = staff, name = "surgery", email_address = "surgery@example.com", imap_server = "127.0.0.1" }.Save();
            new cEmailacc { owner_staff_id = staff, name = "reception", email_address = "reception@example.com", smtp_server = "127.0.0.1" }.Save();
            using (var form = new frmEmailAccounts())
            {
                form.Show();
                Application.DoEvents();
                var list = (ListBox)ClinicOfficeDbTests.Field(form, "lbxAccounts");
                // "reception" comes before "surgery" even though surgery was saved first, so the
                // list is sorted and not in id order.
                Assert.Equal(new[] { "Reception", "Surgery" }, list.Items.Cast<object>().Select(i => i.ToString()));
                Assert.False(((Control)ClinicOfficeDbTests.Field(form, "pnlSMTPWarning")).Visible);

                list.SelectedIndex = 1;
                // The warning panel appears for the surgery account, which has no smtp_server, and
                // stays hidden for reception, which has one.
                Assert.True(((Control)ClinicOfficeDbTests.Field(form, "pnlSMTPWarning")).Visible);
                var email = (Control)ClinicOfficeDbTests.Field(form, "edEmail");
                var save = (Button)ClinicOfficeDbTests.Field(form, "btSave");
                // Without "@" the address is refused, and the stored address must stay as it was.
                email.Text = "surgery.example.com";
                var boxes = ClinicOfficeDbTests.AnswerBoxes(() => save.PerformClick(), DialogResult.OK);
                Assert.Equal(new[] { "Please enter a valid email address for this account." }, boxes);
                Assert.Equal("surgery@example.com", cEmailacc.Load(second).email_address);

                email.Text = "surgery@clinic.example.com";
                save.PerformClick();
                Assert.Equal("surgery@clinic.example.com", cEmailacc.Load(second).email_address);
                // After saving, the selection stays on the edited account.
                Assert.Equal(1, list.SelectedIndex);

                boxes = ClinicOfficeDbTests.AnswerBoxes(() => ((Button)ClinicOfficeDbTests.Field(form, "btDelete")).PerformClick(), DialogResult.Yes);
                Assert.Equal(new[] { "Do you want to delete the account 'surgery'?" }, boxes);
                Assert.Null(cEmailacc.Load(second));
                Assert.Single(list.Items);
                Assert.True(form.DataWasChanged);
            }
        }
    
        private static void ClickLink(LinkLabel Link)
        {
            // OnLinkClicked is protected. Invoking it with the first link raises LinkClicked as a
            // real click would.
            typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Link, new object[] { new LinkLabelLinkClickedEventArgs(Link.Links[0]) });
        }

        /// <summary>
        /// The accounts list's Advanced link opens the account's IMAP folders; a folder subscribed
        /// there is subscribed on the server and listed in the Emails frame. An account whose password
        /// is wrong gets the log-in message and lists no folders.
        /// </summary>
        [Fact]
        public void FolderSubscribedInIMAPFoldersIsListedInTheEmailsFrame()
        {
            using (var host = new LocalImapHost("reception", "secret", "INBOX", "Archive", "Projects"))
            {
                long adm = Convert.ToInt64(CO_DB.SQL.Scalar("SELECT id FROM staff WHERE username = 'ADM'"));
                CO_DB.SQL.Execute("DELETE FROM emailacc WHERE owner_staff_id = {0}", CO_DB.CommandFlags.Parameters, adm);
                long id = new cEmailacc { owner_staff_id = adm, name = "Reception", email_address = "reception@example.com", imap_server = "127.0.0.1", imap_port = host.Port, username = "reception", password = "secret" }.Save();
                try
                {
                    using (frmMain main = AdminToolsTests.LogOn())
                    {
                        // Set after LogOn so the accounts form lists the ADM accounts saved above.
                        ZenleVo.cMisc.LastLoggedOnStaffID = adm;
                        using (var accounts = new frmEmailAccounts())
                        {
                            accounts.Show();
                            var advanced = (LinkLabel)ClinicOfficeDbTests.Field(accounts, "lbAdvanced");
                            DiaryTests.WithDialog<frmEmailIMAPFolders>(() => ClickLink(advanced), folders =>
                            {
                                var tree = (DevExpress.XtraTreeList.TreeList)ClinicOfficeDbTests.Field(folders, "treeList1");
                                // The folder tree fills after the dialog shows, so it is polled
                                // until it has four nodes.
                                RecordsTests.WaitFor(() => tree.GetNodeList().Count == 4, "the folders");
                                tree.FocusedNode = tree.GetNodeList().Single(n => n.GetValue(0) as string == "Projects");
                                ((Button)ClinicOfficeDbTests.Field(folders, "btSubscribe")).PerformClick();
                                var projects = tree.GetNodeList().Single(n => n.GetValue(0) as string == "Projects");
                                Assert.Equal(1, ((cEmailimapfolder)projects.GetValue(ClinicOfficeDbTests.Field(folders, "col_flags"))).subscribed);
                                Assert.Equal("Administrator", projects.GetValue(4));
                                folders.Close();
                            });
                        }
                        Assert.Equal(new[] { "Projects" }, host.Subscribed);
                        ((Button)main.FindRibbonItem("bbiNavEmails").LinkControls[0]).PerformClick();
                        var frameTree = (DevExpress.XtraTreeList.TreeList)ClinicOfficeDbTests.Field(main.CurrentFrame, "treeList1");
                        Assert.Contains(frameTree.GetNodeList(), n => n.Tag is EmailFolderTreeListNodeMetaData d && d.Name == "Projects");
                    }

                    // The column holds the encrypted form, so the new password goes through
                    // Encrypt.
                    CO_DB.SQL.Execute("UPDATE emailacc SET password = {0} WHERE id = {1}", CO_DB.CommandFlags.Parameters, CO_DB.SQL.Encrypt("wrong"), id);
                    using (var accounts = new frmEmailAccounts())
                    {
                        accounts.Show();
                        var advanced = (LinkLabel)ClinicOfficeDbTests.Field(accounts, "lbAdvanced");
                        List<string> boxes = DiaryTests.WithDialog<frmEmailIMAPFolders>(() => ClickLink(advanced), folders => folders.Close());
                        Assert.StartsWith("Unable to log in to 127.0.0.1", boxes.First());
                    }
                }
                finally
                {
                    // Runs even when an assertion fails, so later tests find no leftover account.
                    CO_DB.SQL.Execute("DELETE FROM emailacc WHERE id = {0}", CO_DB.CommandFlags.Parameters, id);
                }
            }
        }

        /// <summary>The quick-text box's number ranges: comparisons, "between ... and ...", and text that is none.</summary>
        [Fact]
        public void QuickTextReadsNumberRanges()
        {
            frmQuickText.eOperation op;
            int n1, n2;
            // Surrounding spaces and a capital B are accepted.
            frmQuickText.DecipherIntegerRange(" Between 3 and 7 ", out op, out n1, out n2);
            Assert.Equal(new object[] { frmQuickText.eOperation.Between, 3, 7 }, new object[] { op, n1, n2 });
            frmQuickText.DecipherIntegerRange(">= 5", out op, out n1, out n2);
            Assert.Equal(new object[] { frmQuickText.eOperation.GreaterThanOrEqualTo, 5 }, new object[] { op, n1 });
            frmQuickText.DecipherIntegerRange("five", out op, out n1, out n2);
            // Text that is not a number gives Invalid.
            Assert.Equal(frmQuickText.eOperation.Invalid, op);
        }
    
        /// <summary>
        /// The block list shows its own list's addresses; an address without "@" gets the form's own
        /// message; Remove deletes the selected one.
        /// </summary>
        [Fact]
        public void BlockListRefusesABadAddressAndRemovesOne()
        {
            // With the table emptied, each list holds exactly one address and the form title can
            // count them.
            CO_DB.SQL.Execute("DELETE FROM email_blackwhite");
            ZenleVo.EmailBlackWhite.Add(ZenleVo.EmailBlackWhite.ListType.Black, "spam@example.com");
            ZenleVo.EmailBlackWhite.Add(ZenleVo.EmailBlackWhite.ListType.White, "friend@example.com");
            using (var form = new frmEmailBlackWhite { IsBlack = true })
            {
                form.Show();
                Application.DoEvents();
                var list = (ListBox)ClinicOfficeDbTests.Field(form, "lbx");
                Assert.Equal(new[] { "spam@example.com" }, list.Items.Cast<object>().Select(i => i.ToString()));
                // Only this list's addresses are counted; the white-list entry is not.
                Assert.Equal("Black List (1 addresses)", form.Text);

                var check = typeof(frmEmailBlackWhite).GetMethod("ValidateEmail", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // ValidateEmail is private and is called directly. It shows its message and
                // returns false.
                var boxes = ClinicOfficeDbTests.AnswerBoxes(() => Assert.False((bool)check.Invoke(form, new object[] { "nonsense" })), DialogResult.OK);
                Assert.Equal(new[] { "The email you entered is invalid." }, boxes);

                ((Button)ClinicOfficeDbTests.Field(form, "btRemove")).PerformClick();
                Assert.Empty(list.Items);
                // Remove deletes only the black-list address, so the white-list row is still
                // there.
                Assert.Equal(1, Convert.ToInt32(CO_DB.SQL.Scalar("SELECT count(*) FROM email_blackwhite")));
                Assert.True(form.DataWasChanged);
            }
        }
            /// <summary>Waits, with a deadline, until the frame's reading pane shows something in its title.</summary>
        private static string WaitForPreviewTitle(ucEmailFrame frame)
        {
            var title = (Label)ClinicOfficeDbTests.Field(frame, "lblPreviewTitle");
            // Polls for up to 30 seconds, pumping messages so the fetch can finish. At the
            // deadline it returns whatever the title holds, and the caller's assertion shows it.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < end && (title.Text == "" || title.Text == "Fetching email..."))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return title.Text;
        }

        /// <summary>
        /// The ribbon's Emails item mounts the e-mail frame: the tree holds the account's server
        /// folders with the inbox focused, the list its messages, and the first one is fetched into
        /// the reading pane and marked read on the server. Another folder lists its own messages; an
        /// account whose password is wrong gets the log-in message; the opened mailbox opens again.
        /// </summary>
        [Fact]
        public void EmailsFrameListsTheAccountsInboxAndShowsAMessage()
        {
            using (var host = new LocalImapHost("reception", "secret", "INBOX", "Archive"))
            {
                // The message has full headers so that the sender's display name and the subject
                // can be checked in the grid.
                host.Folders["INBOX"].Add(new LocalImapHost.Message { Uid = 50, Text = "From: Ann Smith <ann@example.com>\r\nSubject: Appointment\r\nDate: Mon, 7 Dec 2026 10:00:00 +0000\r\n\r\nSee you at ten.\r\n" });
                host.Add("Archive", "old one");
                long adm = Convert.ToInt64(CO_DB.SQL.Scalar("SELECT id FROM staff WHERE username = 'ADM'"));
                CO_DB.SQL.Execute("DELETE FROM emailacc WHERE owner_staff_id = {0}", CO_DB.CommandFlags.Parameters, adm);
                long id = new cEmailacc { owner_staff_id = adm, name = "Reception", email_address = "reception@example.com", imap_server = "127.0.0.1", imap_port = host.Port, username = "reception", password = "secret" }.Save();
                try
                {
                    using (frmMain main = AdminToolsTests.LogOn())
                    {
                        ((Button)main.FindRibbonItem("bbiNavEmails").LinkControls[0]).PerformClick();
                        var frame = Assert.IsType<ucEmailFrame>(main.CurrentFrame);
                        var tree = (DevExpress.XtraTreeList.TreeList)ClinicOfficeDbTests.Field(frame, "treeList1");
                        Assert.Equal("INBOX", ((EmailFolderTreeListNodeMetaData)tree.FocusedNode.Tag).Name);
                        // INBOX and Archive are siblings under one parent, in that order.
                        Assert.Equal(new[] { "INBOX", "Archive" }, tree.FocusedNode.ParentNode.Nodes.Select(n => ((EmailFolderTreeListNodeMetaData)n.Tag).Name));

                        var grid = (DataGridView)ClinicOfficeDbTests.Field(frame, "gridControl1");
                        Assert.Equal("Appointment", grid.Rows[0].Cells["Subject"].Value);
                        Assert.Equal("Ann Smith", grid.Rows[0].Cells["From"].Value);
                        Assert.Equal("Appointment", WaitForPreviewTitle(frame));
                        var preview = (EmailPreviewTextAndHtml)ClinicOfficeDbTests.Field(frame, "previewTextAndHtml");
                        Assert.Equal("See you at ten.", preview.BodyText.Trim());
                        // Showing the message in the reading pane sets \Seen on the server.
                        Assert.Contains("\\Seen", host.Folders["INBOX"][0].Flags);
                        Assert.True(grid.Enabled);

                        // The parent is expanded before its second child is focused.
                        tree.FocusedNode.ParentNode.Expanded = true;
                        tree.FocusedNode = tree.FocusedNode.ParentNode.Nodes[1];
                        Assert.Equal(new object[] { "old one" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Subject"].Value));
                    }

                    // A new account (the first one's connection stays open) whose password is wrong.
                    CO_DB.SQL.Execute("DELETE FROM emailacc WHERE id = {0}", CO_DB.CommandFlags.Parameters, id);
                    // The earlier account is deleted first, so ADM owns exactly one account again.
                    id = new cEmailacc { owner_staff_id = adm, name = "Reception", imap_server = "127.0.0.1", imap_port = host.Port, username = "reception", password = "wrong" }.Save();
                    using (frmMain main = AdminToolsTests.LogOn())
                    {
                        ((Button)main.FindRibbonItem("bbiNavEmails").LinkControls[0]).PerformClick();
                        var info = (Label)ClinicOfficeDbTests.Field(main.CurrentFrame, "infoSearchResults");
                        Assert.StartsWith("Unable to log in to 127.0.0.1", info.Text);
                        // The mailbox opened before is open again.
                        var tree = (DevExpress.XtraTreeList.TreeList)ClinicOfficeDbTests.Field(main.CurrentFrame, "treeList1");
                        // The mailbox node expands after the frame mounts, so it is polled for up
                        // to 10 seconds.
                        DateTime end = DateTime.Now.AddSeconds(10);
                        // The offline mailbox node is the one whose ID is the staff id.
                        var mailbox = tree.GetNodeList().Single(n => ((EmailFolderTreeListNodeMetaData)n.Tag).NodeType == (int)eEmailTreeNodeType.OFFLINE_MAILBOX && Convert.ToInt64(((EmailFolderTreeListNodeMetaData)n.Tag).ID) == adm);
                        while (DateTime.Now < end && !mailbox.Expanded)
                            Application.DoEvents();
                        Assert.True(mailbox.Expanded);
                        Assert.Equal(0, ((DataGridView)ClinicOfficeDbTests.Field(main.CurrentFrame, "gridControl1")).Rows.Count);
                    }
                }
                finally
                {
                    CO_DB.SQL.Execute("DELETE FROM emailacc WHERE id = {0}", CO_DB.CommandFlags.Parameters, id);
                }
            }
        }
            /// <summary>
        /// An offline folder of the staff member lists its messages from the store (_email); the
        /// focused one shows in the reading pane with its attached files and is marked read there.
        /// </summary>
        [Fact]
        public void EmailsFrameShowsAMessageOfAnOfflineFolder()
        {
            long adm = Convert.ToInt64(CO_DB.SQL.Scalar("SELECT id FROM staff WHERE username = 'ADM'"));
            CO_DB.SQL.Execute("DELETE FROM emailacc WHERE owner_staff_id = {0}", CO_DB.CommandFlags.Parameters, adm);
            // RETURNING id gives back the new row id in the same statement.
            long folder = Convert.ToInt64(CO_DB.SQL.Scalar("INSERT INTO emailfolders (staff_id, name) VALUES ({0}, 'Letters') RETURNING id", CO_DB.CommandFlags.Parameters, adm));
            long email = Convert.ToInt64(CO_DB.SQL.Scalar("INSERT INTO _email (emailfolder_id, sender, subject, body) VALUES ({0}, 'gp@example.com', 'Referral', 'Please see Mr Brown.') RETURNING id", CO_DB.CommandFlags.Parameters, folder));
            CO_DB.SQL.Execute("INSERT INTO _email_attachment (email_id, filename, name) VALUES ({0}, '/tmp/letter.pdf', 'letter.pdf')", CO_DB.CommandFlags.Parameters, email);
            try
            {
                using (frmMain main = AdminToolsTests.LogOn())
                {
                    ((Button)main.FindRibbonItem("bbiNavEmails").LinkControls[0]).PerformClick();
                    var frame = (ucEmailFrame)main.CurrentFrame;
                    var tree = (DevExpress.XtraTreeList.TreeList)ClinicOfficeDbTests.Field(frame, "treeList1");
                    tree.FocusedNode = tree.GetNodeList().Single(n => ((EmailFolderTreeListNodeMetaData)n.Tag).Name == "Letters");
                    var grid = (DataGridView)ClinicOfficeDbTests.Field(frame, "gridControl1");
                    Assert.Equal("Referral", grid.Rows[0].Cells["Subject"].Value);

                    var preview = (EmailPreviewTextAndHtml)ClinicOfficeDbTests.Field(frame, "previewTextAndHtml");
                    DateTime end = DateTime.Now.AddSeconds(30);
                    while (DateTime.Now < end && preview.BodyText == "")
                        Application.DoEvents();
                    Assert.Equal("Please see Mr Brown.", preview.BodyText);
                    Assert.Contains("letter.pdf", ((Control)ClinicOfficeDbTests.Field(frame, "previewFooterControl1")).Controls[0].Text);
                    // Showing the message sets email_read to 1 in the store.
                    Assert.Equal(1, Convert.ToInt32(CO_DB.SQL.Scalar("SELECT email_read FROM _email WHERE id = {0}", CO_DB.CommandFlags.Parameters, email)));

                    // eleven files dropped on the folder (the eleventh warned of and confirmed) are kept on disk
                    CO_DB.SQL.Execute("INSERT INTO emailfolderaccess (emailfolder_id, staff_id, permission) VALUES ({0}, {1}, 2)", CO_DB.CommandFlags.Parameters, folder, adm);
                    string[] files = Enumerable.Range(1, 11).Select(i => Path.Combine(Path.GetTempPath(), "co-drop-" + Guid.NewGuid().ToString("N") + ".txt")).ToArray();
                    foreach (string f in files) File.WriteAllText(f, "scan");
                    var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                    var boxes = ClinicOfficeDbTests.AnswerBoxes(() => typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tree, new object[] { drop }), DialogResult.OK);
                    // The only message box is the warning for the eleventh file, answered OK.
                    Assert.Single(boxes);
                    // Dropping keeps the files on disk; the test deletes them itself.
                    Assert.All(files, f => Assert.True(File.Exists(f)));
                    foreach (string f in files) File.Delete(f);
                }
            }
            finally
            {
                CO_DB.SQL.Execute("DELETE FROM emailfolders WHERE id = {0}", CO_DB.CommandFlags.Parameters, folder);
                CO_DB.SQL.Execute("DELETE FROM _email WHERE id = {0} OR emailfolder_id = -1", CO_DB.CommandFlags.Parameters, email);
            }
        }
        /// <summary>
        /// Logs on, opens View › SMS Message Centre and its "Switch to e-mail", and hands the e-mail
        /// form, then each further window, to the steps.
        /// </summary>
        private static void WithEmailForm(params Action<Form>[] Work)
        {
            // The centre is captured inside the polling lambda so that finally can close it even
            // when a step fails.
            ObvaNex.frmSendSMS centre = null;
            using (frmMain main = AdminToolsTests.LogOn())
            {
                try
                {
                    main.FindRibbonItem("bbiNavSMSMsgCentre").PerformClick();
                    // The message centre opens after the click returns, so the open forms are
                    // polled for a visible one.
                    RecordsTests.WaitFor(() => (centre = Application.OpenForms.OfType<ObvaNex.frmSendSMS>().FirstOrDefault(f => f.Visible)) != null, "the message centre");
                    // WithWindows hands each window that opens to the next step in Work, in order.
                    ReportsTests.WithWindows(() => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(ClinicOfficeDbTests.Field(centre, "lbSwitchToEmail"), new object[] { EventArgs.Empty }), Work);
                }
                finally { centre?.Close(); }
            }
        }

        private static void Click(Form Form, string Button) => ((DevExpress.XtraEditors.SimpleButton)ClinicOfficeDbTests.Field(Form, Button)).PerformClick();

        /// <summary>
        /// Write and send: the e-mail form; a message with no text gets the editor's own message and
        /// nothing is sent; a patient added as recipient is mailed the subject and text from the
        /// clinic's address through the EmailSettings server (a local stand-in) and the row shows Sent.
        /// </summary>
        [Fact]
        public void EmailFromTheMessageCentreIsSentToTheAddedPatient()
        {
            CO_DB.SQL.Execute("DELETE FROM per WHERE lastname = 'Mailer'");
            CO_DB.SQL.Execute("INSERT INTO per (kind, firstname, lastname, email) VALUES ('P', 'Ann', 'Mailer', 'ann@example.com')");
            // The listener's endpoint gives the port. The server thread ends when the session
            // ends, and mail collects the whole dialogue.
            var (listener, server, mail) = ClinicOfficeDbTests.StartSmtpStandIn();
            string emailSettings = CO_DB.SQL.Str("SELECT value FROM options WHERE name = 'EmailSettings'");
            // EmailSettings is pointed at the listener's port and restored in finally, so later
            // tests send through the usual server.
            CO_DB.SQL.Execute("UPDATE options SET value = {0} WHERE name = 'EmailSettings'", CO_DB.CommandFlags.Parameters, "127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port);
            try
            {
                // Filled inside the steps and checked after the form has closed.
                string noText = null;
                System.Data.DataTable rows = null;
                WithEmailForm(form =>
                    {
                        var editor = (ucEmailEditor)ClinicOfficeDbTests.Field(form, "ucEmailEditor1");
                        // This opens the recipient picker, which the second step handles.
                        Click(form, "btAddRecipient");
                        rows = (System.Data.DataTable)((DevExpress.XtraGrid.GridControl)ClinicOfficeDbTests.Field(form, "grid1")).DataSource;
                        editor.Subject = "Your visit";
                        editor.Body = "";
                        Click(form, "btSend");
                        var errors = (ErrorProvider)ClinicOfficeDbTests.Field(ClinicOfficeDbTests.Field(editor, "dxValidationProvider1"), "errors");
                        // The empty body is refused through the validation provider on memoEdit1.
                        // The row status stays "".
                        noText = errors.GetError((Control)ClinicOfficeDbTests.Field(editor, "memoEdit1"));
                        Assert.Equal("", rows.Rows[0]["Status"]);
                        editor.Body = "See you on Monday.";
                        Click(form, "btSend");
                    },
                    picker =>
                    {
                        var list = (CheckedListBox)ClinicOfficeDbTests.Field(picker, "lstPatients");
                        // The item text is the name, two spaces, then the address.
                        list.SetItemChecked(list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "Ann Mailer  ann@example.com"), true);
                        ((ObvaNex.frmSendSMS_AddRecipientsTo)picker).btAdd.PerformClick();
                    });
                Assert.Equal("Please enter the message.", noText);
                Assert.Equal("Ann Mailer", rows.Rows.Cast<System.Data.DataRow>().Single()["name"]);
                Assert.Equal("Sent", rows.Rows[0]["Status"]);
                // Waits up to 5 seconds for the SMTP session to end before the dialogue is
                // checked.
                Assert.True(server.Join(5000));
                Assert.Contains("MAIL FROM:<" + COLib.CO.GetClinicEmail(false) + ">", mail.ToString());
                Assert.Contains("RCPT TO:<ann@example.com>", mail.ToString());
                Assert.Contains("Subject: Your visit", mail.ToString());
                Assert.Contains("See you on Monday.", mail.ToString());
            }
            finally
            {
                CO_DB.SQL.Execute("UPDATE options SET value = {0} WHERE name = 'EmailSettings'", CO_DB.CommandFlags.Parameters, emailSettings);
                listener.Stop();
            }
        }

        /// <summary>
        /// A mailto link (014 registers the program for them) starts a copy with -mailto. Under Mono it finds no running
        /// copy (the named mutex is not shared between processes; -new_db here skips the mutex too), so it keeps the
        /// request in its MailTo folder. The program logged on takes it: the file goes, and the e-mail form opens
        /// addressed as the link says.
        /// </summary>
        [Fact]
        public void MailtoLinkOpensTheEmailFormAddressedAsItSays()
        {
            // A folder unique to each run, so its MailTo folder starts empty.
            string config = Path.Combine(Path.GetTempPath(), "co-mailto-" + Guid.NewGuid().ToString("N")), saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);   // the data folder, and so MailTo, of both copies
            Form form = null;
            try
            {
                using (frmMain main = AdminToolsTests.LogOn())
                {
                    string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ClinicOffice.exe");
                    // EnvironmentVariables can only be set when UseShellExecute is false.
                    var start = new System.Diagnostics.ProcessStartInfo("mono", $"\"{exe}\" -new_db -nosplash -mailto mailto:ann@example.com?subject=Your%20results&body=See%20you%20soon") { UseShellExecute = false };
                    start.EnvironmentVariables["XDG_CONFIG_HOME"] = config;
                    using (var copy = System.Diagnostics.Process.Start(start))
                        try { RecordsTests.WaitFor(() => (form = Application.OpenForms.OfType<frmSendSimpleEmail>().FirstOrDefault(f => f.Visible)) != null, "the e-mail form"); }
                        finally { copy.Kill(); }
                    var rows = (System.Data.DataTable)((DevExpress.XtraGrid.GridControl)ClinicOfficeDbTests.Field(form, "grid1")).DataSource;
                    var editor = (ucEmailEditor)ClinicOfficeDbTests.Field(form, "ucEmailEditor1");
                    Assert.Equal("ann@example.com", rows.Rows.Cast<System.Data.DataRow>().Single()["email"]);
                    Assert.Equal("Your results", editor.Subject);
                    Assert.Equal("See you soon", editor.Body);
                    // The request file in MailTo is consumed once the form opens.
                    Assert.Empty(Directory.GetFiles(Path.Combine(config, cGlobals.PROP_APP_PRODUCT_NAME, "MailTo")));
                }
            }
            finally
            {
                form?.Close();
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
                cGlobals.Initialize();   // the MailTo folder of the main windows of later tests
                Directory.Delete(config, true);
            }
        }

        /// <summary>
        /// The e-mail editor's templates: Templates › Save Template asks for a title (a blank one
        /// can't be OK'd) and stores the subject and text; the form opened again starts with it and
        /// lists it.
        /// </summary>
        [Fact]
        public void EmailTemplateIsSavedAndLoadedByTheNextEmail()
        {
            // With the table emptied, the menu lists only the template saved here.
            CO_DB.SQL.Execute("DELETE FROM emessage_template");
            bool blankRefused = false;
            try
            {
                WithEmailForm(form =>
                    {
                        var editor = (ucEmailEditor)ClinicOfficeDbTests.Field(form, "ucEmailEditor1");
                        editor.Subject = "Check-up due";
                        editor.Body = "Time for your check-up.";
                        var menu = ((DevExpress.XtraEditors.DropDownButton)ClinicOfficeDbTests.Field(editor, "btTemplates")).DropDownControl;
                        menu.ItemLinks.Single(l => l.Item.Caption == "Save Template").Item.PerformClick();
                    },
                    memo =>
                    {
                        var text = (Control)ClinicOfficeDbTests.Field(memo, "memoEdit1");
                        text.Text = "";
                        // OK stays disabled while the title is blank.
                        blankRefused = !((Control)ClinicOfficeDbTests.Field(memo, "btOK")).Enabled;
                        text.Text = "Check-up";
                        Click(memo, "btOK");
                    });
                Assert.True(blankRefused);
                Assert.Equal("Check-up due", CO_DB.SQL.Str("SELECT subject FROM emessage_template WHERE memotitle = 'Check-up'"));

                WithEmailForm(form =>
                {
                    var editor = (ucEmailEditor)ClinicOfficeDbTests.Field(form, "ucEmailEditor1");
                    // The next form starts with the saved template's subject and text.
                    Assert.Equal("Time for your check-up.", editor.Body);
                    Assert.Equal("Check-up due", editor.Subject);
                    var menu = ((DevExpress.XtraEditors.DropDownButton)ClinicOfficeDbTests.Field(editor, "btTemplates")).DropDownControl;
                    // Saved templates are listed ahead of Save Template.
                    Assert.Equal(new[] { "Check-up", "Save Template" }, menu.ItemLinks.Select(l => l.Item.Caption));
                });
            }
            finally { CO_DB.SQL.Execute("DELETE FROM emessage_template"); }
        }
        /// <summary>
        /// The templates screen (nothing in the program opens it yet): New asks for a name, the
        /// subject, text and a dropped file are saved with the template (the file compressed); an
        /// edit left unsaved is asked about on closing, and No drops it.
        /// </summary>
        [Fact]
        public void EmailTemplatesScreenSavesATemplateWithItsAttachment()
        {
            CO_DB.SQL.Execute("DELETE FROM emailtemp");
            // The space in the file name must survive into the stored filename.
            string file = Path.Combine(Path.GetTempPath(), "price list.txt");
            File.WriteAllText(file, "Prices for 2027");
            try
            {
                var form = new frmEmailTemplates();
                form.Show();
                ReportsTests.WithWindows(() => Click(form, "btNew"), memo =>
                {
                    ((Control)ClinicOfficeDbTests.Field(memo, "memoEdit1")).Text = "Welcome";
                    Click(memo, "btOK");
                });
                Assert.Equal(new object[] { "Welcome" }, ((DevExpress.XtraEditors.ListBoxControl)ClinicOfficeDbTests.Field(form, "lbxTemplates")).Items.Cast<object>());
                ((Control)ClinicOfficeDbTests.Field(form, "edSubject")).Text = "Welcome to the clinic";
                var rtf = (ucRTFEditor)ClinicOfficeDbTests.Field(form, "ucRTFEditor1");
                ((Control)ClinicOfficeDbTests.Field(rtf, "m_box")).Text = "We look forward to seeing you.";
                // AttachFiles is private and is called with a path array in place of a drop.
                form.GetType().GetMethod("AttachFiles", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { new[] { file } });
                Click(form, "btSave");

                var row = CO_DB.SQL.Table("SELECT * FROM emailtemp").Rows.Cast<System.Data.DataRow>().Single();
                Assert.Equal("Welcome to the clinic", row["subject"]);
                Assert.Contains("We look forward to seeing you.", (string)row["body"]);
                var att = CO_DB.SQL.Table("SELECT * FROM emailtempatt WHERE emailtemp_id = {0}", CO_DB.CommandFlags.Parameters, row["id"]).Rows[0];
                Assert.Equal("price list.txt", att["filename"]);
                // The data column holds the file compressed; DecompressFieldtoText gives back the
                // original text.
                Assert.Equal("Prices for 2027", LannoTec.cZip.DecompressFieldtoText(att, "data"));
                Assert.Equal(new[] { "price list.txt" }, ((ListView)ClinicOfficeDbTests.Field(form, "lvAttachments")).Items.Cast<ListViewItem>().Select(i => i.Text));

                ((Control)ClinicOfficeDbTests.Field(form, "edSubject")).Text = "Changed";
                // Answering No closes the form without saving, so the subject stays as saved.
                var boxes = ReportsTests.WithWindows(() => form.Close(), box => box.DialogResult = DialogResult.No);
                Assert.Equal(new[] { "Save the changes to the template 'Welcome'?" }, boxes);
                Assert.True(form.IsDisposed);
                Assert.Equal("Welcome to the clinic", CO_DB.SQL.Str("SELECT subject FROM emailtemp"));
            }
            finally
            {
                File.Delete(file);
                CO_DB.SQL.Execute("DELETE FROM emailtemp");
            }
        }
        /// <summary>
        /// The address editor (nothing in the program opens it yet) joins the main address and the
        /// alternatives with ";"; an alternative that is no address gets the form's message first.
        /// </summary>
        [Fact]
        public void AddressEditorJoinsTheAddressesAndRefusesABadOne()
        {
            string result = null;
            // result is set inside WithWindows and read after the dialog closes.
            var boxes = ReportsTests.WithWindows(() => result = frmEmailAddrEditor.ShowEmailEditor("ann@example.com"), form =>
            {
                var second = (Control)ClinicOfficeDbTests.Field(form, "edEmail2");
                second.Text = "not an address";
                Click(form, "btOK");
                second.Text = "ann@work.example.com";
                Click(form, "btOK");
            });
            // Only the first OK is refused; the second one returns the joined addresses.
            Assert.Equal(new[] { "One or more email addresses are not in valid format" }, boxes);
            Assert.Equal("ann@example.com;ann@work.example.com", result);
        }
        /// <summary>
        /// A send the SMTP server refuses (nothing listens on the port the option names) marks the
        /// row Failed with the error, which a double-click shows.
        /// </summary>
        [Fact]
        public void EmailThatCannotBeSentIsMarkedFailedWithItsError()
        {
            CO_DB.SQL.Execute("DELETE FROM per WHERE lastname = 'Mailer'");
            CO_DB.SQL.Execute("INSERT INTO per (kind, firstname, lastname, email) VALUES ('P', 'Ann', 'Mailer', 'ann@example.com')");
            // Port 0 lets the system pick a free port. Stopping the listener leaves nothing on it,
            // so the send is refused.
            var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            closed.Start();
            int port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            string emailSettings = CO_DB.SQL.Str("SELECT value FROM options WHERE name = 'EmailSettings'");
            CO_DB.SQL.Execute("UPDATE options SET value = {0} WHERE name = 'EmailSettings'", CO_DB.CommandFlags.Parameters, "127.0.0.1:" + port);
            try
            {
                System.Data.DataTable rows = null;
                string shown = null;
                WithEmailForm(form =>
                    {
                        Click(form, "btAddRecipient");
                        rows = (System.Data.DataTable)((DevExpress.XtraGrid.GridControl)ClinicOfficeDbTests.Field(form, "grid1")).DataSource;
                        ((ucEmailEditor)ClinicOfficeDbTests.Field(form, "ucEmailEditor1")).Body = "See you on Monday.";
                        Click(form, "btSend");
                        ((DevExpress.XtraGrid.Views.Grid.GridView)ClinicOfficeDbTests.Field(form, "view1")).FocusedRowHandle = 0;
                        // The private double-click handler gets a null sender and reads the
                        // focused row set just above.
                        form.GetType().GetMethod("view1_DoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                    },
                    picker =>
                    {
                        var list = (CheckedListBox)ClinicOfficeDbTests.Field(picker, "lstPatients");
                        list.SetItemChecked(list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "Ann Mailer  ann@example.com"), true);
                        ((ObvaNex.frmSendSMS_AddRecipientsTo)picker).btAdd.PerformClick();
                    },
                    error => shown = string.Join("\n", error.Controls.Cast<Control>().Select(c => c.Text)));
                Assert.Equal("Failed", rows.Rows[0]["Status"]);
                Assert.NotEqual("", rows.Rows[0]["ErrorMsg"]);
                Assert.Contains((string)rows.Rows[0]["ErrorMsg"], shown);
                // LastError holds the text of the most recent failed send.
                Assert.Equal(rows.Rows[0]["ErrorMsg"], frmSendSimpleEmail.LastError);
            }
            finally
            {
                CO_DB.SQL.Execute("UPDATE options SET value = {0} WHERE name = 'EmailSettings'", CO_DB.CommandFlags.Parameters, emailSettings);
            }
        }

        /// <summary>
        /// The e-mail outbox (frmEmailOutboxMonitor; nothing in the program opens it): it lists the e-doc service's mail
        /// jobs; Edit sends the focused one through the EmailSettings server (a local stand-in) and it leaves the outbox;
        /// deleting a job that another computer already removed gets the form's own message.
        /// </summary>
        [Fact]
        public void OutboxSendsAJobAndReportsOneAlreadyGone()
        {
            CO_DB.SQL.Execute("DELETE FROM eds_emailjoboutbox");
            // RETURNING emailjobid gives back the id of the new job.
            long sent = Convert.ToInt64(CO_DB.SQL.Scalar("INSERT INTO eds_emailjoboutbox (mailfrom, mailto, subject, body) VALUES ('clinic@example.com', 'ann@example.com', 'Your letter', 'Attached.') RETURNING emailjobid"));
            var (listener, server, mail) = ClinicOfficeDbTests.StartSmtpStandIn();
            string emailSettings = CO_DB.SQL.Str("SELECT value FROM options WHERE name = 'EmailSettings'");
            CO_DB.SQL.Execute("UPDATE options SET value = {0} WHERE name = 'EmailSettings'", CO_DB.CommandFlags.Parameters, "127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port);
            try
            {
                int listed = -1, afterSend = -1;
                long gone = 0;
                List<string> boxes;
                using (var outbox = new frmEmailOutboxMonitor())
                    boxes = DiaryTests.WithDialog<frmEmailOutboxMonitor>(() => outbox.ShowDialog(), form =>
                    {
                        var grid = (DevExpress.XtraGrid.GridControl)ClinicOfficeDbTests.Field(form, "gridControl1");
                        listed = ((System.Data.DataView)grid.DataSource).Count;
                        Click(form, "btEdit");
                        // After Edit has sent the job, a refresh shows an empty outbox.
                        Click(form, "btRefresh");
                        afterSend = ((System.Data.DataView)grid.DataSource).Count;
                        // A job is added and listed, then removed from the table behind the form's
                        // back, so Delete finds it already gone.
                        gone = Convert.ToInt64(CO_DB.SQL.Scalar("INSERT INTO eds_emailjoboutbox (mailto) VALUES ('bob@example.com') RETURNING emailjobid"));
                        Click(form, "btRefresh");
                        CO_DB.SQL.Execute("DELETE FROM eds_emailjoboutbox");
                        ((DevExpress.XtraGrid.Views.Grid.GridView)ClinicOfficeDbTests.Field(form, "gridView1")).SelectRow(0);
                        Click(form, "btDelete");
                        form.Close();
                    }, DialogResult.OK);
                Assert.Equal(1, listed);
                Assert.Equal(0, afterSend);
                Assert.True(server.Join(5000));
                Assert.Contains("RCPT TO:<ann@example.com>", mail.ToString());
                Assert.Contains("Subject: Your letter", mail.ToString());
                Assert.Equal(new[] { "Error deleting email job(s): the job " + gone + " is no longer in the outbox" }, boxes);
            }
            finally
            {
                CO_DB.SQL.Execute("UPDATE options SET value = {0} WHERE name = 'EmailSettings'", CO_DB.CommandFlags.Parameters, emailSettings);
                listener.Stop();
            }
        }

        /// <summary>
        /// Tools › Abbreviations drops the lookup (ucAbbrLookup) down below the ribbon with the content web service's
        /// abbreviations (a local stand-in at the setting ContentServiceUrl; the template rows, without a name, left out);
        /// typing a search keeps the rows that hold it. A service that answers with an error gets the lookup's own handling:
        /// the error is shown and the list stays empty.
        /// </summary>
        [Fact]
        public void AbbreviationsItemListsTheServicesAbbreviationsAndFindsOne()
        {
            var table = new System.Data.DataTable("abbr");
            table.Columns.Add("Name");
            table.Columns.Add("Expanded");
            foreach (var row in new[] { new[] { "", "A template" }, new[] { "HTN", "Hypertension" }, new[] { "BP", "Blood pressure" } })
                table.Rows.Add(row);
            var xml = new StringWriter();
            // Written with its schema so that the reader can rebuild the Name and Expanded
            // columns.
            table.WriteXml(xml, System.Data.XmlWriteMode.WriteSchema);
            // The first request gets a 500; later ones get the list.
            bool failing = true;
            var config = (System.Configuration.ApplicationSettingsBase)typeof(frmMain).Assembly.GetType("ClinicOffice.Properties.Settings").GetProperty("Default").GetValue(null);
            // an earlier test's program start may have left its exception handler in place (exiting: it tells nothing)
            var handlerField = typeof(frmMain).Assembly.GetType("ClinicOffice.Program").GetField("ExceptionHandler");
            // Kept so that finally can put it back.
            object handler = handlerField.GetValue(null);
            handlerField.SetValue(null, null);
            // The handler returns a status, content type and body. Only /wsGetClinAbbreviationList
            // is answered.
            using (var host = new LocalHttpHost(r => failing ? (500, null, null) : r.Path == "/wsGetClinAbbreviationList" ? (200, "text/xml", xml.ToString()) : (404, null, null)))
            using (frmMain main = AdminToolsTests.LogOn())
            {
                config["ContentServiceUrl"] = host.Url;
                try
                {
                    List<string> boxes = ReportsTests.WithWindows(main.FindRibbonItem("bbiToolsAbbrEditor").PerformClick);
                    var edit = (DevExpress.XtraEditors.PopupContainerEdit)ClinicOfficeDbTests.Field(main, "m_abbrEdit");
                    var lookup = (ucAbbrLookup)edit.Properties.PopupControl.Controls[0];
                    var tree = (DevExpress.XtraTreeList.TreeList)ClinicOfficeDbTests.Field(lookup, "treeList1");
                    // The 500 error produces one message box that includes the status.
                    Assert.Contains("(500)", Assert.Single(boxes));
                    Assert.Empty(tree.Nodes);

                    failing = false;
                    main.FindRibbonItem("bbiToolsAbbrEditor").PerformClick();
                    Assert.True(edit.IsPopupOpen);
                    // The row with an empty name is left out, and the other rows keep their order.
                    Assert.Equal(new[] { "HTN", "BP" }, tree.Nodes.Select(n => (string)n.GetValue("Name")));
                    var search = (DevExpress.XtraEditors.ButtonEdit)ClinicOfficeDbTests.Field(lookup, "edSearch");
                    search.Text = "pressure";
                    // The KeyUp handler is called directly with a letter key. The search finishes
                    // later, so the tree is polled.
                    lookup.GetType().GetMethod("edSearch_KeyUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(lookup, new object[] { search, new KeyEventArgs(Keys.E) });
                    RecordsTests.WaitFor(() => tree.Nodes.Count == 1, "the search");
                    Assert.Equal("Blood pressure", tree.Nodes[0].GetValue("Expanded"));
                    ((DevExpress.XtraEditors.SimpleButton)ClinicOfficeDbTests.Field(lookup, "btCancel")).PerformClick();
                    Assert.False(edit.IsPopupOpen);
                }
                finally { config["ContentServiceUrl"] = ""; handlerField.SetValue(null, handler); }
            }
        }
    }
}
