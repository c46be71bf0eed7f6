using System.Data;
using System.Windows.Forms;

namespace ZenleVo
{
    /// <summary>An item of a DataListView: RowObject is the row it shows (its Tag).</summary>
    public class OLVListItem : ListViewItem
    {
        public object RowObject { get { return Tag; } }
    }

    public static class DataListViewExtensions
    {
        /// <summary>Shows the rows of the table in the list; null shows none.</summary>
        public static void SetObjects(this DataListView List, DataTable Rows)
        {
            List.DataSource = Rows;
        }
    }
}
