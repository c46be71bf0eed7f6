// Stand-in for Devart.Data.PostgreSql.PgSqlDataAdapter: fills tables through a PgSqlCommand (Npgsql underneath).
using System.Data.Common;

namespace Devart.Data.PostgreSql
{
    public class PgSqlDataAdapter : DbDataAdapter
    {
        public PgSqlDataAdapter() { }
        public PgSqlDataAdapter(PgSqlCommand selectCommand) { SelectCommand = selectCommand; }
        public PgSqlDataAdapter(string selectCommandText, PgSqlConnection connection) : this(new PgSqlCommand(selectCommandText, connection)) { }

        public new PgSqlCommand SelectCommand { get => (PgSqlCommand)base.SelectCommand; set => base.SelectCommand = value; }
    }
}
