using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice;
using DevExpress.XtraTreeList.Nodes;

namespace CO_Plugin.Email
{
    /// <summary>
    /// What the e-mail screens share: the folder a tree node stands for, the offline store's rows as
    /// messages, and the rights that widen the folder tree (WC.EmailCommon).
    /// </summary>
    public class EmailCommon
    {
        /// <summary>True while an e-mail frame is the one on screen: a message saved then goes to its IMAP folder.</summary>
        public bool IsIMAPSaving { get; private set; }

        public string GetIMAPFolderFullname_From_Node(TreeListNode node)
        {
            return (node?.Tag as EmailFolderTreeListNodeMetaData)?.Name ?? "";
        }

        /// <summary>Administrators and accounting managers (access level 3 and above).</summary>
        public bool IsAdminAccountingManagerOrHigher()
        {
            return Global.CurAccessRightsLevel >= 3;
        }

        public void SetIMAPSavingKeyState()
        {
            IsIMAPSaving = Global.gblFramework.CurrentFrame is ucEmailFrame;
        }

        /// <summary>A row of the offline store (_email) as a message.</summary>
        public MailMessage RowToCommunication(DataRow row, Timer timer, bool ArchiveMode)
        {
            Func<string, string> text = c => row.Table.Columns.Contains(c) ? row[c].ToString() : "";
            var mm = new MailMessage { ID = Convert.ToInt64(row["id"]), From = text("sender"), To = text("recipients"), Subject = text("subject"), BodyText = text("body"), BodyHtml = text("body_html") };
            if (row.Table.Columns.Contains("date_sent") && row["date_sent"] != DBNull.Value)
                mm.Date = Convert.ToDateTime(row["date_sent"]);
            return mm;
        }

        /// <summary>Adds the files the offline store keeps for the message (_email_attachment).</summary>
        public void UpdateCommunicationEntry(ref MailMessage mm, long id)
        {
            mm.ID = id;
            foreach (DataRow r in Global.MyPlugin.DataOp_RunLocalDataReader("SELECT filename, name FROM _email_attachment WHERE email_id = @id", new SQLParam("@id", id)).Rows)
                mm.Attachments.Add(new Attachment(r["filename"].ToString(), r["name"].ToString()));
        }

        /// <summary>The folder flags of each message ("4", " 64") as numbers; 0 for one that is none.</summary>
        public static List<int> FolderFlagsListToInteger(string[] flags)
        {
            return flags.Select(f => { int i; return int.TryParse(f.Trim(), out i) ? i : 0; }).ToList();
        }
    }
}
