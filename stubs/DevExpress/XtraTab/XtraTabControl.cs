// Stand-in for DevExpress.XtraTab (DevExpress WinForms suite, not served here): a WinForms
// TabControl whose page change can be cancelled through SelectedPageChanging, whose pages can be
// hidden (PageVisible) and whose tab header can be hidden.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageChangingEventArgs : EventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
        public bool Cancel { get; set; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPageAppearance
    {
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
    }

    public class XtraTabPageImageOptions
    {
        public Image Image { get; set; }
    }

    public class XtraTabPage : TabPage
    {
        public XtraTabPage() { }
        public XtraTabPage(string text) : base(text) { }
        public XtraTabPageAppearance Appearance { get; } = new XtraTabPageAppearance();
        public XtraTabPageImageOptions ImageOptions { get; } = new XtraTabPageImageOptions();
        private bool m_pageVisible = true;
        internal XtraTabControl Owner;
        /// <summary>A hidden page leaves its control's tabs and comes back in its place when shown.</summary>
        public bool PageVisible { get { return m_pageVisible; } set { if (m_pageVisible != value) { m_pageVisible = value; Owner?.ShowPage(this); } } }
    }

    /// <summary>The control's pages, read as XtraTabPage; a foreach goes through the hidden pages too.</summary>
    public class XtraTabPageCollection : TabControl.TabPageCollection
    {
        private readonly XtraTabControl m_owner;
        public XtraTabPageCollection(XtraTabControl owner) : base(owner) { m_owner = owner; }
        public new XtraTabPage this[int index] { get { return (XtraTabPage)base[index]; } }
        public new IEnumerator GetEnumerator() { return m_owner.AllPages.ToArray().GetEnumerator(); }
    }

    public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }

        private XtraTabPage m_prev, m_leaving;
        private readonly List<XtraTabPage> m_allPages = new List<XtraTabPage>();
        private bool m_moving;
        internal List<XtraTabPage> AllPages { get { return m_allPages; } }
        private DefaultBoolean m_showTabHeader = DefaultBoolean.Default;

        public event TabPageChangingEventHandler SelectedPageChanging;
        public event TabPageChangedEventHandler SelectedPageChanged;

        /// <summary>The page shown; a page not among the control's pages is not selected.</summary>
        public XtraTabPage SelectedTabPage { get { return m_leaving ?? SelectedTab as XtraTabPage; } set { if (value == null || TabPages.Contains(value)) SelectedTab = value; } }
        public int SelectedTabPageIndex { get { return m_leaving != null ? TabPages.IndexOf(m_leaving) : SelectedIndex; } set { SelectedIndex = value; } }
        public new XtraTabPageCollection TabPages { get { return m_pages ?? (m_pages = new XtraTabPageCollection(this)); } }
        private XtraTabPageCollection m_pages;
        /// <summary>Room around the pages; the tabs keep TabControl's own padding.</summary>
        public new Padding Padding { get; set; }

        public DefaultBoolean ShowTabHeader
        {
            get { return m_showTabHeader; }
            set
            {
                m_showTabHeader = value;
                bool hide = value == DefaultBoolean.False;
                Appearance = hide ? TabAppearance.FlatButtons : TabAppearance.Normal;
                SizeMode = hide ? TabSizeMode.Fixed : TabSizeMode.Normal;
                ItemSize = hide ? new Size(0, 1) : new Size(0, 18);
            }
        }

        protected override void OnDeselecting(TabControlCancelEventArgs e)
        {
            base.OnDeselecting(e);
            if (!e.Cancel) m_leaving = e.TabPage as XtraTabPage;
        }

        /// <summary>Mono has moved the index by now: while SelectedPageChanging runs, the page being left
        /// (from Deselecting) is still the selected one.</summary>
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            var args = new TabPageChangingEventArgs(m_prev, e.TabPage as XtraTabPage);
            try { SelectedPageChanging?.Invoke(this, args); }
            finally { m_leaving = null; }
            e.Cancel = args.Cancel;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (m_moving || !(e.Control is XtraTabPage page)) return;
            m_allPages.Add(page);
            page.Owner = this;
            if (!page.PageVisible) ShowPage(page);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (m_moving || !(e.Control is XtraTabPage page)) return;
            m_allPages.Remove(page);
            page.Owner = null;
        }

        /// <summary>Takes the page out of the tabs or puts it back in its place, as its PageVisible says.</summary>
        internal void ShowPage(XtraTabPage page)
        {
            m_moving = true;
            if (page.PageVisible) TabPages.Insert(m_allPages.Where(p => p.PageVisible).ToList().IndexOf(page), page);
            else TabPages.Remove(page);
            m_moving = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (XtraTabPage page in m_allPages.Where(p => !p.PageVisible).ToList()) page.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage prev = m_prev;
            m_prev = SelectedTabPage;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, m_prev));
        }
    }
}
