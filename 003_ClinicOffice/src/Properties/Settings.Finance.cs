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
    }
}
