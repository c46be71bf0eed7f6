using System.Diagnostics;

namespace ClinicOffice
{
    public static class GlobalsLib
    {
        /// <summary>
        /// Opens a file or address with the program the system has for it.
        /// </summary>
        public static void ExecFile(string FileName)
        {
            Process.Start(FileName);
        }
    }
}
