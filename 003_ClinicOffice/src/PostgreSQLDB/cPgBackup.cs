using System;
using System.Diagnostics;
using ClinicOffice;

namespace PostgreSQLDB
{
    /// <summary>
    /// Backs the database up to a file and restores it from one with PostgreSQL's own pg_dump and pg_restore.
    /// </summary>
    public static class cPgBackup
    {
        public static void Backup(string FileName)
        {
            Run("pg_dump", "-F c -f \"" + FileName + "\" " + cGlobals.DBName);
        }

        /// <summary>
        /// Replaces the database's contents with the backup's.
        /// </summary>
        public static void Restore(string FileName)
        {
            Run("pg_restore", "--clean --if-exists --no-owner -d " + cGlobals.DBName + " \"" + FileName + "\"");
        }

        private static void Run(string Tool, string Args)
        {
            var psi = new ProcessStartInfo(Tool, "-h " + cGlobals.DBHost + " -p " + cGlobals.DBPort + " -U " + cGlobals.DBUser + " " + Args)
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                CreateNoWindow = true,
            };
            psi.EnvironmentVariables["PGPASSWORD"] = cGlobals.DBPassword;
            using (Process p = Process.Start(psi))
            {
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new Exception(Tool + " failed: " + err);
            }
        }
    }
}
