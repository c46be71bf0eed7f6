using System;
using CO_DB;

namespace ClinicOffice
{
	/// <summary>
	/// A recall (table recall): when a patient is to be asked back, for which appointment type, with
	/// which practitioner, for how long, and when a reminder was sent.
	/// </summary>
	public class cRecall
	{
		public long? recall_id;
		public long? per_id;
		public long? apptype_id;
		public long? staff_id;
		public DateTime? recall_date;
		public int? duration_mins;
		public string note;
		public DateTime? reminder_sent;
		public DateTime modified;

		/// <summary>Reads the stored recall ID.</summary>
		public void Read(long ID)
		{
			System.Data.DataRow row = SQL.Row("SELECT * FROM recall WHERE recall_id = {0}", SQL.Return.No, CommandFlags.Parameters, ID);
			recall_id = ID;
			per_id = row["per_id"] as long?;
			apptype_id = row["apptype_id"] as long?;
			staff_id = row["staff_id"] as long?;
			recall_date = row["recall_date"] as DateTime?;
			duration_mins = row["duration_mins"] as int?;
			note = row["note"] as string;
			reminder_sent = row["reminder_sent"] as DateTime?;
		}

		/// <summary>Marks the recall changed now.</summary>
		public void RefreshTimestamp()
		{
			modified = DateTime.Now;
		}

		/// <summary>Writes the recall: a new one is inserted and gets its id, a stored one is updated.</summary>
		public void AcceptChanges()
		{
			RefreshTimestamp();
			object[] values = { per_id, apptype_id, staff_id, recall_date, duration_mins, note, reminder_sent, modified, recall_id };
			if (recall_id == null)
				recall_id = Convert.ToInt64(SQL.Scalar("INSERT INTO recall (per_id, apptype_id, staff_id, recall_date, duration_mins, note, reminder_sent, modified) " +
					"VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}) RETURNING recall_id", CommandFlags.Parameters, values));
			else
				SQL.Execute("UPDATE recall SET per_id = {0}, apptype_id = {1}, staff_id = {2}, recall_date = {3}, duration_mins = {4}, note = {5}, " +
					"reminder_sent = {6}, modified = {7} WHERE recall_id = {8}", CommandFlags.Parameters, values);
		}
	}
}
