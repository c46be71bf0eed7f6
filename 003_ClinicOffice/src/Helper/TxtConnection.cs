using System;
using System.Data.Common;
using Devart.Data.PostgreSql;

namespace Helper
{
    /// <summary>
    /// The editors' connection for SQL written with `quoted` names (the first commit names it,
    /// as an invoice editor's txtconn, and has no file). A name in back quotes is a quoted name here; work
    /// between BeginTransaction and EndTransaction runs in one transaction, committed or rolled back.
    /// </summary>
    public class TxtConnection
    {
        private PgSqlConnection m_conn;
        private DbTransaction m_trans;

        private static string ToPostgres(string Sql)
        {
            return Sql.Replace('`', '"');
        }

        public void BeginTransaction()
        {
            m_conn = new PgSqlConnection(PostgreSQLDB.SystemUtils.dbConnectionString);
            m_conn.Open();
            m_trans = m_conn.BeginTransaction();
        }

        public void EndTransaction(bool Commit)
        {
            if (Commit) m_trans.Commit(); else m_trans.Rollback();
            m_conn.Dispose();
            m_conn = null;
            m_trans = null;
        }

        /// <summary>Runs Work on a command of the SQL: in the open transaction, else on a connection of its own.</summary>
        private T Run<T>(string Sql, Func<DbCommand, T> Work)
        {
            if (m_conn != null)
                using (var cmd = new PgSqlCommand(ToPostgres(Sql), m_conn) { Transaction = m_trans })
                    return Work(cmd);
            using (var conn = new PgSqlConnection(PostgreSQLDB.SystemUtils.dbConnectionString))
            using (var cmd = new PgSqlCommand(ToPostgres(Sql), conn))
            {
                conn.Open();
                return Work(cmd);
            }
        }

        public int SQLExec(string Sql) { return Run(Sql, c => c.ExecuteNonQuery()); }

        /// <summary>The first value that the SQL gives (null when none).</summary>
        public object Scalar(string Sql) { return Run(Sql, c => c.ExecuteScalar()); }
    }
}
