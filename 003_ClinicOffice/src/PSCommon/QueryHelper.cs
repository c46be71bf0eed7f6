using System.Data;
using System.Windows.Forms;

namespace PSCommon
{
    /// <summary>
    /// Runs one of the database's named queries (a function of that name) and puts its rows where the options say.
    /// </summary>
    public static class QueryHelper
    {
        public class ResultsToDataSet
        {
            public DataSet ResultsDataSet { get; set; }
            public string ResultsTableName { get; set; }
        }

        public class ResultsOptions
        {
            public ResultsToDataSet ResultsToDataSetInfo { get; } = new ResultsToDataSet();
        }

        public static void Query(Control Owner, string QueryName, ResultsOptions Options)
        {
            DataTable table = CO_DB.SQL.Table("SELECT * FROM " + QueryName + "()");
            table.TableName = Options.ResultsToDataSetInfo.ResultsTableName ?? QueryName;
            Options.ResultsToDataSetInfo.ResultsDataSet?.Tables.Add(table);
        }
    }
}
