namespace ClinicOffice.Common
{
	/// <summary>The lists whose rows carry a receivable summary (Data_Payment_ReceivableSummary): the payments.</summary>
	public enum GridSortName
	{
		Caladium
	}
}
