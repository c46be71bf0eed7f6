namespace ClinicOffice
{
	/// <summary>A day's working hours, as the diary's range control asks for them. Nothing reads them yet.</summary>
	public class cWorkingDay
	{
	}
}
