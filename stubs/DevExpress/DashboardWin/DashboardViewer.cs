// Stand-in for DevExpress.DashboardWin.DashboardViewer (DevExpress Dashboard, an engine, not
// rebuilt): it shows a dashboard read from XML (DevExpress.DashboardCommon.Dashboard.FromXml): each
// item in turn, a Text as a label, an Image as a picture, a Grid as the rows of its data source,
// which DataLoading fills. Right-click raises PopupMenuShowing and shows the menu. The designer is
// not rebuilt: ShowDesignerDialog changes nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.DashboardCommon;
using DevExpress.XtraBars;

namespace DevExpress.DashboardWin
{
    public enum DashboardMenuType { Viewer, Designer }
    public enum EmptyDashboardAction { None, DesignDashboard }
    public enum RenderMode { Auto, Synchronous, Asynchronous }

    public class LayoutControlItem
    {
        public string Name { get; set; }
        public Control Control { get; set; }
    }

    public class DashboardLayout : IEnumerable<LayoutControlItem>
    {
        internal readonly List<LayoutControlItem> Items = new List<LayoutControlItem>();
        public LayoutControlItem FindItemFromName(string name) { return Items.FirstOrDefault(i => i.Name == name); }
        public IEnumerator<LayoutControlItem> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A text item of the dashboard.</summary>
    public class LabelControl : XtraEditors.LabelControl { }

    public class DashboardLayoutImageControl : PictureBox
    {
        private XtraPrinting.ImageSourceImage m_img;
        public ImageSizeMode ImageSizeMode
        {
            get { return SizeMode == PictureBoxSizeMode.AutoSize ? ImageSizeMode.AutoSize : ImageSizeMode.Zoom; }
            set { SizeMode = value == ImageSizeMode.AutoSize ? PictureBoxSizeMode.AutoSize : PictureBoxSizeMode.Zoom; }
        }
        public XtraPrinting.ImageSourceImage Img { get { return m_img; } set { m_img = value; Image = value?.Image; } }
    }

    public class DashboardPopupMenu : PopupMenu
    {
        public BarItemLink[] GetShortLinks() { return ItemLinks.ToArray(); }
    }

    public class DashboardPopupMenuShowingEventArgs : EventArgs
    {
        public DashboardMenuType MenuType { get; set; }
        public DashboardPopupMenu Menu { get; set; }
    }
    public delegate void DashboardPopupMenuShowingEventHandler(object sender, DashboardPopupMenuShowingEventArgs e);

    public class DataLoadingEventArgs : EventArgs
    {
        public string DataSourceName { get; set; }
        public object Data { get; set; }
    }
    public delegate void DataLoadingEventHandler(object sender, DataLoadingEventArgs e);

    public class DesignerToolbar
    {
        public object MenuManager { get; set; }
    }

    /// <summary>The designer window; none is open (the designer is not rebuilt).</summary>
    public static class DashboardDesign
    {
        public static object Instance { get { return null; } }
    }

    /// <summary>Keeps the viewer menu's bar items up to date with the viewer.</summary>
    public class DashboardViewerController
    {
        private readonly PopupMenu m_menu;
        public DashboardViewerController(PopupMenu menu, Native.DashboardGridViewVariable variable) { m_menu = menu; }
        /// <summary>Each of the menu's items shows unless it was set never to.</summary>
        public void UpdateBarComponent()
        {
            foreach (BarItemLink link in m_menu.ItemLinks)
                if (link.Item.Visibility != BarItemVisibility.Never)
                    link.Item.Visibility = BarItemVisibility.Always;
        }
    }

    public class DashboardViewer : Panel, ISupportInitialize
    {
        private readonly FlowLayoutPanel m_items = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
        private readonly DashboardPopupMenu m_menu = new DashboardPopupMenu();

        public DashboardViewer() { Controls.Add(m_items); m_items.MouseUp += OnMouseUpItems; }
        public DashboardViewer(IContainer container) : this() { container?.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Setting this loads nothing in this stub, unlike DevExpress, where setting
        /// DashboardSource loads that dashboard into the viewer.
        /// </summary>
        public string DashboardSource { get; set; }
        public Dashboard Dashboard { get; private set; } = new Dashboard();
        public DashboardLayout Layout { get; private set; } = new DashboardLayout();
        public EmptyDashboardAction EmptyDashboardAction { get; set; }
        public RenderMode RenderMode { get; set; }
        public DesignerToolbar DesignerToolbar { get; } = new DesignerToolbar();

        public event DashboardPopupMenuShowingEventHandler PopupMenuShowing;
        public event DataLoadingEventHandler DataLoading;

        public void LoadDashboard(Stream stream)
        {
            if (stream.CanSeek)
                stream.Position = 0;
            Dashboard = Dashboard.FromXml(XDocument.Load(stream));
            Layout = new DashboardLayout();
            m_items.Controls.Clear();
            foreach (DashboardItem item in Dashboard.Items)
            {
                Control ctl;
                switch (item.Type)
                {
                    // This stub puts no picture from the item into this control, so it stays
                    // empty, whereas DevExpress shows the image item's picture.
                    case "Image": ctl = new DashboardLayoutImageControl { Size = new Size(120, 80) }; break;
                    case "Grid": ctl = new DataGridView { ReadOnly = true, AllowUserToAddRows = false, Width = 600, Height = 200, Tag = item.DataSource }; break;
                    // Any other item type, charts and pivots included, shows here only as a label
                    // of its Text, unlike DevExpress, which draws each kind of item.
                    default: ctl = new LabelControl { Text = item.Text, AutoSize = true }; break;
                }
                ctl.Name = item.Name;
                Layout.Items.Add(new LayoutControlItem { Name = item.Name, Control = ctl });
                m_items.Controls.Add(ctl);
            }
            ReloadData(false);
        }

        /// <summary>Asks DataLoading for each data source's data and shows it in the grids.</summary>
        public void ReloadData(bool allowCache)
        {
            foreach (DataSourceBase ds in Dashboard.DataSources.OfType<DataSourceBase>())
            {
                var e = new DataLoadingEventArgs { DataSourceName = ds.Name, Data = ds.Data };
                DataLoading?.Invoke(this, e);
                ds.Data = e.Data;
            }
            foreach (DataGridView grid in m_items.Controls.OfType<DataGridView>())
                grid.DataSource = (Dashboard.DataSources.FirstOrDefault(d => d.Name == (string)grid.Tag) as DataSourceBase)?.Data;
        }

        public DialogResult ShowDesignerDialog() { return DialogResult.Cancel; }

        private void OnMouseUpItems(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            var args = new DashboardPopupMenuShowingEventArgs { MenuType = DashboardMenuType.Viewer, Menu = m_menu };
            PopupMenuShowing?.Invoke(this, args);
            m_menu.ShowPopup(m_items.PointToScreen(e.Location));
        }
    }
}

namespace DevExpress.DashboardWin.Native
{
    /// <summary>The viewer's grid view variable of its menu controller; it carries nothing here.</summary>
    public class DashboardGridViewVariable
    {
        public DashboardGridViewVariable(object view, object owner) { }
    }
}
