using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace ClinicOffice
{
	/// <summary>
	/// The editors that the finance lists (invoices, items) share for their columns: one set, rel, that each
	/// list adds to its grid. Each says how its column shows a value.
	/// </summary>
	public class ofcCommon
	{
		/// <summary>
		/// One shared instance, so every list that adds these editors to its grid gets the same
		/// objects, and a change to one editor's format shows in all of them.
		/// </summary>
		public static readonly ofcCommon rel = new ofcCommon();

		public readonly RepositoryItemTextEdit repositoryItemReference = Text("repositoryItemReference", "");
		public readonly RepositoryItemTextEdit repositoryItemPerson = Text("repositoryItemPerson", "");
		public readonly RepositoryItemTextEdit repositoryItemMRN = Text("repositoryItemMRN", "");
		public readonly RepositoryItemTextEdit repositoryItemPractitioner = Text("repositoryItemPractitioner", "");
		public readonly RepositoryItemTextEdit repositoryItemInvoiceType = Text("repositoryItemInvoiceType", "");
		public readonly RepositoryItemTextEdit repositoryItemCurrencyValue = Text("repositoryItemCurrencyValue", "c2");
		public readonly RepositoryItemTextEdit repositoryItemNumber = Text("repositoryItemNumber", "0.##");
		public readonly RepositoryItemMemoExEdit repositoryItemMemoEx = new RepositoryItemMemoExEdit { Name = "repositoryItemMemoEx" };
		public readonly RepositoryItemCheckEdit repositoryItemBool = new RepositoryItemCheckEdit { Name = "repositoryItemBool" };
		public readonly RepositoryItemCheckEdit repositoryItemParChecked = new RepositoryItemCheckEdit { Name = "repositoryItemParChecked" };
		/// <summary>
		/// This and the next two editors differ only in name; all three use the short date pattern
		/// "d".
		/// </summary>
		public readonly RepositoryItemDateEdit repositoryItemDateEdit = Date("repositoryItemDateEdit", "d");
		public readonly RepositoryItemDateEdit repositoryItemDateEditLocal = Date("repositoryItemDateEditLocal", "d");
		public readonly RepositoryItemDateEdit repositoryItemDateStandardLocal = Date("repositoryItemDateStandardLocal", "d");
		public readonly RepositoryItemDateEdit repositoryItemDateEdit24hLongDate = Date("repositoryItemDateEdit24hLongDate", "dd MMMM yyyy HH:mm");

		private static RepositoryItemTextEdit Text(string Name, string Format)
		{
			var item = new RepositoryItemTextEdit { Name = Name };
			// An empty format gives FormatType.None, so the value shows as its own text. Any other
			// format is taken as numeric: "c2" shows 1234.5 as currency with two decimals in the
			// current culture, and "0.##" shows 2.50 as 2.5.
			item.DisplayFormat.FormatType = Format == "" ? FormatType.None : FormatType.Numeric;
			item.DisplayFormat.FormatString = Format;
			return item;
		}

		private static RepositoryItemDateEdit Date(string Name, string Format)
		{
			var item = new RepositoryItemDateEdit { Name = Name };
			item.DisplayFormat.FormatType = FormatType.DateTime;
			item.DisplayFormat.FormatString = Format;
			return item;
		}
	}
}
