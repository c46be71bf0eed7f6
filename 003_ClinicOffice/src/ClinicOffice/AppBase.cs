using System;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// The program's services as the person editors reach them: the appointment cache, the database
    /// (counts of a record type's rows), the security and the loyalty scheme.
    /// </summary>
    public static class AppBase
    {
        public static object DDECacheController { get; } = new cDDEApptCache();
        public static cAppBaseDB DB { get; } = new cAppBaseDB();
        public static cAppSecurity Security { get; } = new cAppSecurity();
        public static cAppLoyalty Loyalty { get; } = new cAppLoyalty();
    }

    public class cAppBaseDB
    {
        public cDBConnection cConn { get { return cDBConnection.Default; } }

        /// <summary>The rows of the record type's table that meet the condition.</summary>
        public int Count<T>(string Where) where T : TableDB, new()
        {
            return Convert.ToInt32(SQL.Scalar("SELECT count(*) FROM " + new T().Table + " WHERE " + Where));
        }
    }

    /// <summary>Full access is a logged-on staff member's: the program keeps no roles.</summary>
    public class cAppSecurity
    {
        public bool FullAccessEnabled { get { return COLib.Staff.Current != null; } }
    }

    /// <summary>The program has no loyalty ranks, so there is no rank to check.</summary>
    public class cAppLoyalty
    {
        public void CheckRankHasInfo() { }
    }
}
