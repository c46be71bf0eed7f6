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
    }
}
