// Stand-in for DevExpress.XtraBars.PopupMenu and its kin (DevExpress WinForms suite, not served
// here): a menu of bar item links, shown as a WinForms ContextMenuStrip.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public class PopupMenu : Component, ISupportInitialize
    {
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }

        public PopupMenu() { }
        public PopupMenu(IContainer container) { container?.Add(this); }
        public PopupMenu(BarManager manager) { Manager = manager; }
        public BarManager Manager { get; set; }
        public object Tag { get; set; }
        public void ClearLinks() { ItemLinks.Clear(); }

        public event CancelEventHandler BeforePopup;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }
        public string Name { get; set; }
        /// <summary>A caption over the menu's items (MenuCaption), shown as its first, disabled line.</summary>
        public bool ShowCaption { get; set; }
        public string MenuCaption { get; set; }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { foreach (BarItem item in items) AddItem(item); }

        public void ShowPopup(Point screenPoint)
        {
            var e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            if (e.Cancel) return;
            var menu = new ContextMenuStrip();
            if (ShowCaption && !string.IsNullOrEmpty(MenuCaption))
                menu.Items.Add(new ToolStripMenuItem(MenuCaption) { Enabled = false });
            ItemLinks.FillMenu(menu.Items);
            m_shown = menu;
            menu.Show(screenPoint);
        }

        private ContextMenuStrip m_shown;

        /// <summary>Closes the menu ShowPopup opened.</summary>
        public void HidePopup()
        {
            m_shown?.Close();
            m_shown = null;
        }
    }

    public class PopupControlContainer : Panel
    {
        public RibbonControl Ribbon { get; set; }
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { container?.Add(this); }
    }
}
