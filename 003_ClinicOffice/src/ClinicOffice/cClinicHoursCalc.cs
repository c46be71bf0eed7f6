namespace ClinicOffice
{
	/// <summary>The clinic's opening hours, as the diary names them. Nothing reads them yet.</summary>
	public class cClinicHoursCalc
	{
	}
}
