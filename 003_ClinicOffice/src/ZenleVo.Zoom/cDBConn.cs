using Devart.Data.PostgreSql;
using PostgreSQLDB;

namespace ZenleVo.Zoom
{
    /// <summary>The program's database, for the record reads.</summary>
    public static class cDBConn
    {
        public static PgSqlConnection DB() { return new PgSqlConnection(SystemUtils.dbConnectionString); }
    }
}
