// Stand-in for Devart.Data.PostgreSql.PgSqlCommand: a command that hands each call on to Npgsql.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Devart.Data.PostgreSql
{
    public class PgSqlCommand : DbCommand
    {
        internal readonly NpgsqlCommand Inner;
        private PgSqlConnection m_connection;

        public PgSqlCommand() : this(null, null) { }
        public PgSqlCommand(string commandText) : this(commandText, null) { }
        public PgSqlCommand(string commandText, PgSqlConnection connection)
        {
            Inner = new NpgsqlCommand(commandText);
            Connection = connection;
        }

        public new PgSqlConnection Connection
        {
            get => m_connection;
            set { m_connection = value; Inner.Connection = value?.Inner; }
        }
        /// <summary>
        /// Parameters are Npgsql's here, where Devart's command gives a PgSqlParameterCollection of
        /// PgSqlParameter objects.
        /// </summary>
        public new NpgsqlParameterCollection Parameters => Inner.Parameters;

        public override string CommandText { get => Inner.CommandText; set => Inner.CommandText = value; }
        public override int CommandTimeout { get => Inner.CommandTimeout; set => Inner.CommandTimeout = value; }
        public override CommandType CommandType { get => Inner.CommandType; set => Inner.CommandType = value; }
        public override bool DesignTimeVisible { get => Inner.DesignTimeVisible; set => Inner.DesignTimeVisible = value; }
        public override UpdateRowSource UpdatedRowSource { get => Inner.UpdatedRowSource; set => Inner.UpdatedRowSource = value; }
        protected override DbConnection DbConnection { get => Connection; set => Connection = (PgSqlConnection)value; }
        protected override DbParameterCollection DbParameterCollection => Inner.Parameters;
        protected override DbTransaction DbTransaction { get => Inner.Transaction; set => Inner.Transaction = (NpgsqlTransaction)value; }
        public override void Cancel() => Inner.Cancel();
        public override int ExecuteNonQuery() => Inner.ExecuteNonQuery();
        public override object ExecuteScalar() => Inner.ExecuteScalar();
        public override void Prepare() => Inner.Prepare();
        protected override DbParameter CreateDbParameter() => Inner.CreateParameter();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Inner.ExecuteReader(behavior);

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
