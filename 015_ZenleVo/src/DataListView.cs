using System;
using System.Data;
using System.Windows.Forms;

namespace ZenleVo
{
    /// <summary>
    /// A list view that shows the rows of a table: one item a row (its Tag is the DataRow), each column
    /// showing the row's value named by the column's AspectName.
    /// </summary>
    public class DataListView : ListView
    {
        private DataTable m_dataSource;

        public DataListView()
        {
            View = View.Details;
            FullRowSelect = true;
        }

        public DataTable DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; BuildList(); }
        }

        /// <summary>The row of the first selected item; null when none is selected.</summary>
        public DataRow SelectedObject => SelectedItems.Count > 0 ? (DataRow)SelectedItems[0].Tag : null;

        public void BuildList()
        {
            BeginUpdate();
            Items.Clear();
            if (m_dataSource != null)
                foreach (DataRow row in m_dataSource.Rows)
                {
                    var item = new ListViewItem { Tag = row };
                    for (int i = 0; i < Columns.Count; i++)
                    {
                        string text = Columns[i] is OLVColumn col ? col.GetText(row) : "";
                        if (i == 0) item.Text = text; else item.SubItems.Add(text);
                    }
                    Items.Add(item);
                }
            EndUpdate();
        }
    }

    /// <summary>A column of a DataListView: shows the row's value named AspectName, through AspectToStringConverter if set.</summary>
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public Func<object, string> AspectToStringConverter { get; set; }

        public string GetText(DataRow Row)
        {
            object value = string.IsNullOrEmpty(AspectName) || !Row.Table.Columns.Contains(AspectName) ? null : Row[AspectName];
            if (value == DBNull.Value) value = null;
            return AspectToStringConverter != null ? AspectToStringConverter(value) : Convert.ToString(value);
        }
    }
}
