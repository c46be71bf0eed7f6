using CO_DB;

namespace ClinicOffice
{
    /// <summary>The SMS account's settings, by the names of the options that cSMSController reads.</summary>
    public static class ConfigSettings
    {
        public const string SMSAccountUsername = "SMSUsername";
        public const string SMSAccountPassword = "SMSPassword";
        public const string SMSLandline = "SMSLandline";
        public const string SMSMobile = "SMSOriginator";
        public const string SMSCountry = "SMSCountryCode";
    }

    /// <summary>The program's settings as the SMS editor reads them: each an option of the database.</summary>
    public static class GlobalData
    {
        public class cConfig
        {
            /// <summary>The option's value; "" when it is not set.</summary>
            public string GetString(string Name)
            {
                return SQL.Str("select coalesce((select value from options where name = {0}), '')", CommandFlags.Parameters, Name);
            }

            public void SetString(string Name, string Value)
            {
                SQL.Execute("delete from options where name = {0}", CommandFlags.Parameters, Name);
                SQL.Execute("insert into options (name, value) values ({0}, {1})", CommandFlags.Parameters, Name, Value ?? "");
            }
        }

        public static readonly cConfig Config = new cConfig();

        /// <summary>The number messages are sent from.</summary>
        public static string SMSMobile { get { return Config.GetString(ConfigSettings.SMSMobile); } }

        /// <summary>The country code numbers are dialled with.</summary>
        public static string SMSCountry { get { return Config.GetString(ConfigSettings.SMSCountry); } }
    }
}
