/*
 * Exposes the ID of the clinic that is currently selected.
 */
namespace ClinicOffice
{
	public interface IClinicContext
	{
		long SelectedClinicID { get; }
	}
}
