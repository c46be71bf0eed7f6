// Stand-in for the DevExpress ribbon (DevExpress WinForms suite, not served here): a RibbonControl
// is a strip at the top of the form with an application button, one tab per visible page and, on
// each tab, the page's groups; a group shows one button (or editor) per item link. The status bar
// shows its item links in a row at the bottom of the form.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }

    public class RibbonCustomizationMenuEventArgs : EventArgs
    {
        public bool ShowCustomizationMenu { get; set; } = true;
    }
    public delegate void RibbonCustomizationMenuEventHandler(object sender, RibbonCustomizationMenuEventArgs e);

    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu() { }
        public ApplicationMenu(System.ComponentModel.IContainer container) : base(container) { }
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; } = true;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class RibbonBarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items) { foreach (BarItem i in items) Add(i); }
        public BarItem this[string name] { get { return this.FirstOrDefault(i => i.Name == name); } }
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        private readonly RibbonControl m_owner;
        internal RibbonPageCollection(RibbonControl owner) { m_owner = owner; }
        public void AddRange(RibbonPage[] pages) { foreach (RibbonPage p in pages) Add(p); }
        protected override void InsertItem(int index, RibbonPage item) { base.InsertItem(index, item); item.Ribbon = m_owner; m_owner.SyncTabs(); }
        /// <summary>
        /// ClearItems is not overridden, so Pages.Clear() leaves the tabs shown until the next
        /// insert, remove or Visible change, unlike DevExpress, where cleared pages leave the
        /// ribbon.
        /// </summary>
        protected override void RemoveItem(int index) { base.RemoveItem(index); m_owner.SyncTabs(); }
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        private readonly RibbonPage m_owner;
        internal RibbonPageGroupCollection(RibbonPage owner) { m_owner = owner; }
        public void AddRange(RibbonPageGroup[] groups) { foreach (RibbonPageGroup g in groups) Add(g); }
        protected override void InsertItem(int index, RibbonPageGroup item) { base.InsertItem(index, item); m_owner.SyncGroups(); }
        /// <summary>
        /// Groups.Clear() likewise leaves the old groups shown until the next insert or remove.
        /// </summary>
        protected override void RemoveItem(int index) { base.RemoveItem(index); m_owner.SyncGroups(); }
    }

    public enum RibbonFormCaptionDisplayMode { Default, IconAndCaption }

    public class RibbonOptionsFormCaption
    {
        public RibbonFormCaptionDisplayMode DisplayMode { get; set; }
    }

    public class RibbonControl : UserControl, System.ComponentModel.ISupportInitialize
    {
        private readonly TabControl m_tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly Button m_appButton = new Button { Dock = DockStyle.Left, Width = 64, FlatStyle = FlatStyle.Flat };
        private readonly FlowLayoutPanel m_header = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28, FlowDirection = FlowDirection.RightToLeft, WrapContents = false };
        private bool m_syncing;

        public event EventHandler SelectedPageChanged;
        public event RibbonPageChangingEventHandler SelectedPageChanging;
        public event EventHandler ApplicationButtonDoubleClick;
        public event RibbonCustomizationMenuEventHandler ShowCustomizationMenu;

        public RibbonControl()
        {
            Pages = new RibbonPageCollection(this);
            Dock = DockStyle.Top;
            Height = 168;
            Controls.Add(m_tabs);
            Controls.Add(m_header);
            Controls.Add(m_appButton);
            m_appButton.Click += (s, e) => ApplicationButtonDropDownControl?.ShowPopup(m_appButton.PointToScreen(new Point(0, m_appButton.Height)));
            m_appButton.DoubleClick += (s, e) => ApplicationButtonDoubleClick?.Invoke(this, EventArgs.Empty);
            m_tabs.SelectedIndexChanged += (s, e) => { if (!m_syncing) SelectedPageChanged?.Invoke(this, EventArgs.Empty); };
            m_tabs.Selecting += (s, e) =>
            {
                if (m_syncing || SelectedPageChanging == null) return;
                var args = new RibbonPageChangingEventArgs(e.TabPage as RibbonPage);
                SelectedPageChanging(this, args);
                e.Cancel = args.Cancel;
            };
            PageHeaderItemLinks.Changed += (s, e) =>
            {
                m_header.Controls.Clear();
                foreach (BarItemLink l in PageHeaderItemLinks.Reverse()) m_header.Controls.Add(l.Item.CreateLinkControl(l));
            };
            // Nothing reads ShowCustomizationMenu back and no menu opens here, whereas DevExpress
            // shows its customization menu unless a handler sets it to false.
            m_tabs.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) ShowCustomizationMenu?.Invoke(this, new RibbonCustomizationMenuEventArgs()); };
        }

        public RibbonBarItems Items { get; } = new RibbonBarItems();
        /// <summary>The manager of the ribbon's items: an item made with it is one of Items.</summary>
        public BarManager Manager { get { if (m_manager == null) { m_manager = new BarManager(); m_manager.Form = this; } return m_manager; } }
        private BarManager m_manager;
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonPageCollection Pages { get; }
        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();
        public PopupMenu ApplicationButtonDropDownControl { get; set; }
        public string ApplicationButtonText { get { return m_appButton.Text; } set { m_appButton.Text = value; } }
        public int MaxItemId { get; set; }
        /// <summary>True shows only the page tabs (the stand-in keeps the flag).</summary>
        public bool Minimized { get; set; }
        public bool TransparentEditors { get; set; }
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(); }
        public RibbonStatusBar StatusBar { get; set; }
        /// <summary>Where the quick access toolbar sits (the stand-in draws none).</summary>
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public DevExpress.XtraEditors.TextAlignment Alignment { get; set; }
        public bool AutoHideEmptyItems { get; set; }
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public RibbonOptionsFormCaption OptionsFormCaption { get; } = new RibbonOptionsFormCaption();
        public int OptionsMenuMinWidth { get; set; }
        public bool ShowItemCaptionsLikeOffice2007 { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        public RibbonPage SelectedPage
        {
            get { return m_tabs.SelectedTab as RibbonPage; }
            set { if (value != null && m_tabs.TabPages.Contains(value)) m_tabs.SelectedTab = value; }
        }

        /// <summary>Shows one tab per visible page, in page order.</summary>
        internal void SyncTabs()
        {
            m_syncing = true;
            RibbonPage selected = SelectedPage;
            m_tabs.TabPages.Clear();
            foreach (RibbonPage p in Pages.Where(p => p.Visible)) m_tabs.TabPages.Add(p);
            if (selected != null && selected.Visible) m_tabs.SelectedTab = selected;
            m_syncing = false;
        }
    }

    /// <summary>A ribbon page is the tab page of the ribbon's tab strip; its groups stand left to right.</summary>
    public class RibbonPage : TabPage
    {
        private readonly FlowLayoutPanel m_groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        private bool m_visible = true;

        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); Controls.Add(m_groups); }
        public RibbonPage(string text) : this() { Text = text; }

        public RibbonPageGroupCollection Groups { get; }
        internal RibbonControl Ribbon { get; set; }

        public new bool Visible { get { return m_visible; } set { m_visible = value; Ribbon?.SyncTabs(); } }

        internal void SyncGroups()
        {
            m_groups.Controls.Clear();
            foreach (RibbonPageGroup g in Groups) m_groups.Controls.Add(g);
        }
    }

    /// <summary>A group box whose item links stand in columns, as many a column as its height holds.</summary>
    public class RibbonPageGroup : GroupBox
    {
        private readonly FlowLayoutPanel m_items = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = true };

        public RibbonPageGroup()
        {
            Height = 96;
            Margin = new Padding(2, 0, 2, 0);
            Controls.Add(m_items);
            ItemLinks.Changed += (s, e) => SyncItems();
        }
        public RibbonPageGroup(string text) : this() { Text = text; }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public bool ShowCaptionButton { get; set; } = true;
        public bool AllowTextClipping { get; set; } = true;
        public event RibbonPageGroupEventHandler CaptionButtonClick;

        /// <summary>A click on the caption is the caption button's click.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Any click in the group's top Font.Height pixels counts here, while DevExpress raises
            // this only for the small caption button.
            if (ShowCaptionButton && e.Y < Font.Height) CaptionButtonClick?.Invoke(this, new RibbonPageGroupEventArgs(this));
        }

        private void SyncItems()
        {
            m_items.Controls.Clear();
            Control[] controls = ItemLinks.Select(l => l.Item.CreateLinkControl(l)).ToArray();
            m_items.Controls.AddRange(controls);
            PerformLayout();
        }

        /// <summary>The group is as wide as the columns its links took (as many a column as its height holds).</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int width = m_items.Controls.Count == 0 ? 0 : m_items.Controls.Cast<Control>().Max(c => c.Right + c.Margin.Right);
            width = Math.Max(width + 10, TextRenderer.MeasureText(Text ?? "", Font).Width + 16);
            if (width != Width) { Width = width; base.OnLayout(e); }
        }
    }

    /// <summary>The status bar: the item links in a row along the bottom of the form.</summary>
    public class RibbonStatusBar : FlowLayoutPanel
    {
        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 26;
            WrapContents = false;
            ItemLinks.Changed += (s, e) =>
            {
                Controls.Clear();
                foreach (BarItemLink l in ItemLinks) Controls.Add(l.Item.CreateLinkControl(l));
            };
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }
    }

    public class RibbonForm : DevExpress.XtraEditors.XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    public class GalleryControl : Control { }
}
