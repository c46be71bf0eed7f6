namespace ClinicOffice.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>Quick transactions set an appointment's status from a list (true) or tick it paid (false).</summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool UseAppStatus
        {
            get { return (bool)this["UseAppStatus"]; }
            set { this["UseAppStatus"] = value; }
        }

        /// <summary>The promotions page that frmPromo offers to open in the browser.</summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string PromoUrl
        {
            get { return (string)this["PromoUrl"]; }
            set { this["PromoUrl"] = value; }
        }
    }
}
