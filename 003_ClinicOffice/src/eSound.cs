namespace ClinicOffice
{
	/// <summary>
	/// Defines all of the program's sound effects.
	/// </summary>
	public enum eSound { Logon, Logoff, Error, Saved, Deleted, Message, Alert, Blip, Email }
}
