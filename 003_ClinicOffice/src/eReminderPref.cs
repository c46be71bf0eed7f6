namespace ClinicOffice
{
	/// <summary>
	/// TrySMSBeforeEmail is 0, the value of an unset field. The last three are the number a
	/// reminder goes to, as frmContactPatient offers them.
	/// </summary>
	public enum eReminderPref
	{
		TrySMSBeforeEmail, TryEmailBeforeSMS, BothSMSAndEmail, MobileOnly, MobileFirst, LandlineFirst
	}
}
