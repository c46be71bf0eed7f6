using System;
using ClinicOffice;

namespace PostgreSQLDB
{
    /// <summary>
    /// The connection string the data code opens PgSqlConnection with, built from the cGlobals database settings.
    /// </summary>
    public static class SystemUtils
    {
        public static string dbConnectionString
        {
            get
            {
                return "Host=" + cGlobals.DBHost + ";Port=" + cGlobals.DBPort + ";Database=" + cGlobals.DBName +
                       ";Username=" + cGlobals.DBUser + ";Password=" + cGlobals.DBPassword;
            }
        }
    }
}
