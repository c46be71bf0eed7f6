using System.Data;

namespace CO_DB
{
	/// <summary>
	/// The staff members who can coordinate (hold) appointments, as the appointments list offers them.
	/// </summary>
	public class Data_AppointmentCoordinators
	{
		/// <summary>The coordinators' names in the first column, in name order; DoctorsOnly keeps the practitioners.</summary>
		public DataTable SelectCoordinators(bool DoctorsOnly)
		{
			return SQL.Table("SELECT name FROM staff WHERE doctor OR NOT {0} ORDER BY name", CommandFlags.Parameters, DoctorsOnly);
		}
	}

	/// <summary>
	/// The entries a list offers before its own: the user is not known, or there is none.
	/// </summary>
	public static class New
	{
		public const string constUnknown = "<Unknown>";
		public const string constNoUser = "<No User>";
	}
}
