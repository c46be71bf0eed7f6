namespace ClinicOffice
{
	/// <summary>
	/// The interface for forms that host tabs and editors that can be docked.
	/// </summary>
	public interface IDockableHost
	{
		/// <summary>
		/// This read-only property is how each host exposes its cDockHostHelper.
		/// </summary>
		cDockHostHelper DockHostHelper { get; }
	}
}
