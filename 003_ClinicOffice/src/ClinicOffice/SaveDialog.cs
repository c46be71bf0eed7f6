using System.Windows.Forms;

namespace ClinicOffice
{
    public static class SaveDialog
    {
        /// <summary>
        /// Asks where to save a file; "" when the user cancels.
        /// </summary>
        public static string GetFileName(string Title, string Filter, string Folder, string FileName, string DefaultExt)
        {
            using (var dlg = new SaveFileDialog { Title = Title, Filter = Filter, InitialDirectory = Folder, FileName = FileName, DefaultExt = DefaultExt })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
        }
    }
}
