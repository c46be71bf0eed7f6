// Stand-in for DevExpress.XtraLayout.TabbedControlGroup (DevExpress WinForms suite, not served here):
// a layout item whose pages (groups) show one at a time: the selected page's items show, the others' hide.
using System.Collections.Generic;

namespace DevExpress.XtraLayout
{
    public class TabbedControlGroup : LayoutGroup
    {
        private LayoutGroup m_selected;

        public List<BaseLayoutItem> TabPages { get; } = new List<BaseLayoutItem>();

        public LayoutGroup SelectedTabPage
        {
            get { return m_selected; }
            set
            {
                m_selected = value;
                foreach (BaseLayoutItem page in TabPages)
                    if (page is LayoutGroup g) g.Expanded = g == value;
            }
        }
    }
}
