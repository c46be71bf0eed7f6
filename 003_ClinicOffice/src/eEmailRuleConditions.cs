/*
 * Conditions an email rule can test, numbered 0 (None) to 10 (Importance).
 */
namespace ClinicOffice
{
	public enum eEmailRuleConditions
	{
		None = 0,
		From = 1,
		To = 2,
		Bcc = 3,
		Cc = 4,
		ToAny = 5,
		Subject = 6,
		Body = 7,
		Size = 8,
		HasAttachment = 9,
		Importance = 10
	}
}
