namespace ClinicOffice
{
	/// <summary>
	/// TrySMSBeforeEmail is 0, the value of an unset field.
	/// </summary>
	public enum eReminderPref
	{
		TrySMSBeforeEmail, TryEmailBeforeSMS, BothSMSAndEmail
	}
}
