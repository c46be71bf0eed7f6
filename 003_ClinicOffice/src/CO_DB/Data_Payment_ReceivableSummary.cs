using System;

namespace CO_DB
{
	/// <summary>
	/// What a payment gave each invoice (its allocations, table paymentalloc): the payment's receivable summary.
	/// </summary>
	public class Data_Payment_ReceivableSummary
	{
		/// <summary>Removes the allocations of the payment UniqueID (of the list SortName); false with the database's
		/// message when they could not be removed.</summary>
		public bool DeleteDataRow(string SortName, string UniqueID, out string Error)
		{
			Error = null;
			try
			{
				SQL.Execute("DELETE FROM paymentalloc WHERE pay_id = {0}", CommandFlags.Parameters, Convert.ToInt64(UniqueID));
				return true;
			}
			catch (Exception ex)
			{
				Error = ex.Message;
				return false;
			}
		}
	}
}
