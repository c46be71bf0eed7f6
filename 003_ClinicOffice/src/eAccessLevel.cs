/*
 * Five access levels, numbered 0 to 4; No_Access is 0, the default value.
 */
namespace ClinicOffice
{
    public enum eAccessLevel
    {
        No_Access, Read_Only, Full_Access, Full_No_Delete, Create_Only
    }
}
