/*
 * Database backends; Undefined is 0, so an unset value names no backend.
 */
namespace ClinicOffice
{
	public enum eBackend { Undefined, DBISAM, EDB, PGSQL }
}
