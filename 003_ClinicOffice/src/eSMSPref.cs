namespace ClinicOffice
{
	/// <summary>
	/// MobileFirst is 0, so an unset field reads as MobileFirst.
	/// </summary>
	public enum eSMSPref
	{
		MobileFirst, LandlineFirst, MobileOnly,
		/// <summary>The SMS preference frmContactPatient reports: the person's own preference first.</summary>
		SMSPrefFirst
	}
}
