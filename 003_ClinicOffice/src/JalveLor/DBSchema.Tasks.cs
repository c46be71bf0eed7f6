using System;
using System.Data;
using System.Linq;
using CO_DB;

namespace JalveLor.DBSchema
{
    /// <summary>The task table as the task editor names it: its id and the recipient column.</summary>
    public class DbTaskTable : DbTable
    {
        public DbTaskTable() : base("task", "id") { }
        public string ID => KeyColumn;
        /// <summary>A recipient's staff id, in the task's list of recipients.</summary>
        public string ToStaff_Id => "tostaff_id";
    }

    /// <summary>The staff table: its id and code.</summary>
    public class DbStaffTable : DbTable
    {
        public DbStaffTable() : base("staff", "id") { }
        public string IDU => KeyColumn;
        public string StaffCode => "username";
    }

    /// <summary>The tables the task editor reads and links to (its Person is the e-mail schema's).</summary>
    public static partial class DbTables
    {
        public static readonly DbTaskTable Task = new DbTaskTable();
        public static readonly DbStaffTable Staff = new DbStaffTable();
    }

    public static partial class DataUtils
    {
        /// <summary>An editor's rows, whose record object stored them, now hold no changes.</summary>
        public static void CommitRowChanges(DataRow[] Rows, DbTable Table)
        {
            foreach (DataRow r in Rows)
                r.AcceptChanges();
        }

        /// <summary>The column's values as ids (none for no table).</summary>
        public static long[] ColumnToArray(DataTable Table, string Column)
        {
            return Table == null || !Table.Columns.Contains(Column) ? new long[0]
                : Table.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[Column])).ToArray();
        }

        /// <summary>Reads the row of that id into the pool again.</summary>
        public static void DataMgrGetByID(object Connection, DbTable Table, DataTable Pool, long ID)
        {
            if (Pool == null) return;
            Pool.Clear();
            Pool.Merge(SQL.Table("SELECT * FROM " + Table.TableName + " WHERE " + Table.KeyColumn + " = {0}", CommandFlags.Parameters, ID));
        }
    }
}
