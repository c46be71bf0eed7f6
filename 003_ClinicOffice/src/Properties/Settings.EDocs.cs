namespace ClinicOffice.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>The e-doc server's address (empty: the server is off); the practice's web code and customer reference there.</summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string EDocsServerAddress
        {
            get { return (string)this["EDocsServerAddress"]; }
            set { this["EDocsServerAddress"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string EDocsWebcode
        {
            get { return (string)this["EDocsWebcode"]; }
            set { this["EDocsWebcode"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string EDocsCustRef
        {
            get { return (string)this["EDocsCustRef"]; }
            set { this["EDocsCustRef"] = value; }
        }

        /// <summary>The address of the program's help pages (empty: none).</summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string HelpUrl
        {
            get { return (string)this["HelpUrl"]; }
            set { this["HelpUrl"] = value; }
        }
    }
}
