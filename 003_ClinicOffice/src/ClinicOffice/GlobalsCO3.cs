namespace ClinicOffice
{
    public static class GlobalsCO3
    {
        /// <summary>
        /// Links of the home page that name a file with this extension are the program's own
        /// commands, not addresses to open.
        /// </summary>
        public const string CO3ProtocolFileExtension = ".co3p";
        public const string CO3Protocol_PatientSheet = "/patientsheet" + CO3ProtocolFileExtension;

        /// <summary>The tables of people's records: contacts (and patients), and staff.</summary>
        public const string TableContacts = "per";
        public const string TableStaff = "staff";

        public class cRssNewsSettings
        {
            public string ImageDataURL = string.Empty;
            public string HomePageURL = "https://www.vendor-site.example";
        }

        /// <summary>
        /// Where the home page's news banner and its link come from (settable).
        /// </summary>
        public static cRssNewsSettings RssNewsSettings = new cRssNewsSettings();

        /// <summary>
        /// The program's icon on the home page (settable).
        /// </summary>
        public static string DefaultAppIconUrl = string.Empty;
    }
}
