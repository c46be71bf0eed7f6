namespace ClinicOffice
{
	/// <summary>
	/// Interface used to notify frames that a change has been committed to the database.
	/// </summary>
	public interface IChangeObserver
	{
		/// <summary>
		/// The parameter is an array, so one call can carry several cChangeInfo entries.
		/// </summary>
		void OnChangeNotification(cChangeInfo[] Infos);
	}
}
