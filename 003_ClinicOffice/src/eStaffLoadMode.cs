namespace ClinicOffice
{
	/// <summary>Whose appointments the diary reads: all staff's, or the shown staff's only.</summary>
	public enum eStaffLoadMode
	{
		All,
		Selected
	}
}
