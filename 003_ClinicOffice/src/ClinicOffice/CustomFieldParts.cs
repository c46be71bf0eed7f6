using System.Data;

namespace ClinicOffice
{
    /// <summary>A ZenleVo.BO reader's queries, run on the program's database (CO_DB.SQL).</summary>
    public static class RdMgrExtensions
    {
        /// <summary>Fills Table with the rows the query gives.</summary>
        public static void ExecuteDataTable(this ZenleVo.BO.RdMgr Reader, string Sql, DataTable Table)
        {
            Table.Merge(CO_DB.SQL.Table(Sql));
        }
    }
}
