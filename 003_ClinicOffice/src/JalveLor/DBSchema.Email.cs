using System.Collections.Generic;
using System.Data;
using System.Linq;
using CO_DB;

namespace JalveLor.DBSchema
{
    /// <summary>A column of a schema table: its name, and the caption a list shows for it.</summary>
    public class DbColumn
    {
        public string ColumnName { get; }
        public string Caption { get; }
        public DbColumn(string ColumnName, string Caption) { this.ColumnName = ColumnName; this.Caption = Caption; }
    }

    /// <summary>The table's columns, read from the database the first time they are asked for.</summary>
    public partial class DbTable
    {
        private List<DbColumn> m_columns;

        public List<DbColumn> Columns
        {
            get
            {
                if (m_columns == null)
                    m_columns = SQL.Table("SELECT column_name FROM information_schema.columns WHERE table_name = {0} ORDER BY ordinal_position",
                        CommandFlags.Parameters, TableName.ToLower()).Rows.Cast<DataRow>()
                        .Select(r => (string)r[0]).Select(c => new DbColumn(c, char.ToUpper(c[0]) + c.Substring(1).Replace('_', ' '))).ToList();
                return m_columns;
            }
        }

        public int ColumnCount { get { return Columns.Count; } }

        public DbColumn this[string ColumnName] { get { return Columns.First(c => c.ColumnName == ColumnName); } }
    }

    /// <summary>The patients (the e-mail editor's merge fields) and the e-mail templates (table emessage_template).</summary>
    public static partial class DbTables
    {
        public static readonly DbTable Person = new DbTable("patient", "id");

        public static class Re_EMessages_Subject
        {
            public const string TableName = "emessage_template";
            public const string MemoTitle = "memotitle";
            public const string Subject = "subject";
            public const string MemoMessage = "memomessage";
        }
    }
}
