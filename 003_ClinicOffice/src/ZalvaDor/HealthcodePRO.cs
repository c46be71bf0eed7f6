using System.Data;
using System.IO;

namespace ZalvaDor
{
    /// <summary>
    /// A Healthcode account: username, password and site id. The program's own account
    /// (HealthcodeProvider.HealthcodePRO) keeps each value in the options table as it is set; an
    /// account made from three values, as for a connection test, keeps them in memory only.
    /// </summary>
    public class HealthcodePRO
    {
        public const string OPT_ENABLED = "HealthcodeEnabled";
        public const string OPT_USERNAME = "HealthcodeUserName";
        public const string OPT_PASSWORD = "HealthcodePassword";
        public const string OPT_SITEID = "HealthcodeSiteID";

        private readonly bool m_stored;
        private bool m_enabled;
        private string m_userName, m_password, m_siteID;

        public HealthcodePRO(string UserName, string Password, string SiteID)
        {
            m_userName = UserName;
            m_password = Password;
            m_siteID = SiteID;
        }

        /// <summary>
        /// The program's account, read from the options table.
        /// </summary>
        internal HealthcodePRO()
        {
            m_enabled = HealthcodeProvider.GetOption(OPT_ENABLED) == "1";
            m_userName = HealthcodeProvider.GetOption(OPT_USERNAME);
            m_password = HealthcodeProvider.GetOption(OPT_PASSWORD);
            m_siteID = HealthcodeProvider.GetOption(OPT_SITEID);
            m_stored = true;
        }

        public bool Enabled { get { return m_enabled; } set { m_enabled = value; Store(OPT_ENABLED, value ? "1" : "0"); } }
        public string UserName { get { return m_userName; } set { m_userName = value; Store(OPT_USERNAME, value); } }
        public string Password { get { return m_password; } set { m_password = value; Store(OPT_PASSWORD, value); } }
        public string SiteID { get { return m_siteID; } set { m_siteID = value; Store(OPT_SITEID, value); } }

        /// <summary>
        /// The connection of the last Connect.
        /// </summary>
        public ConnectionPRO Connection { get; private set; }

        private void Store(string Name, string Value)
        {
            if (m_stored) HealthcodeProvider.SetOption(Name, Value);
        }

        /// <summary>
        /// Signs on to Healthcode with this account; throws when it is not accepted.
        /// </summary>
        public void Connect()
        {
            Connection = new ConnectionPRO(this, true);
        }

        /// <summary>
        /// The provider roster held for Healthcode (HealthcodeProvider.ProviderCacheFile): one row a
        /// provider, its "data" being "clinic_id;staff_id;name". Empty when there is no roster yet.
        /// </summary>
        public DataTable GetProviderList()
        {
            var ds = new DataSet();
            if (File.Exists(HealthcodeProvider.ProviderCacheFile))
                ds.ReadXml(HealthcodeProvider.ProviderCacheFile);
            return ds.Tables["row"] ?? new DataTable("row") { Columns = { "data" } };
        }
    }
}
