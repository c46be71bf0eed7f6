/*
 * Carries a result with API success kept apart from transaction success, its text fields starting
 * empty rather than null.
 */
namespace FenleRel
{
	public class cPaydooResult
	{
		public bool APISuccess { get; internal set; }
		public bool TransactionSuccess { get; internal set; }
		public string StatusMsg { get; internal set; } = "";
		public string ErrorMsg { get; internal set; } = "";
		public string AuthCode { get; internal set; } = "";
		/// <summary>
		/// Unlike the other properties, CardType can also be set from outside this assembly.
		/// </summary>
		public string CardType { get; set; } = "";
		public string CardTokenID { get; internal set; } = "";
		public string TransactionID { get; internal set; } = "";
	}
}
