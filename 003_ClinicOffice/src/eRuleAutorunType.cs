/*
 * Rule run modes: Manual 0, the default, then Reminder 1 and Autorun 2.
 */
namespace ClinicOffice
{
	public enum eRuleAutorunType { Manual, Reminder, Autorun }
}
