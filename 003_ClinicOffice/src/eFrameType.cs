namespace ClinicOffice
{
	public enum eFrameType
	{
		Unknown = 0,
		Logon,
		Home,
		Diary,
		Patients,
		Contacts,
		Staff,
		Finances,
		Clinical_Notes,
		Reports,
		Diary_Grid,
		Items,
		Invoices,
		Payments,
		Credits,
		Refunds,
		POs,
		Quotes,
		Deleted,
		Emails,
		Companies,
		HelpDesk,

		/// <summary>
		/// This is 22, one past HelpDesk, and it counts Unknown too.
		/// </summary>
		MAX_eFrameType,

		/// <summary>The diary, as the recalls panel names it.</summary>
		Schedule = Diary
	}
}
