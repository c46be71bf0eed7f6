namespace ClinicOffice
{
	/// <summary>
	/// One committed change: the table and the record it touched.
	/// </summary>
	public partial class cChangeInfo
	{
		public enum ChangeType { ctAdded, ctChanged, ctDeleted }

		public string TableName;
		public long RecordID;
		public eRecordType RecordType;
		public ChangeType Change;
		public eChangeType Type;

		public cChangeInfo(ChangeType Change, eRecordType RecordType, long RecordID)
		{
			this.Change = Change;
			this.RecordType = RecordType;
			this.RecordID = RecordID;
		}

		/// <summary>The table of records within this record that changed (a payment's allocations), and their details.</summary>
		public string Data;
		public string Info;

		/// <summary>The object that made the change, when it says so; it need not hear of it again.</summary>
		public object Source;
		public bool isOpaqueSrc(object Src) { return Source != null && ReferenceEquals(Source, Src); }

		public bool isRecordChange(long ID) { return RecordID == ID; }
		public bool isDataChange() { return Data != null && Change == ChangeType.ctChanged; }
		public bool isDeleteChange() { return Change == ChangeType.ctDeleted; }

		// The names the company mini editor reads (its module is the table).
		public string ModuleName { get { return TableName; } }
		/// <summary>The table changed, as the charges screen names it (CO_DB.DS_Notes.dataset for a charge).</summary>
		public string Dataset { get { return TableName; } }
		public long RecordId { get { return RecordID; } }
		public bool IsUpdate { get { return Change == ChangeType.ctChanged; } }
		public bool IsDelete { get { return isDeleteChange(); } }

		public cChangeInfo(string TableName, long RecordID)
		{
			this.TableName = TableName;
			this.RecordID = RecordID;
		}

		public cChangeInfo(string TableName, long RecordID, string Data) : this(TableName, RecordID) { this.Data = Data; }
	}
}
