using CO_Plugin.Email;

namespace ClinicOffice
{
    /// <summary>Stores messages in the offline store (_email and its files in _email_attachment).</summary>
    public static class clsEmailUtils_Transactionless
    {
        /// <summary>Stores the message in the folder and returns its id; the log entry gets the id.</summary>
        public static long SaveEmailGeneralRecipientKeyList(MailMessage mm, long folder_id, bool IsRead, bool IsInbox, LogEntry.SingleEntry log, ref bool IsKeyRecipientListUp2Date)
        {
            long id = Global.AdoDbUtils_ExecuteScalar(@"INSERT INTO _email (emailfolder_id, sender, recipients, subject, body, email_read, internal_flag, _type)
                VALUES (@folder, @sender, @recipients, @subject, @body, @read, true, 'EMAIL') RETURNING id",
                new SQLParam("@folder", folder_id), new SQLParam("@sender", mm.From), new SQLParam("@recipients", mm.To), new SQLParam("@subject", mm.Subject),
                new SQLParam("@body", mm.BodyText), new SQLParam("@read", IsRead ? 1 : 0));
            foreach (Attachment a in mm.Attachments)
                Global.AdoDbUtils_ExecuteNonQuery("INSERT INTO _email_attachment (email_id, filename, name) VALUES (@id, @file, @name)",
                    new SQLParam("@id", id), new SQLParam("@file", a.FileName), new SQLParam("@name", a.Name));
            if (log != null)
                log.Text += " (email " + id + ")";
            IsKeyRecipientListUp2Date = true;
            return id;
        }
    }
}
