// Stand-in for DevExpress.XtraEditors.ImageListBoxControl (DevExpress WinForms suite, not served here): a
// list box of ImageListBoxItems, each shown by its Description; ImageList holds the items' pictures.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraEditors
{
    public class ImageListBoxControl : ListBoxControl
    {
        public ImageListBoxControl() { Items = new ImageListBoxItemCollection(base.Items); }

        public new ImageListBoxItemCollection Items { get; }
        public object ImageList { get; set; }
    }

    /// <summary>The list's items, as ImageListBoxItems.</summary>
    public class ImageListBoxItemCollection : IEnumerable<ImageListBoxItem>
    {
        private readonly System.Windows.Forms.ListBox.ObjectCollection m_items;
        public ImageListBoxItemCollection(System.Windows.Forms.ListBox.ObjectCollection Items) { m_items = Items; }

        public ImageListBoxItem this[int Index] { get { return (ImageListBoxItem)m_items[Index]; } }
        public int Count { get { return m_items.Count; } }
        public int Add(ImageListBoxItem Item) { return m_items.Add(Item); }
        public void RemoveAt(int Index) { m_items.RemoveAt(Index); }
        public void Clear() { m_items.Clear(); }
        public IEnumerator<ImageListBoxItem> GetEnumerator() { foreach (object o in m_items) yield return (ImageListBoxItem)o; }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
