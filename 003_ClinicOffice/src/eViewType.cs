namespace ClinicOffice
{
	/// <summary>The diary's views, in the order of its view list.</summary>
	public enum eViewType
	{
		Day,
		WorkWeek,
		Week,
		Timeline
	}
}
