// The program's generated settings class (Visual Studio Settings.settings): the user-scoped settings that
// its screens read and save.
namespace ClinicOffice.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>This computer's settings (frmAuditSettings: Settings.This.MachineID).</summary>
        public static Settings This
        {
            get { return defaultInstance; }
        }

        /// <summary>This computer's rows in the Settings table; 0 is the row every computer shares.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MachineID
        {
            get { return ((int)(this["MachineID"])); }
            set { this["MachineID"] = value; }
        }

        /// <summary>The name the error report (frmErrorSend) is sent under; empty sends it anonymously.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Username
        {
            get { return ((string)(this["Username"])); }
            set { this["Username"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ClinicName
        {
            get { return ((string)(this["ClinicName"])); }
            set { this["ClinicName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Email
        {
            get { return ((string)(this["Email"])); }
            set { this["Email"] = value; }
        }
    }
}
