// Stand-in for DevExpress.XtraEditors.ListBoxControl and ImageListBoxItem (DevExpress WinForms suite, not
// served here): a WinForms ListBox; an ImageListBoxItem shows its Description.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class ListBoxControl : ListBox, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        /// <summary>An index past the last item (the first of an empty list) takes no item.</summary>
        public override int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set { base.SelectedIndex = value < Items.Count ? value : -1; }
        }

        private ListBoxDrawItemEventHandler m_drawItem;
        /// <summary>Draws the items: with a handler the list draws each item through it.</summary>
        public new event ListBoxDrawItemEventHandler DrawItem
        {
            add { m_drawItem += value; DrawMode = DrawMode.OwnerDrawFixed; }
            remove { m_drawItem -= value; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (m_drawItem == null || e.Index < 0) return;
            e.DrawBackground();
            if (Appearance.Font == null) Appearance.Font = Font;
            m_drawItem(this, new ListBoxDrawItemEventArgs(e.Graphics, e.Index, Items[e.Index], e.Bounds, Appearance));
        }
    }

    public class ImageListBoxItem
    {
        public object Value { get; set; }
        public string Description { get; set; }
        public int ImageIndex { get; set; } = -1;
        /// <summary>What the caller keeps with the item.</summary>
        public object Tag { get; set; }

        public override string ToString() { return Description ?? Value?.ToString() ?? ""; }
    }
}
