using System.Collections.Generic;
using DevExpress.XtraScheduler;

namespace ClinicOffice
{
	/// <summary>A staff member's working hours on a day, as the diary's range control asks for them: the day's shifts.</summary>
	public class cWorkingDay
	{
		public List<TimeInterval> Intervals { get; } = new List<TimeInterval>();
	}
}
