using System;
using System.Data;
using System.Linq;
using CO_DB;
using DevExpress.XtraScheduler;

namespace ClinicOffice
{
	/// <summary>
	/// The staff's working hours at a clinic (table staff_hours): a shift a row, on a day of the
	/// week, with its room.
	/// </summary>
	public class cStaffHoursCalc
	{
		private readonly DataTable m_hours;

		public cStaffHoursCalc(long ClinicID)
		{
			m_hours = SQL.Table("SELECT * FROM staff_hours WHERE clinic_id = {0}", CommandFlags.Parameters, ClinicID);
		}

		private DataRow[] Shifts(long StaffID, DateTime Day)
		{
			return m_hours.Rows.Cast<DataRow>().Where(r => Convert.ToInt64(r["staff_id"]) == StaffID && Convert.ToInt32(r["weekday"]) == (int)Day.DayOfWeek).ToArray();
		}

		/// <summary>The staff member's shifts on the day, as times of that day.</summary>
		public System.Collections.Generic.List<TimeInterval> GetShifts(long StaffID, DateTime Day)
		{
			return Shifts(StaffID, Day).Select(r => new TimeInterval(Day.Date + (TimeSpan)r["start_time"], Day.Date + (TimeSpan)r["finish_time"])).ToList();
		}

		/// <summary>The shift that holds the whole interval, null when none does.</summary>
		private DataRow ShiftFor(long StaffID, TimeInterval Interval)
		{
			if (Interval.Start.Date != Interval.End.AddTicks(-1).Date)
				return null;
			return Shifts(StaffID, Interval.Start).FirstOrDefault(r => (TimeSpan)r["start_time"] <= Interval.Start.TimeOfDay
				&& Interval.Start.Date + (TimeSpan)r["finish_time"] >= Interval.End);
		}

		/// <summary>True when one shift of the staff member holds the whole interval.</summary>
		public bool IsWorking(long StaffID, TimeInterval Interval)
		{
			return ShiftFor(StaffID, Interval) != null;
		}

		/// <summary>True when the staff member has a shift on the day.</summary>
		public bool IsWorkingOn(long StaffID, DateTime Day)
		{
			return Shifts(StaffID, Day).Length > 0;
		}

		/// <summary>The room of the shift that holds the interval; null when there is none.</summary>
		public long? GetRoom(long StaffID, TimeInterval Interval)
		{
			DataRow shift = ShiftFor(StaffID, Interval);
			return shift == null || shift["room_id"] is DBNull ? (long?)null : Convert.ToInt64(shift["room_id"]);
		}
	}
}
