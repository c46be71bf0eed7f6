namespace ClinicOffice
{
	/// <summary>
	/// None is 0, and Backup through AutoCheck take 1 to 4.
	/// </summary>
	public enum eCmdOnShow { None = 0, Backup, Restore, Check, AutoCheck }
}
