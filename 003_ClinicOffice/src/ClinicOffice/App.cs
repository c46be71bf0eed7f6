using System;
using System.IO;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>The program's data folder and its detailed error message.</summary>
    public static partial class App
    {
        public static string PSAppDataDir
        {
            // CreateDirectory makes the folder if it is missing and does nothing when it exists,
            // so every read returns a folder that exists.
            get { return Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), cGlobals.PROP_APP_PRODUCT_NAME)).FullName; }
        }

        public static void DetailedErrorMessage(Exception E, string Caption)
        {
            // The message comes first, then the full exception text with its stack.
            MessageBox.Show(E.Message + "\r\n\r\n" + E, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
