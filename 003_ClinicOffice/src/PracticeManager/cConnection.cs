using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Devart.Data.PostgreSql;
using PostgreSQLDB;

namespace PracticeManager
{
    /// <summary>
    /// The program's database as the tool screens reach it (frmAdvDBOperation's cn): queries typed by the
    /// user run read-only unless AsAdmin is set, and a database error is kept until ShowErrorMessageIfAny.
    /// </summary>
    public partial class cConnection
    {
        /// <summary>The one connection the screens share, so its settings last for the session.</summary>
        public static readonly cConnection Default = new cConnection();

        /// <summary>While true, statements may change the database.</summary>
        public bool AsAdmin;
        /// <summary>Whether the user allowed SQL to be adjusted as administrator; kept for the session.</summary>
        public bool AsAdmin_Allowed;

        /// <summary>The last database error, or null.</summary>
        public string LastError { get; private set; }

        /// <summary>
        /// Runs the SQL and gives back its rows (an empty table for a statement without rows); on a database
        /// error gives back null and keeps the server's message for ShowErrorMessageIfAny.
        /// </summary>
        public DataTable SelectGrid(string Sql)
        {
            LastError = null;
            var tbl = new DataTable();
            using (var conn = new PgSqlConnection(SystemUtils.dbConnectionString))
            {
                conn.Open();
                try
                {
                    new PgSqlCommand("SET default_transaction_read_only = " + (AsAdmin ? "off" : "on"), conn).ExecuteNonQuery();
                    new PgSqlDataAdapter(Sql, conn).Fill(tbl);
                    return tbl;
                }
                catch (System.Data.Common.DbException ex)
                {
                    LastError = ex.Message;
                    return null;
                }
                finally
                {
                    new PgSqlCommand("RESET default_transaction_read_only", conn).ExecuteNonQuery();
                }
            }
        }

        /// <summary>The signed-in user's name, as the rows written here record it.</summary>
        public string Username { get { return COLib.Staff.Current == null ? "" : COLib.Staff.Current.Str("username"); } }

        /// <summary>Sets one column of the table's row whose KeyField is KeyValue.</summary>
        public int UpdateValueToDb(string Table, string Column, object Value, string KeyField, object KeyValue)
        {
            return UpdateValueToDb(Table, new[] { Column }, new[] { Value }, KeyField, KeyValue, false);
        }

        /// <summary>Sets the columns of the table's row whose KeyField is KeyValue; with InsertIfMissing a missing row is added.</summary>
        public int UpdateValueToDb(string Table, string[] Columns, object[] Values, string KeyField, object KeyValue, bool InsertIfMissing)
        {
            string set = string.Join(", ", Columns.Select((c, i) => c + " = {" + i + "}"));
            object[] args = Values.Concat(new[] { KeyValue }).ToArray();
            int n = CO_DB.SQL.Execute("UPDATE " + Table + " SET " + set + " WHERE " + KeyField + " = {" + Columns.Length + "}", CO_DB.CommandFlags.Parameters, args);
            if (n == 0 && InsertIfMissing)
                n = CO_DB.SQL.Execute("INSERT INTO " + Table + " (" + string.Join(", ", Columns) + ", " + KeyField + ") VALUES ("
                    + string.Join(", ", args.Select((v, i) => "{" + i + "}")) + ")", CO_DB.CommandFlags.Parameters, args);
            return n;
        }

        /// <summary>
        /// Shows the last database error, if there is one, and forgets it; Silent only forgets it.
        /// </summary>
        public void ShowErrorMessageIfAny(bool Silent, IWin32Window Owner)
        {
            string error = LastError;
            LastError = null;
            if (error != null && !Silent)
                MessageBox.Show(Owner, error, "Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
