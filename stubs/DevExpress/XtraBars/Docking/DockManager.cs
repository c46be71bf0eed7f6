// Stand-in for DevExpress.XtraBars.Docking (DevExpress WinForms suite, not served here): a dock
// manager that adds panels docked to the sides of its form; each panel holds a ControlContainer.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public class DockManager : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public DockManager() { }
        public DockManager(IContainer container) { container?.Add(this); }

        public ContainerControl Form { get; set; }
        public List<DockPanel> Panels { get; } = new List<DockPanel>();
        public BarAndDockingController Controller { get; set; }
        /// <summary>How the panels slide in and out (the stand-in's panels show at once).</summary>
        public DockingController DockController { get; } = new DockingController();

        /// <summary>Panels may be moved and docked only while the manager is enabled.</summary>
        public bool Enabled { get; private set; } = true;
        public void SetEnabled(bool enabled) { Enabled = enabled; foreach (DockPanel p in Panels) p.Enabled = enabled; }

        public DockPanel AddPanel(DockingStyle dock)
        {
            var panel = new DockPanel { Dock = dock == DockingStyle.Float ? DockStyle.None : (DockStyle)dock };
            Panels.Add(panel);
            panel.DockManager = this;
            Form?.Controls.Add(panel);
            return panel;
        }

        /// <summary>Takes a floating panel off its form, as dragging it away does.</summary>
        public void RemoveFloatingPageViaDrag(DockPanel panel)
        {
            if (panel == null) return;
            Panels.Remove(panel);
            panel.Parent?.Controls.Remove(panel);
        }
    }

    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = DockStyle.Fill; }
    }

    public class DockPanel : Panel
    {
        public DockPanel() { ControlContainer = new ControlContainer(); Controls.Add(ControlContainer); }
        public ControlContainer ControlContainer { get; }
        public System.Guid ID { get; set; }
        /// <summary>The manager that added the panel.</summary>
        public DockManager DockManager { get; internal set; }
        /// <summary>The form that the panel is docked in.</summary>
        public Form MdiForm { get { return FindForm(); } }
        /// <summary>Hides the panel and raises ClosedPanel.</summary>
        public void Close() { Visible = false; ClosedPanel?.Invoke(this, new DockPanelEventArgs(this)); }
        public event DockPanelEventHandler ClosedPanel;

        /// <summary>How long Flash highlights the panel, in milliseconds.</summary>
        public int FlashTimes { get; set; } = 500;

        /// <summary>Highlights the panel for FlashTimes milliseconds, to draw the eye to it.</summary>
        public void Flash()
        {
            System.Drawing.Color back = BackColor;
            BackColor = System.Drawing.SystemColors.Highlight;
            var timer = new Timer { Interval = System.Math.Max(1, FlashTimes) };
            timer.Tick += (s, e) => { timer.Dispose(); BackColor = back; };
            timer.Start();
        }
    }

    public class AutoHideContainer : Panel { }
}
