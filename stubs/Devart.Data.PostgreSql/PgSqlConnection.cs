// Stand-in for Devart.Data.PostgreSql.PgSqlConnection: a connection that hands each call on to Npgsql.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Devart.Data.PostgreSql
{
    public class PgSqlConnection : DbConnection
    {
        internal readonly NpgsqlConnection Inner;

        public PgSqlConnection() { Inner = new NpgsqlConnection(); }
        public PgSqlConnection(string connectionString) { Inner = new NpgsqlConnection(connectionString); }

        public override string ConnectionString { get => Inner.ConnectionString; set => Inner.ConnectionString = value; }
        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();
        /// <summary>
        /// Transactions come back as NpgsqlTransaction here, where Devart's connection gives a
        /// PgSqlTransaction.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => new PgSqlCommand(null, this);

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
