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
