// Stand-in for the DevExpress tile control family's shared types (DevExpress.XtraEditors: TileItem, the tile click
// event, view info and option enums; DevExpress WinForms suite, not served here). A tile is a button laid out by
// its bar (see XtraBars/Navigation/TileBar.cs).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public enum TileItemContentAlignment { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum TileItemDragControlDraw { Default, Border, Content }
    public enum TileControlScrollMode { Default, None, ScrollBar, ScrollButtons }
    public enum TileItemSelectionUnit { Default, Item, Group }

    /// <summary>A tile: its elements' texts on a button; Tag holds the caller's data.</summary>
    public class TileItem
    {
        internal readonly Button Button = new Button { FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.TopLeft };
        public object Tag { get; set; }
        public Color BackColor { get; set; }
        public TileItemImageOptions ImageOptions { get; } = new TileItemImageOptions();
        public System.Collections.Generic.List<XtraBars.Navigation.TileItemElement> Elements { get; } = new System.Collections.Generic.List<XtraBars.Navigation.TileItemElement>();
        public string Text { get { return string.Join(Environment.NewLine, Elements.ConvertAll(e => e.Text).FindAll(t => !string.IsNullOrEmpty(t))); } }
    }

    public class TileItemImageOptions
    {
        public Image Image { get; set; }
        public Size ImageSize { get; set; }
    }

    public class TileItemEventArgs : EventArgs
    {
        public TileItemEventArgs(TileItem Item) { this.Item = Item; }
        public TileItem Item { get; }
    }
    public delegate void TileItemEventHandler(object sender, TileItemEventArgs e);

    /// <summary>Where a tile is drawn.</summary>
    public class TileItemViewInfo
    {
        public Rectangle Bounds { get; set; }
    }
}
