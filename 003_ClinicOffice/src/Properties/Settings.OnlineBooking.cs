namespace ClinicOffice.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>The clinic takes online bookings: the staff editor then shows "Accept online bookings".</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OnlineBooking
        {
            get { return ((bool)(this["OnlineBooking"])); }
            set { this["OnlineBooking"] = value; }
        }
    }
}
