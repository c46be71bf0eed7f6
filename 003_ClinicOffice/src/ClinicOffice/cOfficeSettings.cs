namespace ClinicOffice
{
    /// <summary>The office's settings for the logged-on session.</summary>
    public class cOfficeSettings
    {
        public static readonly cOfficeSettings OfficeSettings = new cOfficeSettings();

        /// <summary>The clinic logged on to.</summary>
        public long Clinic_id { get { return COLib.CO.ClinicID; } }
    }
}
