/*
 * Which recipient line an address goes on: To 0, Cc 1, Bcc 2.
 */
namespace ClinicOffice
{
    public enum eEmailToType
    {
        To = 0,
        Cc = 1,
        Bcc = 2
    }
}
