using System;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
	/// <summary>
	/// A practitioner's working hours at a clinic on one day of the week (table staff_hours, a shift
	/// a row): whether they practise, and up to three shifts, each a start, a finish and a room. The
	/// times are held on 1 Jan 2000 (a finish after midnight on the 2nd).
	/// </summary>
	public class cHours
	{
		private static readonly DateTime BaseDate = new DateTime(2000, 1, 1);

		public long? practitioner_id;
		public long clinic_id;
		public int dayof_week;
		public bool is_practicing;
		public DateTime? start, finish, start2, finish2, start3, finish3;
		public long? room_id, room2_id, room3_id;

		/// <summary>Loads the practitioner's shifts of the day, earliest first.</summary>
		public cHours(long? PractitionerID, long ClinicID, int DayOfWeek)
		{
			practitioner_id = PractitionerID;
			clinic_id = ClinicID;
			dayof_week = DayOfWeek;
			if (practitioner_id == null)
				return;

			DataTable shifts = SQL.Table("SELECT * FROM staff_hours WHERE staff_id = {0} AND clinic_id = {1} AND weekday = {2} ORDER BY start_time",
				CommandFlags.Parameters, practitioner_id.Value, clinic_id, dayof_week);
			is_practicing = shifts.Rows.Count > 0;
			for (int i = 0; i < shifts.Rows.Count && i < 3; i++) {
				DataRow r = shifts.Rows[i];
				DateTime s = BaseDate.Add((TimeSpan)r["start_time"]);
				DateTime f = BaseDate.Add((TimeSpan)r["finish_time"]);
				if (f < s)
					f = f.AddDays(1);
				long? room = r["room_id"] is DBNull ? (long?)null : Convert.ToInt64(r["room_id"]);
				if (i == 0) { start = s; finish = f; room_id = room; }
				if (i == 1) { start2 = s; finish2 = f; room2_id = room; }
				if (i == 2) { start3 = s; finish3 = f; room3_id = room; }
			}
		}

		/// <summary>Writes the day: a row for each shift with a start and a finish; none when the
		/// practitioner does not practise that day.</summary>
		public void Save()
		{
			if (practitioner_id == null)
				return;
			SQL.Execute("DELETE FROM staff_hours WHERE staff_id = {0} AND clinic_id = {1} AND weekday = {2}",
				CommandFlags.Parameters, practitioner_id.Value, clinic_id, dayof_week);
			if (!is_practicing)
				return;
			SaveShift(start, finish, room_id);
			SaveShift(start2, finish2, room2_id);
			SaveShift(start3, finish3, room3_id);
		}

		private void SaveShift(DateTime? Start, DateTime? Finish, long? RoomID)
		{
			if (Start == null || Finish == null)
				return;
			SQL.Execute("INSERT INTO staff_hours (staff_id, clinic_id, weekday, start_time, finish_time, room_id) VALUES ({0}, {1}, {2}, {3}, {4}, {5})",
				CommandFlags.Parameters, practitioner_id.Value, clinic_id, dayof_week, Start.Value.TimeOfDay, Finish.Value.TimeOfDay, (object)RoomID ?? DBNull.Value);
		}
	}
}
