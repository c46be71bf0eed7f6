using System;
using System.IO;

namespace ClinicOffice
{
    public static partial class Globals
    {
        /// <summary>The step factor of the mail-scan notice's progress bar; null when none is set.</summary>
        public static int? mainFormFactor { get; set; }

        /// <summary>The id of the staff member logged on; null before the log-on.</summary>
        public static long? SessionStaffID
        {
            get { return COLib.Staff.Current == null ? (long?)null : Convert.ToInt64(COLib.Staff.Current["id"]); }
        }

        /// <summary>The name of the clinic the session works in.</summary>
        public static string PracticeName
        {
            get { return CO_DB.SQL.Str("select name from clinic where id = {0}", CO_DB.CommandFlags.Parameters, COLib.CO.ClinicID); }
        }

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
