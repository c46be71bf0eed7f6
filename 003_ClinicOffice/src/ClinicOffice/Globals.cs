using System;
using System.IO;

namespace ClinicOffice
{
    public static class Globals
    {
        /// <summary>
        /// The program's version as the log-on frame shows it.
        /// </summary>
        public static string AccessAndOtherAssemblesVersion
        {
            get { return typeof(Globals).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>
        /// The folder the PostgreSQL backups go to.
        /// </summary>
        public static string VCBackupFolderPgsql = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ClinicOffice Backups");
    }
}
