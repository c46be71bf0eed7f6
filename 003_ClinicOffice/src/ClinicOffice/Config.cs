using CO_DB;

namespace ClinicOffice
{
    /// <summary>Settings of the program kept in the options table.</summary>
    public static partial class Config
    {
        /// <summary>Option StrictEmailValidation ("1" or "true"): addresses must have a domain with a dot, not only an "@".</summary>
        public static bool strict_email_validation
        {
            get
            {
                string v = (SQL.Scalar("SELECT value FROM options WHERE name = 'StrictEmailValidation'") as string ?? "").Trim().ToLower();
                return v == "1" || v == "true";
            }
        }
    }
}
