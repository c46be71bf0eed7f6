using System;

namespace COCommon
{
	/// <summary>
	/// General helpers of the working-hours screens. A day of the staff's default week is a day of
	/// the week, 0 (Sunday) to 6 (Saturday), as table staff_hours keeps it.
	/// </summary>
	public static class COGeneral
	{
		/// <summary>The day of the week that the value names; null when it names none.</summary>
		public static DayOfWeek? GetDefaultDayOfTheWeek(int DayOfWeek)
		{
			return DayOfWeek >= 0 && DayOfWeek <= 6 ? (DayOfWeek?)DayOfWeek : null;
		}

		public static bool IsDefaultDayOfTheWeek(int DayOfWeek)
		{
			return GetDefaultDayOfTheWeek(DayOfWeek) != null;
		}
	}
}
