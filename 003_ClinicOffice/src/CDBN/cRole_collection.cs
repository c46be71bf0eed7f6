using CO_DB;

namespace CDBN
{
    /// <summary>The system types of staff roles.</summary>
    public static class CDL
    {
        public const long CDL_Practitioner = 1;
    }

    /// <summary>The staff roles: the program keeps one, practitioner (the staff marked doctor); its id is its system type.</summary>
    public static class cRole_collection
    {
        public static long GetRole_id_from_sys_type(object DB, long SysType) { return SysType; }
    }

    /// <summary>A clinic's name.</summary>
    public class cClinicsLite
    {
        public string ClinicName { get; private set; }

        public static cClinicsLite LoadByID(object DB, long ID)
        {
            return new cClinicsLite { ClinicName = SQL.Str("SELECT name FROM clinic WHERE id = {0}", CommandFlags.Parameters, ID) };
        }
    }
}
