using CO_DB;

namespace ClinicOffice
{
    /// <summary>The database folders that the database manager (frmEDBManagerFS) keeps in table databasefolders.</summary>
    public static class BackgroundScanDatabases
    {
        /// <summary>The lowest index (from 1) that no database folder has yet.</summary>
        public static int FindFreeID()
        {
            return System.Convert.ToInt32(SQL.Scalar(
                "SELECT min(i) FROM generate_series(1, (SELECT count(*) + 1 FROM databasefolders)::int) i WHERE i NOT IN (SELECT dbindex FROM databasefolders)"));
        }
    }
}
