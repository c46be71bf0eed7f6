// Stand-in for MailBee.NET's message classes (MailBee.Mime), with only the members the program calls.
// A message is held as a MimeKit MimeMessage.
using System.Linq;
using MimeKit;

namespace MailBee.Mime
{
    public class EmailAddress
    {
        public EmailAddress(string email, string displayName)
        {
            Email = email;
            DisplayName = displayName;
        }

        public string Email { get; set; }
        public string DisplayName { get; set; }
    }

    public class EmailAddressCollection : System.Collections.Generic.List<EmailAddress>
    {
        public void Add(string email, string displayName)
        {
            Add(new EmailAddress(email, displayName));
        }
    }

    public class MailMessage
    {
        public EmailAddress From { get; set; } = new EmailAddress("", "");
        public EmailAddressCollection To { get; } = new EmailAddressCollection();
        public string Subject { get; set; } = "";
        public string BodyPlainText { get; set; } = "";
        public string BodyHtmlText { get; set; } = "";
        public System.DateTime Date { get; set; } = System.DateTime.Now;

        internal static MailMessage FromMimeMessage(MimeMessage m)
        {
            var from = m.From.Mailboxes.FirstOrDefault();
            var msg = new MailMessage { Subject = m.Subject ?? "", BodyPlainText = m.TextBody ?? "", BodyHtmlText = m.HtmlBody ?? "", Date = m.Date.LocalDateTime };
            msg.From = new EmailAddress(from?.Address ?? "", from?.Name ?? "");
            foreach (var a in m.To.Mailboxes)
                msg.To.Add(a.Address, a.Name);
            return msg;
        }

        internal MimeMessage ToMimeMessage()
        {
            var m = new MimeMessage { Subject = Subject };
            m.From.Add(new MailboxAddress(From.DisplayName, From.Email));
            m.To.AddRange(To.Select(a => new MailboxAddress(a.DisplayName, a.Email)));
            m.Body = new BodyBuilder { TextBody = BodyPlainText, HtmlBody = BodyHtmlText == "" ? null : BodyHtmlText }.ToMessageBody();
            return m;
        }
    }
}
