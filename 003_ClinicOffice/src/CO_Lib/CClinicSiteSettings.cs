using CO_DB;

namespace CO_Lib
{
    /// <summary>The site's settings, read from the options table.</summary>
    public static class CClinicSiteSettings
    {
        /// <summary>Whether this clinic is the master installation (option ClinicIsMaster).</summary>
        public static string VALUE_CLINIC_IS_MASTER
        {
            get { return SQL.Str("SELECT value FROM options WHERE name = {0}", CommandFlags.Parameters, "ClinicIsMaster"); }
        }

        public static bool UseStringAsBool(string Value)
        {
            string v = (Value ?? "").Trim().ToLowerInvariant();
            return v == "1" || v == "true" || v == "yes" || v == "y";
        }
    }
}
