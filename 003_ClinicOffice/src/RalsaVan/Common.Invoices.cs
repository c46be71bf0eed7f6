using System.Data;
using CO_DB;

namespace RalsaVan
{
	/// <summary>The kinds of invoice document (as CO_DB.CommonCore has them) and the items a transaction sells.</summary>
	public static partial class Common
	{
		public const long DOCTYPE_SALESORDER = CommonCore.DOCTYPE_SALESORDER;
		public const long DOCTYPE_CLINICRECEIPT = CommonCore.DOCTYPE_CLINICRECEIPT;
		public const long DOCTYPE_RECEPTIONSALE = CommonCore.DOCTYPE_RECEPTIONSALE;
		public const long DOCTYPE_RECEPTIONRETURN = CommonCore.DOCTYPE_RECEPTIONRETURN;
		public const long DOCTYPE_CASHREFUNDTHROUGHPRACTICE = CommonCore.DOCTYPE_CASHREFUNDTHROUGHPRACTICE;
		public const long DOCTYPE_BACSPAYMENTTOCLIENT = CommonCore.DOCTYPE_BACSPAYMENTTOCLIENT;
		public const long DOCTYPE_BACSPAYMENTFROMCLIENT = CommonCore.DOCTYPE_BACSPAYMENTFROMCLIENT;

		/// <summary>The items (table item) with the names and costs the invoice lines take from them.</summary>
		public static DataTable CachedItemsLookupTable()
		{
			return SQL.Table("SELECT id AS item_id, code AS item_name, description AS item_description, trim(code || ' ' || description) AS itemfullname, " +
				"category, unitcost, taxpercent AS taxrate, active, 0::numeric AS adjustment, 0::numeric AS payment, 0::numeric AS refund, false AS is_byitem, " +
				"false AS is_bypractitioner, false AS is_flatrate, 0::numeric AS mstaff_cost_percent, 0::numeric AS os_cost_percent, 0::numeric AS vat_cost_percent, " +
				"0::numeric AS admin_cost_percent, 0::numeric AS asst_cost_percent, 0::numeric AS commission_percent FROM item");
		}
	}
}
