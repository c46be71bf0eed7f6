namespace ClinicOffice
{
    /// <summary>The clinic's preferences (table options, through COLib.LogOn.Clinic_Options).</summary>
    public static class AppConfig
    {
        public static cDisplayConfig Display { get; } = new cDisplayConfig();

        public static string GetPrefString(string Key, string Default)
        {
            string v = COLib.LogOn.Clinic_Options.getString("Prefs", Key);
            return v == "" ? Default : v;
        }

        public static bool GetPrefBool(string Key) { return GetPrefString(Key, "0") == "1"; }
    }

    /// <summary>The display options (section Display).</summary>
    public class cDisplayConfig
    {
        /// <summary>The option's value; an option not set is read as false.</summary>
        public bool Get_or_Set_Bool(string Key) { return COLib.LogOn.Clinic_Options.getString("Display", Key) == "1"; }
        public bool UseUSLetter { get { return Get_or_Set_Bool("UseUSLetter"); } }
    }
}
