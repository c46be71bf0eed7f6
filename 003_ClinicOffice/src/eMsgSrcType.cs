namespace ClinicOffice
{
	/// <summary>
	/// Values are explicit from 0 to 2, with Patient at 0 as the default.
	/// </summary>
	public enum eMsgSrcType
	{
		Patient = 0,
		Appointment = 1,
		Recall = 2
	}
}
