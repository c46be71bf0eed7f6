namespace ClinicOffice.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>The e-sign server's address (empty: the e-sign manager asks no server for documents sent for signature).</summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string ESignServerURI
        {
            get { return (string)this["ESignServerURI"]; }
            set { this["ESignServerURI"] = value; }
        }

        /// <summary>The e-sign manager's place and size ("x,y,width,height"), its grid's columns, and whether it lists every user's documents.</summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string ESignManagerFormPos
        {
            get { return (string)this["ESignManagerFormPos"]; }
            set { this["ESignManagerFormPos"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string ESignManagerFrmGrid
        {
            get { return (string)this["ESignManagerFrmGrid"]; }
            set { this["ESignManagerFrmGrid"] = value; }
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool ESignManagerAllUsers
        {
            get { return (bool)this["ESignManagerAllUsers"]; }
            set { this["ESignManagerAllUsers"] = value; }
        }
    }
}
