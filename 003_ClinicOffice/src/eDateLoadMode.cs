namespace ClinicOffice
{
	/// <summary>How many days of appointments the diary reads at a time.</summary>
	public enum eDateLoadMode
	{
		Day,
		Week,
		Month
	}
}
