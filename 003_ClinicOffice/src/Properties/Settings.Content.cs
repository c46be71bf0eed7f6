namespace ClinicOffice.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>The content web service's base address (the abbreviations lookup's lists); empty: none.</summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string ContentServiceUrl
        {
            get { return (string)this["ContentServiceUrl"]; }
            set { this["ContentServiceUrl"] = value; }
        }

        /// <summary>The key this installation is known by at the content web service.</summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string ContentServiceKey
        {
            get { return (string)this["ContentServiceKey"]; }
            set { this["ContentServiceKey"] = value; }
        }
    }
}
