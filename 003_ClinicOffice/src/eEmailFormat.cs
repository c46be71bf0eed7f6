/*
 * Email body format: HTML is 0, the default, and Plain is 1.
 */
namespace ClinicOffice
{
    public enum eEmailFormat
    {
        HTML = 0,
        Plain = 1
    }
}
