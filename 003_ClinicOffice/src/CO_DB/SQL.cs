using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Devart.Data.PostgreSql;
using PostgreSQLDB;

namespace CO_DB
{
    /// <summary>
    /// Runs SQL on the program's database, and encrypts values the program stores (tokens).
    /// </summary>
    public static class SQL
    {
        private static readonly ZenleVo.cPSEncrypt m_crypt = new ZenleVo.cPSEncrypt("ClinicOffice.SQL.Encrypt");

        private static PgSqlCommand Command(PgSqlConnection conn, string Sql, CommandFlags Flags, object[] Values)
        {
            var cmd = new PgSqlCommand(Sql, conn);
            if (Flags == CommandFlags.SP)
            {
                // A stored procedure: "name 'arg', ..." as written, or the name alone with its values.
                int sp = Sql.IndexOf(' ');
                cmd.CommandText = "SELECT * FROM " + (sp < 0 ? Sql + "(" + string.Join(",", Values.Select((v, i) => "{" + i + "}")) + ")"
                                                             : Sql.Substring(0, sp) + "(" + Sql.Substring(sp + 1) + ")");
            }
            if (Flags != CommandFlags.None)
                for (int i = 0; i < Values.Length; i++)
                {
                    cmd.CommandText = cmd.CommandText.Replace("{" + i + "}", "@p" + i);
                    cmd.Parameters.AddWithValue("@p" + i, Values[i] ?? DBNull.Value);
                }
            return cmd;
        }

        public static DataTable Table(string Sql, CommandFlags Flags = CommandFlags.None, params object[] Values)
        {
            var tbl = new DataTable();
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = Command(conn, Sql, Flags, Values))
                new PgSqlDataAdapter(cmd).Fill(tbl);
            return tbl;
        }

        /// <summary>What Row gives when the query finds no row: No gives an empty row (every value null).</summary>
        public enum Return { No }

        /// <summary>The first row of the query; with none, an empty row of its columns.</summary>
        public static DataRow Row(string Sql, Return IfNone, CommandFlags Flags = CommandFlags.None, params object[] Values)
        {
            DataTable tbl = Table(Sql, Flags, Values);
            return tbl.Rows.Count > 0 ? tbl.Rows[0] : tbl.NewRow();
        }

        /// <summary>The query as this database runs it; the program's SQL is already PostgreSQL's.</summary>
        public static string ParseSQL(string Sql)
        {
            return Sql;
        }

        /// <summary>The rows of a stored procedure called with one value.</summary>
        public static DataTable Table(string Proc, object Value, CommandFlags Flags)
        {
            return Table(Proc, Flags, Value);
        }

        /// <summary>The first value of a query whose {0}, {1}... are names (of tables) put into its text.</summary>
        public static bool Boolean(string Sql, params object[] Names)
        {
            return Convert.ToBoolean(Scalar(string.Format(Sql, Names)));
        }

        /// <summary>Text as an SQL string literal.</summary>
        public static string Quote(string Value)
        {
            return "'" + Value.Replace("'", "''") + "'";
        }

        /// <summary>The first column of the first row; null when there is no row.</summary>
        public static object Scalar(string Sql, CommandFlags Flags = CommandFlags.None, params object[] Values)
        {
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = Command(conn, Sql, Flags, Values))
            {
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>The first column of the first row as text; "" when there is none or it is null.</summary>
        public static string Str(string Sql, CommandFlags Flags = CommandFlags.None, params object[] Values)
        {
            return Convert.ToString(Scalar(Sql, Flags, Values));
        }

        public static int Execute(string Sql, CommandFlags Flags = CommandFlags.None, params object[] Values)
        {
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            using (var cmd = Command(conn, Sql, Flags, Values))
            {
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>AES; the result is Base64 of the IV followed by the cipher text. "" stays "".</summary>
        public static string Encrypt(string Value) { return m_crypt.Encrypt(Value); }

        public static string Decrypt(string Value) { return m_crypt.Decrypt(Value); }
    }
}
