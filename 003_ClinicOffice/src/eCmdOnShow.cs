namespace ClinicOffice
{
	/// <summary>
	/// None is 0, and Backup through AutoCheck take 1 to 4. ShowLocalDB and NormalEditMode are the
	/// database manager's (frmEDBManagerFS): add a local database at once, or just list them.
	/// </summary>
	public enum eCmdOnShow { None = 0, Backup, Restore, Check, AutoCheck, ShowLocalDB, NormalEditMode }
}
