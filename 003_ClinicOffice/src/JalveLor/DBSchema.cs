using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CO_DB;

namespace JalveLor.DBSchema
{
    /// <summary>A table of the schema as the list editors name it: its name and key column.</summary>
    public partial class DbTable
    {
        public string TableName { get; }
        public string KeyColumn { get; }
        public DbTable(string TableName, string KeyColumn) { this.TableName = TableName; this.KeyColumn = KeyColumn; }
    }

    /// <summary>The custom lists (List_Form) and their choices (List_Choice); other tables by name.</summary>
    public static partial class DbTables
    {
        public static readonly DbTable List_Form = new DbTable("List_Form", "idu");
        public static readonly DbTable List_Choice = new DbTable("List_Choice", "ida");
        public static readonly DbTable Clinic_Consent = new DbTable("Clinic_Consent", "con_id");
        public static DbTable ByName(string TableName)
        {
            // Any other table (the types that frmTypeEditor lists) is keyed by id.
            return new[] { List_Form, List_Choice, Clinic_Consent }.FirstOrDefault(t => string.Equals(t.TableName, TableName, StringComparison.OrdinalIgnoreCase)) ?? new DbTable(TableName, "id");
        }
    }

    public enum DbAlias { DbCommon }

    public static partial class DataUtils
    {
        /// <summary>Writes the rows' changes to their table (added, changed, deleted), with parameters; the rows then hold no changes.</summary>
        public static void CommitRowChanges(DataRowCollection Rows, DbAlias Alias)
        {
            foreach (DataRow r in Rows.Cast<DataRow>().ToList())
            {
                DbTable t = DbTables.ByName(r.Table.TableName);
                if (r.RowState == DataRowState.Deleted)
                    SQL.Execute("DELETE FROM " + t.TableName + " WHERE " + t.KeyColumn + " = {0}", CommandFlags.Parameters, r[t.KeyColumn, DataRowVersion.Original]);
                else if (r.RowState == DataRowState.Added || r.RowState == DataRowState.Modified)
                {
                    List<DataColumn> cols = r.Table.Columns.Cast<DataColumn>().Where(c => !(r[c] is DBNull)).ToList();
                    object key = r[t.KeyColumn];
                    if (r.RowState == DataRowState.Added)
                        key = SQL.Scalar("INSERT INTO " + t.TableName + " (" + string.Join(", ", cols.Select(c => c.ColumnName)) + ") VALUES ("
                            + string.Join(", ", cols.Select((c, i) => "{" + i + "}")) + ") RETURNING " + t.KeyColumn, CommandFlags.Parameters, cols.Select(c => r[c]).ToArray());
                    else
                        SQL.Execute("UPDATE " + t.TableName + " SET " + string.Join(", ", cols.Select((c, i) => c.ColumnName + " = {" + i + "}")) + " WHERE " + t.KeyColumn
                            + " = {" + cols.Count + "}", CommandFlags.Parameters, cols.Select(c => r[c]).Concat(new[] { key }).ToArray());
                    r.AcceptChanges();
                    // A new row takes the key the table gave it (the row is stored, so this change writes nothing new).
                    if (r[t.KeyColumn] is DBNull) r[t.KeyColumn] = key;
                }
                else continue;
                if (r.RowState == DataRowState.Deleted) r.AcceptChanges();
            }
        }
    }
}
