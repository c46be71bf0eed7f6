namespace ClinicOffice
{
	/// <summary>
	/// Numbers match eRecordType only up to 13: Charge is 14 here but 20 there.
	/// </summary>
	public enum eEditorType
	{
		Unknown = 0,
		Appointment,
		Patient,
		Contact,
		Staff,
		Invoice,
		Payment,
		Credit,
		Refund,
		Item,
		PO,
		Quote,
		Ticket,
		ClinicalNotes,
		Charge,
		ActLog,
		AuxPer,
		Company,
		Task,
		Consent,

		MAX_eEditorType,

		/// <summary>An editor that is none of the built-in ones (the access manager sorts it first).</summary>
		CustomEditor = -1,

		Unassigned = Unknown
	}
}
