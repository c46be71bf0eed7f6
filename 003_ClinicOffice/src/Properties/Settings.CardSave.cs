namespace ClinicOffice.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>The CardSave terminal shows its entry panel (true) or the account setup panel (false).</summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool CardSaveConfigured
        {
            // False by default, so the setup panel shows until this is set for the user.
            get { return (bool)this["CardSaveConfigured"]; }
            set { this["CardSaveConfigured"] = value; }
        }

        /// <summary>The practice's CardSave merchant account.</summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string CardSaveMerchantID
        {
            // Empty by default, and kept for each user.
            get { return (string)this["CardSaveMerchantID"]; }
            set { this["CardSaveMerchantID"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string CardSaveMerchantPassword
        {
            // Kept for each user as plain text, empty by default.
            get { return (string)this["CardSaveMerchantPassword"]; }
            set { this["CardSaveMerchantPassword"] = value; }
        }
    }
}
