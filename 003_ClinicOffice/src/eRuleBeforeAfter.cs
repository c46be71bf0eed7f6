/*
 * Timing side of a rule: Before is 0, the default; After is 1.
 */
namespace ClinicOffice
{
	public enum eRuleBeforeAfter { Before, After }
}
