/*
 * Numbering scope: Clinic is 0, the default, and Global is 1.
 */
namespace ClinicOffice
{
	public enum eNumberingType { Clinic, Global }
}
