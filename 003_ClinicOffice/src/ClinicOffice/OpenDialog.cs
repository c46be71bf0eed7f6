using System.Windows.Forms;

namespace ClinicOffice
{
    public static class OpenDialog
    {
        /// <summary>
        /// The filter for the text files that the program exports and imports again.
        /// </summary>
        public const string mySpecificationFiles = "Text Files (*.txt)|*.txt|All files (*.*)|*.*";

        /// <summary>
        /// Asks for a file to open; "" when the user cancels.
        /// </summary>
        public static string GetFileName(string Folder, string Title, string Filter)
        {
            using (var dlg = new OpenFileDialog { Title = Title, Filter = Filter, InitialDirectory = Folder })
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
        }
    }
}
