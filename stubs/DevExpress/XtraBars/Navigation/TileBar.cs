// Stand-in for DevExpress.XtraBars.Navigation.TileBar and its groups, items and elements (DevExpress WinForms
// suite, not served here): a scrolling FlowLayoutPanel that shows each group's caption (when ShowGroupText) and
// its tiles as buttons, one under another; a click raises ItemClick.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Navigation
{
    public class TileItemAppearance : AppearanceObject
    {
        public TileItemImageOptions ImageOptions { get; } = new TileItemImageOptions();
    }

    public class TileItemAppearances
    {
        public TileItemAppearance Normal { get; set; } = new TileItemAppearance();
        public TileItemAppearance Hovered { get; set; } = new TileItemAppearance();
        public TileItemAppearance Pressed { get; set; } = new TileItemAppearance();
        public TileItemAppearance Selected { get; set; } = new TileItemAppearance();
    }

    public class TileBarGroupAppearances
    {
        public AppearanceObject Normal { get; set; } = new AppearanceObject();
        public AppearanceObject Selected { get; set; } = new AppearanceObject();
    }

    public class TileItemElement
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public TileItemContentAlignment TextAlignment { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public TileItemAppearances Appearance { get; } = new TileItemAppearances();
    }

    public class TileBarItem : TileItem { }

    /// <summary>A group's tiles; a change lays its bar out again.</summary>
    public class TileBarItemCollection : Collection<TileItem>
    {
        private readonly TileBarGroup m_group;
        internal TileBarItemCollection(TileBarGroup Group) { m_group = Group; }
        public void AddRange(TileItem[] Tiles) { foreach (TileItem i in Tiles) Add(i); }
        protected override void InsertItem(int index, TileItem item) { base.InsertItem(index, item); m_group.Bar?.Relayout(); }
        protected override void ClearItems() { base.ClearItems(); m_group.Bar?.Relayout(); }
    }

    public class TileBarGroup
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public Size TileSize { get; set; }
        public TileBarGroupAppearances Appearance { get; set; } = new TileBarGroupAppearances();
        public TileItemAppearances AppearanceItem { get; } = new TileItemAppearances();
        public TileBarItemCollection Items { get; }
        internal TileBar Bar;
        public TileBarGroup() { Items = new TileBarItemCollection(this); }
    }

    public class TileBarDragAndDropOptions
    {
        public TileItemDragControlDraw DragControlDraw { get; set; }
    }

    public class TileBar : FlowLayoutPanel
    {
        public TileBar()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
            Groups = new TileBarGroupCollection(this);
        }

        public TileBarGroupCollection Groups { get; }
        public TileItem Template { get; } = new TileItem();
        public List<TileItemElement> Elements { get; } = new List<TileItemElement>();
        public AppearanceObject AppearanceGroupText { get; } = new AppearanceObject();
        public TileBarDragAndDropOptions OptionsDragAndDrop { get; } = new TileBarDragAndDropOptions();
        public bool AllowDragTileGroups { get; set; }
        /// <summary>
        /// This stub only stores it, so tiles cannot be dragged here, unlike DevExpress, where this
        /// lets the user drag tiles.
        /// </summary>
        public bool AllowDrag { get; set; }
        public bool AllowGlyphSkinning { get; set; }
        public bool AllowItemHover { get; set; }
        public bool AllowSelectedItem { get; set; }
        public bool AllowSwipeScrolling { get; set; }
        public TileControlScrollMode ScrollMode { get; set; }
        public TileItemSelectionUnit SelectionUnit { get; set; }
        /// <summary>
        /// Changing this, or a tile's text, image or colour, shows nothing new until a group or
        /// tile is added or removed, unlike DevExpress, which redraws at once.
        /// </summary>
        public bool ShowGroupText { get; set; } = true;
        public bool ShowScrollButtons { get; set; }

        public event TileItemEventHandler ItemClick;

        /// <summary>Every tile of every group.</summary>
        public List<TileItem> Items
        {
            get { var all = new List<TileItem>(); foreach (TileBarGroup g in Groups) all.AddRange(g.Items); return all; }
        }

        /// <summary>The tile at a point of the bar, or null.</summary>
        public TileItem ItemAt(Point Pt)
        {
            return Items.Find(i => i.Button.Parent == this && i.Button.Bounds.Contains(Pt));
        }

        public TileBarViewInfo CalcViewInfo() { return new TileBarViewInfo(); }

        public void PerformItemClick(TileItem Item) { ItemClick?.Invoke(this, new TileItemEventArgs(Item)); }

        /// <summary>Shows the groups' captions and tiles again.</summary>
        internal void Relayout()
        {
            SuspendLayout();
            Controls.Clear();
            foreach (TileBarGroup g in Groups)
            {
                if (ShowGroupText && !string.IsNullOrEmpty(g.Text))
                    Controls.Add(new Label { Text = g.Text, AutoSize = true });
                foreach (TileItem i in g.Items)
                {
                    TileItem item = i;
                    item.Button.Text = item.Text;
                    item.Button.Image = item.ImageOptions.Image;
                    item.Button.BackColor = item.BackColor.IsEmpty ? Template.BackColor : item.BackColor;
                    item.Button.Size = g.TileSize.IsEmpty ? new Size(Width - 25, 40) : g.TileSize;
                    item.Button.Click -= OnTileClick;
                    item.Button.Click += OnTileClick;
                    item.Button.Tag = item;
                    Controls.Add(item.Button);
                }
            }
            ResumeLayout();
        }

        private void OnTileClick(object sender, EventArgs e) { PerformItemClick((TileItem)((Button)sender).Tag); }

        protected override void OnLayout(LayoutEventArgs levent) { base.OnLayout(levent); }
    }

    public class TileBarViewInfo
    {
        /// <summary>The tile's bounds on the bar.</summary>
        public TileItemViewInfo FindItemView(TileItem Item) { return new TileItemViewInfo { Bounds = Item.Button.Bounds }; }
    }

    /// <summary>The bar's groups; a change lays the bar out again.</summary>
    public class TileBarGroupCollection : Collection<TileBarGroup>
    {
        private readonly TileBar m_bar;
        internal TileBarGroupCollection(TileBar Bar) { m_bar = Bar; }
        protected override void InsertItem(int index, TileBarGroup item) { item.Bar = m_bar; base.InsertItem(index, item); m_bar.Relayout(); }
        protected override void RemoveItem(int index) { this[index].Bar = null; base.RemoveItem(index); m_bar.Relayout(); }
        protected override void ClearItems() { foreach (TileBarGroup g in this) g.Bar = null; base.ClearItems(); m_bar.Relayout(); }
    }
}
