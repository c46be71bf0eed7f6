/*
 * Five rule kinds, from AppReminder at 0 to AppBooking at 4.
 */
namespace ClinicOffice
{
	public enum eRuleType { AppReminder, RecallReminder, AppBased, PatientBased, AppBooking }
}
