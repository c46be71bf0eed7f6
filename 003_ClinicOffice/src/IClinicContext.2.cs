/*
 * Exposes the identifier of the currently selected clinic as a read-only long.
 */
using System.Windows.Forms;

namespace ClinicOffice
{
    public interface IClinicContext
    {
        long SelectedClinicID { get; }
    }
}
