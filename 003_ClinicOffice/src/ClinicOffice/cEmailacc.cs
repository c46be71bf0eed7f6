using System;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// One mail account of a staff member (table emailacc): the IMAP server that holds its folders,
    /// the SMTP server that sends, and the extra data (cEmailaccExtData) kept as XML.
    /// </summary>
    public class cEmailacc
    {
        public long id { get; set; }
        public long owner_staff_id { get; set; }
        /// <summary>The e-mail frame's name for owner_staff_id.</summary>
        public long Owner_Staff_ID { get { return owner_staff_id; } }
        public string name { get; set; } = "";
        public string email_address { get; set; } = "";
        public string sender_name { get; set; } = "";
        public string imap_server { get; set; } = "";
        public int imap_port { get; set; } = 993;
        public string smtp_server { get; set; } = "";
        public int smtp_port { get; set; } = 587;
        public string username { get; set; } = "";
        public string password { get; set; } = "";
        public cEmailaccExtData extdata { get; set; } = new cEmailaccExtData();
        /// <summary>Who manages the account's IMAP folders, as the folder screen shows it.</summary>
        public string imap_managers { get; set; } = "";
        /// <summary>The folder screen's caption picture (PNG bytes) when it was changed there.</summary>
        public byte[] imap_pic { get; set; }

        /// <summary>Reads the account's server folders into its shared folder list (PSMail.cIMAPUserData).</summary>
        public void LoadImapFolders()
        {
            using (var imap = new PSMail.cIMAP())
            {
                string ErrorMsg;
                if (imap.Login(this, out ErrorMsg))
                    imap.UserData.Load(imap.Imap);
            }
        }

        /// <summary>The account, or null when no row has the id.</summary>
        public static cEmailacc Load(long emailacc_id)
        {
            DataTable tbl = SQL.Table("SELECT * FROM emailacc WHERE id = {0}", CommandFlags.Parameters, emailacc_id);
            if (tbl.Rows.Count == 0)
                return null;
            DataRow r = tbl.Rows[0];
            return new cEmailacc
            {
                id = Convert.ToInt64(r["id"]),
                owner_staff_id = Convert.ToInt64(r["owner_staff_id"]),
                name = r["name"].ToString(),
                email_address = r["email_address"].ToString(),
                sender_name = r["sender_name"].ToString(),
                imap_server = r["imap_server"].ToString(),
                imap_port = Convert.ToInt32(r["imap_port"]),
                smtp_server = r["smtp_server"].ToString(),
                smtp_port = Convert.ToInt32(r["smtp_port"]),
                username = r["username"].ToString(),
                password = SQL.Decrypt(r["password"].ToString()),
                extdata = cEmailaccExtData.FromString(r["extdata"].ToString())
            };
        }

        /// <summary>Inserts a new account (id 0) or updates the stored one; returns the id.</summary>
        public long Save()
        {
            object[] values = { owner_staff_id, name, email_address, sender_name, imap_server, imap_port, smtp_server, smtp_port, username, SQL.Encrypt(password), extdata.ToXMLString(), id };
            if (id == 0)
                id = Convert.ToInt64(SQL.Scalar("INSERT INTO emailacc (owner_staff_id, name, email_address, sender_name, imap_server, imap_port, smtp_server, smtp_port, username, password, extdata) " +
                    "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}) RETURNING id", CommandFlags.Parameters, values));
            else
                SQL.Execute("UPDATE emailacc SET owner_staff_id = {0}, name = {1}, email_address = {2}, sender_name = {3}, imap_server = {4}, imap_port = {5}, " +
                    "smtp_server = {6}, smtp_port = {7}, username = {8}, password = {9}, extdata = {10} WHERE id = {11}", CommandFlags.Parameters, values);
            return id;
        }
    }
}
