// Stand-in for DevExpress.XtraScheduler.Drawing's custom-draw types (DevExpress WinForms suite, not
// served here): the time cell and appointment that a handler may paint itself (Handled) or leave to
// the scheduler's plain painting.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraScheduler.Drawing
{
    public class SchedulerViewCellBase
    {
        public TimeInterval Interval { get; internal set; }
        public Resource Resource { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class TimeCell : SchedulerViewCellBase
    {
        public bool IsWorkTime { get; internal set; }
    }

    public class AppointmentViewInfo
    {
        public Appointment Appointment { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public Resource Resource { get; internal set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string DisplayText { get; set; }
    }
}

namespace DevExpress.XtraScheduler
{
    using DevExpress.XtraScheduler.Drawing;

    public class CustomDrawObjectEventArgs : EventArgs
    {
        public CustomDrawObjectEventArgs(object objectInfo, Graphics graphics, Rectangle bounds)
        {
            ObjectInfo = objectInfo; Graphics = graphics; Bounds = bounds; Cache = new GraphicsCache(graphics);
        }
        public object ObjectInfo { get; }
        public Graphics Graphics { get; }
        public GraphicsCache Cache { get; }
        public Rectangle Bounds { get; }
        public bool Handled { get; set; }
    }
    public delegate void CustomDrawObjectEventHandler(object sender, CustomDrawObjectEventArgs e);

    public class AppointmentViewInfoCustomizingEventArgs : EventArgs
    {
        public AppointmentViewInfoCustomizingEventArgs(AppointmentViewInfo info) { ViewInfo = info; }
        public AppointmentViewInfo ViewInfo { get; }
    }
    public delegate void AppointmentViewInfoCustomizingEventHandler(object sender, AppointmentViewInfoCustomizingEventArgs e);
}
