// Stand-in for BrightIdeasSoftware.DataListView and OLVColumn (the ObjectListView library, not served
// here): a details list view that shows one row a row of its DataSource (a DataTable or DataView),
// each column the value of its AspectName, with the image its ImageGetter gives.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate object ImageGetterDelegate(object rowObject);

    public class OLVColumn : ColumnHeader
    {
        /// <summary>The data column whose value the column shows.</summary>
        public string AspectName { get; set; }
        public ImageGetterDelegate ImageGetter { get; set; }
        public bool FillsFreeSpace { get; set; }
    }

    public class DataListView : ListView
    {
        private object m_dataSource;

        public DataListView()
        {
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
        }

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();

        /// <summary>A DataTable or DataView: the list shows its rows (DataRowView each).</summary>
        public object DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; BuildList(); }
        }

        /// <summary>The DataRowView of the first selected row, or null.</summary>
        public object SelectedObject { get { return SelectedItems.Count > 0 ? SelectedItems[0].Tag : null; } }

        public List<object> SelectedObjects
        {
            get { var l = new List<object>(); foreach (ListViewItem i in SelectedItems) l.Add(i.Tag); return l; }
        }

        /// <summary>Reads the rows of the data source again.</summary>
        public void BuildList()
        {
            DataView view = m_dataSource as DataView ?? (m_dataSource as DataTable)?.DefaultView;
            BeginUpdate();
            Items.Clear();
            if (view != null)
                foreach (DataRowView row in view)
                {
                    var item = new ListViewItem { Tag = row };
                    for (int c = 0; c < Columns.Count; c++)
                    {
                        var col = Columns[c] as OLVColumn;
                        string text = col?.AspectName != null && row.Row.Table.Columns.Contains(col.AspectName) ? row[col.AspectName].ToString() : "";
                        if (c == 0) item.Text = text; else item.SubItems.Add(text);
                        if (c == 0 && col?.ImageGetter != null)
                        {
                            object img = col.ImageGetter(row);
                            if (img is int index) item.ImageIndex = index;
                            else if (img is string key) item.ImageKey = key;
                        }
                    }
                    Items.Add(item);
                }
            if (Columns.Count > 0 && Columns[0] is OLVColumn first && first.FillsFreeSpace)
                first.Width = -2;
            EndUpdate();
        }
    }
}
