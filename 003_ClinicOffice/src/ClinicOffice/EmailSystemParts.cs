using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ClinicOffice.EmailSystem;
using CO_DB;
using CO_DB.ClinicOfficeServiceReference;
using MailBee.ImapMail;
using PSMail;

namespace ClinicOffice
{
    /// <summary>The mail system of the program (gEmailSystem) and its short error messages.</summary>
    public static class AppGlobals
    {
        public static readonly cEmailSystem gEmailSystem = new cEmailSystem();

        /// <summary>The clinic's mail service, or null: this installation runs its mail in the program, with no service.</summary>
        public static cEmailsyst GetEmailsyst()
        {
            return null;
        }

        public static void QuickError(string Msg)
        {
            QuickError("", Msg, 0);
        }

        /// <summary>Shows the error; Timeout is how long it is meant to stay (the box stays until it is answered).</summary>
        public static void QuickError(string Title, string Msg, int Timeout)
        {
            MessageBox.Show(Msg, Title == "" ? "Error" : Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>A connection to the clinic's mail service (its WCF client).</summary>
    public class cEmailsyst
    {
        public IEmailsystService WCFEmailsyst { get; set; }
    }

    /// <summary>The mail system: new IMAP connections, pictures kept as bytes, and the folder cache.</summary>
    public class cEmailSystem
    {
        public readonly cEmailsystCache m_EmailsystCache = new cEmailsystCache();

        public cIMAP CreateIMAP1()
        {
            return new cIMAP();
        }

        /// <summary>The picture as PNG bytes.</summary>
        public byte[] SerializePic2(Image Pic)
        {
            if (Pic == null)
                return null;
            using (var ms = new MemoryStream())
            {
                Pic.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>Whether changes can be written: the mail system runs in this program, so it is never offline.</summary>
        public bool CouldLog(bool ShowMessage, out bool Offline)
        {
            Offline = false;
            return true;
        }
    }

    /// <summary>
    /// The folders the e-mail frame lists for each account: rows of emailifolders, each open to the
    /// account's owner. A folder of the server that has a row is subscribed.
    /// </summary>
    public class cEmailsystCache
    {
        private static DataRow FolderRow(long emailacc_id, string FullName)
        {
            DataTable t = SQL.Table("SELECT * FROM emailifolders WHERE emailacc_id = {0} AND name = {1}", CommandFlags.Parameters, emailacc_id, FullName);
            return t.Rows.Count == 0 ? null : t.Rows[0];
        }

        /// <summary>The folder's row as a cEmailimapfolder (id 0 and not subscribed when it has none).</summary>
        public cEmailimapfolder PopulateEF(Folder f, bool Expanded)
        {
            long acc = cIMAPUserData.AccountOf(f);
            DataRow r = acc == 0 ? null : FolderRow(acc, f.FullName);
            return new cEmailimapfolder
            {
                emailacc_id = acc,
                id = r == null ? 0 : Convert.ToInt64(r["id"]),
                name = f.FullName,
                flags = (int)f.Flags,
                subscribed = r == null ? 0 : 1,
                incl_in_sr = r == null ? 0 : Convert.ToInt64(r["incl_in_sr"]),
                expanded = Expanded
            };
        }

        /// <summary>Keeps the folder's row as the folder says: subscribed with its send/receive choice, or none.</summary>
        public void SaveEF(cEmailimapfolder ef)
        {
            if (ef.subscribed == 1)
            {
                AddFolder(ef.emailacc_id, ef.name, ef.flags);
                SQL.Execute("UPDATE emailifolders SET incl_in_sr = {0} WHERE emailacc_id = {1} AND name = {2}", CommandFlags.Parameters, (int)ef.incl_in_sr, ef.emailacc_id, ef.name);
            }
            else
                RemoveFolder(ef.emailacc_id, ef.name);
            ef.isdirty = 0;
        }

        /// <summary>Adds the folder's row, open to the account's owner, unless it has one.</summary>
        public void AddFolder(long emailacc_id, string FullName, int Flags)
        {
            if (FolderRow(emailacc_id, FullName) != null)
                return;
            bool inbox = FullName.ToUpper() == "INBOX";
            long owner = Convert.ToInt64(SQL.Scalar("SELECT owner_staff_id FROM emailacc WHERE id = {0}", CommandFlags.Parameters, emailacc_id));
            long id = Convert.ToInt64(SQL.Scalar("INSERT INTO emailifolders (emailacc_id, owner_staff_id, name, shortcut_name, imap_flags, fixed_position) VALUES ({0}, {1}, {2}, {3}, {4}, {5}) RETURNING id",
                CommandFlags.Parameters, emailacc_id, owner, FullName, inbox ? "INBOX" : "", Flags, inbox));
            SQL.Execute("INSERT INTO emailifolderaccess (emailifolder_id, staff_id, permission) VALUES ({0}, {1}, 3)", CommandFlags.Parameters, id, owner);
        }

        public void RemoveFolder(long emailacc_id, string FullName)
        {
            SQL.Execute("DELETE FROM emailifolders WHERE emailacc_id = {0} AND name = {1}", CommandFlags.Parameters, emailacc_id, FullName);
        }

        /// <summary>The access for the chosen staff and the members of the chosen groups (the schema keeps no staff groups).</summary>
        public FolderAccess FolderAccessFromGroups(long[] group_ids, long[] user_ids, cIMAP IMAP, GroupSecurity Mode)
        {
            return new FolderAccess(user_ids, Mode);
        }
    }

    /// <summary>An IMAP folder of an account as the folder screen shows it (its emailifolders row when subscribed).</summary>
    public class cEmailimapfolder
    {
        public long id;
        public long emailacc_id;
        public string name;
        public int level;
        public int flags;
        public long? subscribed;
        public long incl_in_sr;
        public long isdirty;
        public bool expanded;
        public long[] staffIDs = new long[0];
        public long[] teamIDs = new long[0];
        public object Tag;
    }

    /// <summary>A small window that shows how far a long task is.</summary>
    public class ProgressBox : IDisposable
    {
        private readonly Form m_form = new Form { FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, Size = new Size(360, 110), ShowInTaskbar = false, ControlBox = false };
        private readonly Label m_label = new Label { Dock = DockStyle.Top, Height = 30 };
        private readonly ProgressBar m_bar = new ProgressBar { Dock = DockStyle.Top };

        public ProgressBox(string Title, int Max, string What)
        {
            m_form.Text = Title;
            m_label.Text = What;
            m_bar.Maximum = Math.Max(Max, 1);
            m_form.Controls.Add(m_bar);
            m_form.Controls.Add(m_label);
            m_form.Show();
        }

        /// <summary>One step further; the text is made from the percentage done.</summary>
        public void Step(Func<double, string> Text)
        {
            m_bar.Value = Math.Min(m_bar.Value + 1, m_bar.Maximum);
            m_label.Text = Text(100.0 * m_bar.Value / m_bar.Maximum);
            m_form.Refresh();
        }

        public void Dispose()
        {
            m_form.Dispose();
        }
    }

    /// <summary>Conditions the mail service's event-type filters end with (the schema's event types have no hidden ones).</summary>
    public static class pSys
    {
        public const string EVL = "";
    }

    public static class FormReleaseExtensions
    {
        /// <summary>Closes the form and frees it.</summary>
        public static void Release(this Form Form)
        {
            Form.Dispose();
        }
    }
}
