namespace PSMail
{
    /// <summary>An e-mail to send: body and sender set first, sent through the program's mail (COLib.cEmail).</summary>
    public class cMail
    {
        private string m_body = "", m_from = "";

        public void SetBody(string Body, bool IsHtml, string Css) { m_body = Body; }
        public void SetFrom(string Address, string Name) { m_from = Address; }

        public void SendMail(string To, string Subject, string[] Attachments, string Title, string Cc, string Bcc)
        {
            COLib.cEmail.SendEmailToOne(m_body, m_from, To, Subject);
        }

        /// <summary>A new e-mail to the address (the last value) in the computer's mail program.</summary>
        public static void DraftMail(string Subject, string Body, string Cc, string Bcc, string Attachment, string Title, string To)
        {
            System.Diagnostics.Process.Start("mailto:" + To);
        }
    }
}
