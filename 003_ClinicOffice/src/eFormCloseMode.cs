namespace ClinicOffice
{
	/// <summary>
	/// The mode used by the form when closing.
	/// </summary>
	public enum eFormCloseMode { AskToSave, AlwaysSave, AlwaysCancel }
}
