namespace ClinicOffice
{
	/// <summary>What a change notification tells: a record updated, created or deleted, or the data restored from a backup.</summary>
	public enum eChangeType
	{
		Update,
		Create,
		Delete,
		DataRestored,
		EditWaitingList,
		Notes,
		Inserted_ZClinicConsent,
		Updated_ZClinicConsent,
		Inserted_Person,
		Updated_Person,
		Inserted_ClinicConsent,
		Updated_ClinicConsent
	}
}
