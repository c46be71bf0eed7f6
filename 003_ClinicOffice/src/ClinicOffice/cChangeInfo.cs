namespace ClinicOffice
{
	/// <summary>
	/// One committed change: the table and the record it touched.
	/// </summary>
	public class cChangeInfo
	{
		public string TableName;
		public long RecordID;

		public cChangeInfo(string TableName, long RecordID)
		{
			this.TableName = TableName;
			this.RecordID = RecordID;
		}
	}
}
