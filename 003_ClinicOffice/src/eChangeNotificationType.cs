/*
 * Kind of committed change: Undefined 0, then Created 1, Updated 2, Deleted 3.
 */
namespace ClinicOffice
{
    public enum eChangeNotificationType { Undefined = 0, Created, Updated, Deleted }
}
