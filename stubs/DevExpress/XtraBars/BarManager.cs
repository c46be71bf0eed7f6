// Stand-in for DevExpress.XtraBars.BarManager and its bars (DevExpress WinForms suite, not served
// here): the manager keeps a form's bars and bar items; its dock controls are the form's edges
// where bars stand.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    [System.Flags]
    public enum BarPaintStyleKind { Standard = 0, Caption = 1 }

    public class Bar
    {
        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarPaintStyleKind PaintStyleKind { get; set; }
        public bool Visible { get; set; } = true;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public bool CanFloat { get; set; } = true;
        public BarDockStyle DockStyle { get; set; }
        /// <summary>The bar's item links as the designer lists them.</summary>
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarOptions OptionsBar { get; } = new BarOptions();
    }

    public class BarsCollection : List<Bar> { }

    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { }
        public BarManager(IContainer container) { container?.Add(this); }

        public BarsCollection Bars { get; } = new BarsCollection();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public RibbonBarItems Items { get; } = new RibbonBarItems();
        public Control Form { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public BarAndDockingController Controller { get; set; }
        /// <summary>The bars are set up as they are added, so there is nothing left to set up.</summary>
        public void ForceInitialize() { }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
