/*
 * Logon outcome: Success is 0, so any nonzero value here is a failure.
 */
namespace ClinicOffice
{
	public enum eLogonResult
	{
		Success = 0,
		BadUsername = 1,
		BadPassword = 2
	}
}
