/*
 * Two access holders: Group is 0, the default, and Staff is 1.
 */
namespace ClinicOffice
{
    public enum eAccessType
    {
        Group, Staff
    }
}
