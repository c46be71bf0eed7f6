namespace CO_Plugin
{
    /// <summary>
    /// The practice's own details for the session, as messages to patients show them.
    /// </summary>
    public static class AppSession
    {
        public static string CompName { get; set; }
        public static string CompPhoneNum { get; set; }
        public static string CompReviewUrl { get; set; }

        /// <summary>The host program's SMS sender (mobile, text, source type, source), handed in at its start.</summary>
        public static System.Action<string, string, string, object> SMSPoster { get; set; }

        /// <summary>Sends the text to the mobile number through the host program's SMS service.</summary>
        public static void PostSMS(string Mobile, string Msg, string SrcType, object Source)
        {
            if (SMSPoster == null)
                throw new System.InvalidOperationException("The program has not handed in its SMS service.");
            SMSPoster(Mobile, Msg, SrcType, Source);
        }
    }
}
