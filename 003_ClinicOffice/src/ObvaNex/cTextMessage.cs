using System;
using ClinicOffice;

namespace ObvaNex
{
    public enum eSMSStatus { None, Sent, Failed }

    /// <summary>
    /// One recipient row of frmSendSMS: the person or appointment, the numbers, the text to send and how
    /// the send went.
    /// </summary>
    public class cTextMessage
    {
        public long per_id { get; set; }
        public long app_id { get; set; }
        public string name { get; set; }
        public string telephone { get; set; }
        public string mobile { get; set; }
        public eSMSPref TextPreference { get; set; }
        public eSMSStatus Status { get; set; }
        public string ErrorMsg { get; set; }
        public string appStaff { get; set; }
        public DateTime appStart { get; set; }
        public string appType { get; set; }
        public string appRoom { get; set; }
        /// <summary>The text for this recipient, merged by frmSendSMS before sending.</summary>
        public string Msg { get; set; }

        /// <summary>The number the preference picks: the other one when the first choice is empty.</summary>
        public string GetNumber()
        {
            switch (TextPreference)
            {
                case eSMSPref.MobileOnly: return mobile;
                case eSMSPref.LandlineFirst: return string.IsNullOrWhiteSpace(telephone) ? mobile : telephone;
                default: return string.IsNullOrWhiteSpace(mobile) ? telephone : mobile;
            }
        }

        public string GetMsg()
        {
            return Msg;
        }
    }
}
