// Stand-in for DevExpress.XtraLayout.LayoutGroup (DevExpress WinForms suite, not served here): a
// layout item that holds other items; collapsing or hiding it hides theirs.
using System.Collections.Generic;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    public class LayoutGroup : BaseLayoutItem
    {
        private bool m_expanded = true;
        private bool m_visible = true;

        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public Utils.Padding Padding { get; set; }
        public bool TextVisible { get; set; } = true;
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
        public bool Expanded { get { return m_expanded; } set { m_expanded = value; Apply(); } }
        public override bool Visible { get { return m_visible; } set { m_visible = value; Apply(); } }

        public void AddItem(BaseLayoutItem item) { Items.Add(item); Apply(); }

        private void Apply()
        {
            foreach (BaseLayoutItem i in Items)
                if (i is LayoutControlItem lci) lci.ContentVisible = m_expanded && m_visible;
                else if (i is LayoutGroup g) g.Visible = m_expanded && m_visible;
        }
    }

    public class LayoutControlGroup : LayoutGroup, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Blank room between layout items.</summary>
    public class EmptySpaceItem : BaseLayoutItem { }
}
