using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// The program's shared image lists. Their images are not in the repository, so the lists are
    /// empty and the buttons that name an index show no image.
    /// </summary>
    public static class CO_DB_Resource
    {
        public static ImageList ilSilk16 { get; } = new ImageList();
    }
}
