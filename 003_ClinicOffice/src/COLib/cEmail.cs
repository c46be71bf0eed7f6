using System;
using System.Net.Mail;

namespace COLib
{
    public static class cEmail
    {
        /// <summary>
        /// Sends one message through the SMTP server named by the EmailSettings option ("host" or "host:port").
        /// </summary>
        public static void SendEmailToOne(string Msg, string From, string To, string Subject)
        {
            string[] server = CO.RunStoredProc("CO_GetOption", "@ReturnValue('varchar(500)') output", CO.GetOptionsID("EmailSettings")).Split(':');
            using (var smtp = new SmtpClient(server[0], server.Length > 1 ? int.Parse(server[1]) : 25))
                smtp.Send(new MailMessage(From, To, Subject, Msg));
        }
    }
}
