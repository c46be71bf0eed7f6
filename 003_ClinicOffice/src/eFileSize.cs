/*
 * File size bands: Small is 0, then Over200, Over400 and Over1Mb take 1 to 3.
 */
namespace ClinicOffice
{
	public enum eFileSize { Small, Over200, Over400, Over1Mb }
}
