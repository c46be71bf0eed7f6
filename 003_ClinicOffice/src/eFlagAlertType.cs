/*
 * Flag alert categories, numbered 0 to 3 explicitly; General is 0, the default.
 */
namespace ClinicOffice
{
	public enum eFlagAlertType
	{
		General = 0,
		Admin = 1,
		Clinical = 2,
		atLow = 3
	}
}
