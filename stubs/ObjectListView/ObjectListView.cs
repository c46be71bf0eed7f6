// Stand-in for BrightIdeasSoftware.ObjectListView (the ObjectListView library, not served here): a details
// list view that shows one row an object of the list it is given, each column the property or field its
// AspectName names, with a tick box a row when CheckBoxes is set.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class ObjectListView : ListView, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public ObjectListView()
        {
            View = View.Details;
            FullRowSelect = true;
        }

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();

        /// <summary>Shows the objects, one a row.</summary>
        public void SetObjects(IEnumerable Objects)
        {
            BeginUpdate();
            Items.Clear();
            foreach (object o in Objects)
            {
                var item = new ListViewItem { Tag = o };
                for (int c = 0; c < Columns.Count; c++)
                {
                    string text = Aspect(o, (Columns[c] as OLVColumn)?.AspectName);
                    if (c == 0) item.Text = text; else item.SubItems.Add(text);
                }
                Items.Add(item);
            }
            EndUpdate();
        }

        public void ClearObjects() { Items.Clear(); }

        static string Aspect(object o, string Name)
        {
            if (Name == null) return "";
            object value = o.GetType().GetProperty(Name)?.GetValue(o, null) ?? o.GetType().GetField(Name)?.GetValue(o);
            return value?.ToString() ?? "";
        }

        /// <summary>The objects of the ticked rows.</summary>
        public IList CheckedObjects
        {
            get { var l = new ArrayList(); foreach (ListViewItem i in CheckedItems) l.Add(i.Tag); return l; }
        }

        public IList SelectedObjects
        {
            get { var l = new ArrayList(); foreach (ListViewItem i in SelectedItems) l.Add(i.Tag); return l; }
        }

        public void AutoResizeColumns() { AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize); }
    }
}
