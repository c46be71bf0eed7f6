// Stand-in for the DevExpress.XtraBars bar items (DevExpress WinForms suite, not served here):
// a bar item is a command with a caption; each place that shows it (ribbon group, status bar,
// menu) gets its own WinForms control or menu item, and a click there raises the item's ItemClick.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
        /// <summary>Whether the click closes the menu the item is in (a menu item's click always does).</summary>
        public bool CloseMenuOnClick { get; set; } = true;
    }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum MenuDrawMode { Default, LargeImagesText, SmallImagesText, LargeImagesTextDescription }

    public class BarItemLink
    {
        public BarItemLink(BarItem item) { Item = item; item?.Links.Add(this); }
        public BarItem Item { get; }
        public BarItem BarItem { get { return Item; } }
        public bool BeginGroup { get; set; }
        public static explicit operator BarItem(BarItemLink link) { return link.Item; }
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        public event EventHandler Changed;
        public BarItemLink Add(BarItem item) { return Add(item, false); }
        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item) { BeginGroup = beginGroup };
            Add(link);
            return link;
        }
        public BarItemLink Insert(int index, BarItem item)
        {
            var link = new BarItemLink(item);
            Insert(index, link);
            return link;
        }
        protected override void InsertItem(int index, BarItemLink item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>Fills a WinForms menu with one entry per link.</summary>
        internal void FillMenu(ToolStripItemCollection menu)
        {
            menu.Clear();
            foreach (BarItemLink link in this)
            {
                if (link.Item.Visibility == BarItemVisibility.Never) continue;
                if (link.BeginGroup && menu.Count > 0) menu.Add(new ToolStripSeparator());
                menu.Add(link.Item is BarSeparatorLinkListItem ? new ToolStripSeparator() : link.Item.CreateMenuItem(link));
            }
        }
    }

    public class BarItem : Component
    {
        private string m_caption;
        private bool m_enabled = true;
        private BarItemVisibility m_visibility = BarItemVisibility.Always;
        private readonly List<Control> m_linkControls = new List<Control>();

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemDoubleClick;

        /// <summary>The places (links) that show the item.</summary>
        public List<BarItemLink> Links { get; } = new List<BarItemLink>();

        public BarItem() { }
        /// <summary>An item of the manager's items, with its caption.</summary>
        public BarItem(BarManager manager, string caption) { m_caption = caption; manager?.Items.Add(this); }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Hint { get; set; }
        public string Description { get; set; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public RibbonItemStyles RibbonStyle { get; set; }
        public DevExpress.Utils.DxImageUri ImageUri { get; } = new DevExpress.Utils.DxImageUri();
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public BarShortcut ItemShortcut { get; set; }
        public string ItemShortcutDisplayText { get; set; }
        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
        public System.Guid CategoryGuid { get; set; }
        public System.Drawing.Image Glyph { get; set; }

        public string Caption { get { return m_caption; } set { m_caption = value; foreach (Control c in m_linkControls) UpdateLinkControl(c); } }
        public bool Enabled { get { return m_enabled; } set { m_enabled = value; foreach (Control c in m_linkControls) c.Enabled = value; } }
        public BarItemVisibility Visibility
        {
            get { return m_visibility; }
            set { m_visibility = value; foreach (Control c in m_linkControls) c.Visible = value != BarItemVisibility.Never; }
        }

        /// <summary>The controls that show this item, one per link.</summary>
        public IList<Control> LinkControls { get { return m_linkControls.AsReadOnly(); } }

        public void PerformClick() { OnClick(null); }

        protected virtual void OnClick(BarItemLink link) { ItemClick?.Invoke(this, new ItemClickEventArgs(this, link)); }
        protected void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }
        protected void OnDoubleClick(BarItemLink link) { ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this, link)); }

        /// <summary>Creates the control that shows this item in a ribbon group or status bar.</summary>
        internal Control CreateLinkControl(BarItemLink link)
        {
            Control c = CreateControl(link);
            c.Enabled = m_enabled;
            c.Visible = m_visibility != BarItemVisibility.Never;
            c.Disposed += (s, e) => m_linkControls.Remove(c);
            m_linkControls.Add(c);
            UpdateLinkControl(c);
            return c;
        }

        protected virtual Control CreateControl(BarItemLink link)
        {
            var b = new Button { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, FlatStyle = FlatStyle.Flat, Height = 24, Margin = new Padding(1) };
            b.FlatAppearance.BorderSize = 0;
            b.Click += (s, e) => OnClick(link);
            b.DoubleClick += (s, e) => OnDoubleClick(link);
            return b;
        }

        protected virtual void UpdateLinkControl(Control c) { c.Text = m_caption; }

        internal virtual ToolStripItem CreateMenuItem(BarItemLink link)
        {
            var mi = new ToolStripMenuItem(m_caption) { Enabled = m_enabled };
            mi.Click += (s, e) => OnClick(link);
            return mi;
        }
    }

    /// <summary>A separator line in a menu's links.</summary>
    public class BarSeparatorLinkListItem : BarItem
    {
    }

    /// <summary>A bar item's pictures (kept; the stand-in's links show their captions).</summary>
    public class BarItemImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
    }

    public class BarButtonItem : BarItem
    {
        private bool m_down;

        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) : base(manager, caption) { }
        public BarButtonItem(BarManager manager, string caption, int imageIndex) : base(manager, caption) { ImageIndex = imageIndex; }

        public event ItemClickEventHandler DownChanged;
        public BarButtonStyle ButtonStyle { get; set; }
        public bool ActAsDropDown { get; set; }
        public PopupMenu DropDownControl { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        /// <summary>Check buttons of one group index (above 0) are pressed one at a time.</summary>
        public int GroupIndex { get; set; }
        /// <summary>Whether a check button is pressed; a change raises DownChanged.</summary>
        public bool Down
        {
            get { return m_down; }
            set { if (m_down != value) { m_down = value; DownChanged?.Invoke(this, new ItemClickEventArgs(this, null)); } }
        }

        /// <summary>A drop-down button's arrow part opens its menu while the rest raises ItemClick; ActAsDropDown: the whole button opens it.</summary>
        protected override Control CreateControl(BarItemLink link)
        {
            Control b = base.CreateControl(link);
            b.Click += (s, e) =>
            {
                if (DropDownControl != null && ActAsDropDown)
                    DropDownControl.ShowPopup(b.PointToScreen(new Point(0, b.Height)));
            };
            if (ButtonStyle == BarButtonStyle.DropDown && !ActAsDropDown) AddArrow(b, () => DropDownControl);
            return b;
        }

        /// <summary>Gives the control an arrow part at its right that opens the menu below the control.</summary>
        internal static void AddArrow(Control c, Func<PopupMenu> menu)
        {
            // The control's right padding keeps the room; the arrow, anchored there, follows the control's size.
            c.Padding = new Padding(c.Padding.Left, c.Padding.Top, c.Padding.Right + 14, c.Padding.Bottom);
            var arrow = new Button { Text = "\u25BE", Bounds = new Rectangle(c.Width - 14, 0, 14, c.Height), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right, FlatStyle = FlatStyle.Flat, Margin = Padding.Empty };
            arrow.FlatAppearance.BorderSize = 0;
            arrow.Click += (s, e) => menu()?.ShowPopup(c.PointToScreen(new Point(0, c.Height)));
            c.Controls.Add(arrow);
        }

    }

    public class SkinDropDownButtonItem : BarButtonItem { }

    public enum BarStaticItemSize { None, Content, Spring }

    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; }
        public StringAlignment TextAlignment { get; set; }

        protected override Control CreateControl(BarItemLink link)
        {
            return new Label { AutoSize = true, Margin = new Padding(4, 5, 4, 0) };
        }
    }

    public class BarSubItem : BarItem
    {
        public BarSubItem() { }
        public BarSubItem(BarManager manager, string caption) : base(manager, caption) { }
        public event EventHandler Popup;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public MenuDrawMode MenuDrawMode { get; set; }
        /// <summary>The designer's list of the sub-menu's links: what it adds becomes a link.</summary>
        public LinkPersistInfoCollection LinksPersistInfo { get { return new LinkPersistInfoCollection(ItemLinks); } }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        /// <summary>Adds a button of the caption; its click is the sub-item's ItemClick.</summary>
        public BarItemLink AddItem(string caption)
        {
            var bbi = new BarButtonItem(null, caption);
            bbi.ItemClick += (s, e) => RaiseItemClick(e);
            return ItemLinks.Add(bbi);
        }
        public void ClearLinks() { ItemLinks.Clear(); }

        protected override Control CreateControl(BarItemLink link)
        {
            Control b = base.CreateControl(link);
            b.Click += (s, e) =>
            {
                var menu = new ContextMenuStrip();
                Popup?.Invoke(this, EventArgs.Empty);
                ItemLinks.FillMenu(menu.Items);
                menu.Show(b, new Point(0, b.Height));
            };
            return b;
        }

        internal override ToolStripItem CreateMenuItem(BarItemLink link)
        {
            var mi = (ToolStripMenuItem)base.CreateMenuItem(link);
            ItemLinks.FillMenu(mi.DropDownItems);
            return mi;
        }
    }

    public class BarButtonGroup : BarItem
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        protected override Control CreateControl(BarItemLink link)
        {
            var p = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = new Padding(1) };
            foreach (BarItemLink l in ItemLinks) p.Controls.Add(l.Item.CreateLinkControl(l));
            return p;
        }

        protected override void UpdateLinkControl(Control c) { }
    }

    /// <summary>An item that shows an editor made by its repository item; EditValue is the editor's value.</summary>
    public class BarEditItem : BarItem
    {
        private object m_editValue;

        public event EventHandler EditValueChanged;
        /// <summary>Raised before the value changes; a handler may cancel the change.</summary>
        public event DevExpress.XtraEditors.Controls.ChangingEventHandler EditValueChanging;
        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 120;
        /// <summary>The menu the editor's arrow part (at its right) opens.</summary>
        public PopupMenu DropDownControl { get; set; }

        public object EditValue
        {
            get { return m_editValue; }
            set
            {
                if (Equals(m_editValue, value)) return;
                var changing = new DevExpress.XtraEditors.Controls.ChangingEventArgs(m_editValue, value);
                EditValueChanging?.Invoke(this, changing);
                if (changing.Cancel) return;
                m_editValue = value;
                foreach (Control c in LinkControls) Edit?.SetEditorValue(c, value);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override Control CreateControl(BarItemLink link)
        {
            Control editor = Edit != null ? Edit.CreateEditor() : new TextBox();
            editor.Width = EditWidth;
            editor.Margin = new Padding(2);
            Edit?.SetEditorValue(editor, m_editValue);
            Edit?.EditorValueChanged(editor, v => EditValue = v);
            if (DropDownControl != null) BarButtonItem.AddArrow(editor, () => DropDownControl);
            return editor;
        }

        protected override void UpdateLinkControl(Control c) { }
    }
}
