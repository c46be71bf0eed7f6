using System;
using System.Data;

namespace ZenleVo.BO
{
    /// <summary>The rows a query read, with the query that read them.</summary>
    public class RdMgr : IDisposable
    {
        public RdMgr(string CmdSQL, DataTable DataTable)
        {
            this.CmdSQL = CmdSQL;
            this.DataTable = DataTable;
        }

        public string CmdSQL { get; }
        public DataTable DataTable { get; }

        public void Dispose() { DataTable.Dispose(); }
    }
}
