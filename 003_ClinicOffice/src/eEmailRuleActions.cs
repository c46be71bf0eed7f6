/*
 * Email rule actions; explicit numbers fix each value, with None at 0.
 */
namespace ClinicOffice
{
	public enum eEmailRuleActions
	{
		None = 0,
		Move = 1,
		Copy = 2,
		MarkAsRead = 3,
		MarkAsUnread = 4,
		Delete = 5,
		PermanentlyDelete = 6,
		SetHighPriority = 7,
		SetNormalPriority = 8,
		SetLowPriority = 9
	}
}
