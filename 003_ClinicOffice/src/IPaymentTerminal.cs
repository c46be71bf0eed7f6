/*
 * Defines what a card-payment terminal form exposes: settable transaction inputs (clinic, person,
 * payment IDs, amount limits, refund and pre-auth switches), read-only results such as amount
 * taken, and the card-entry editors.
 */
using CO_DB;
using CO_Plugin;
using DevExpress.XtraEditors;
using Psn;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace ClinicOffice {
    public interface IPaymentTerminal
	{
		eTerminalTransactionType PerTransType { get; set; }
		long? ClinicID { get; set; }
		long? PerID { get; set; }
		bool FixedPerID { get; set; }
		long? PayID { get; set; }
		long? PayMethodID { get; }
		long? DBTransactionLogID { get; }
		bool TriedTransaction { get; }
		decimal AmountTaken { get; }
		decimal? MaxAmount { get; set; }
		decimal? FixedAmount { get; set; }
		bool DisableRefund { get; set; }
		bool DisablePreAuth { get; set; }
		bool RefundOnly { get; set; }
		/// <summary>
		/// Start month and year are nullable, so a card may have no start date, while expiry values
		/// are plain ints that always carry a number.
		/// </summary>
		int? StartMonth_Value { get; }
		int? StartYear_Value { get; }
		int ExpiryMonth_Value { get; }
		int ExpiryYear_Value { get; }
		TextEdit StartDate_Editor { get; }
		TextEdit ExpiryDate_Editor { get; }
		TextEdit CardNum_Editor { get; }
		TextEdit CVV_Editor { get; }
	}
}
