using System;
using System.Collections.Generic;

namespace CO_Plugin.Email
{
    /// <summary>
    /// One communication as the e-mail screens show and store it: an IMAP message or a row of the
    /// offline store (_email).
    /// </summary>
    public class MailMessage
    {
        public long ID { get; set; } = -1;
        public string From { get; set; } = "";
        public string To { get; set; } = "";
        public string Subject { get; set; } = "";
        public DateTime Date { get; set; } = DateTime.Now;
        public string BodyText { get; set; } = "";
        public string BodyHtml { get; set; } = "";
        public List<Attachment> Attachments { get; } = new List<Attachment>();
    }
}
