// Stand-in for the event arguments and handlers of DevExpress.XtraScheduler (DevExpress WinForms
// suite, not served here): the storage's and the scheduler's events that the code handles.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.XtraScheduler
{
    public class PersistentObjectCancelEventArgs : CancelEventArgs
    {
        public PersistentObjectCancelEventArgs(object obj) { Object = obj; }
        public object Object { get; }
    }
    public delegate void PersistentObjectCancelEventHandler(object sender, PersistentObjectCancelEventArgs e);

    public class PersistentObjectsEventArgs : EventArgs
    {
        public PersistentObjectsEventArgs(params object[] objects) { Objects = new List<object>(objects); }
        public List<object> Objects { get; }
    }
    public delegate void PersistentObjectsEventHandler(object sender, PersistentObjectsEventArgs e);

    public class FetchAppointmentsEventArgs : EventArgs
    {
        public FetchAppointmentsEventArgs(TimeInterval interval) { Interval = interval; }
        public TimeInterval Interval { get; }
        public bool ForceReloadAppointments { get; set; }
    }
    public delegate void FetchAppointmentsEventHandler(object sender, FetchAppointmentsEventArgs e);

    public class AppointmentOperationEventArgs : EventArgs
    {
        public AppointmentOperationEventArgs(Appointment apt) { Appointment = apt; }
        public Appointment Appointment { get; }
        public bool Allow { get; set; } = true;
    }
    public delegate void AppointmentOperationEventHandler(object sender, AppointmentOperationEventArgs e);

    public class AppointmentFormEventArgs : EventArgs
    {
        public AppointmentFormEventArgs(Appointment apt) { Appointment = apt; }
        public Appointment Appointment { get; }
        public bool Handled { get; set; }
        public bool ReadOnly { get; set; }
        public System.Windows.Forms.DialogResult DialogResult { get; set; }
    }
    public delegate void AppointmentFormEventHandler(object sender, AppointmentFormEventArgs e);

    public class ActiveViewChangingEventArgs : CancelEventArgs
    {
        public ActiveViewChangingEventArgs(SchedulerViewType oldView, SchedulerViewType newView) { OldView = oldView; NewView = newView; }
        public SchedulerViewType OldView { get; }
        public SchedulerViewType NewView { get; }
    }
    public delegate void ActiveViewChangingEventHandler(object sender, ActiveViewChangingEventArgs e);

    public class AppointmentImagesEventArgs : EventArgs
    {
        public AppointmentImagesEventArgs(Appointment apt) { Appointment = apt; }
        public Appointment Appointment { get; }
        public List<System.Drawing.Image> ImageInfoList { get; } = new List<System.Drawing.Image>();
    }
    public delegate void AppointmentImagesEventHandler(object sender, AppointmentImagesEventArgs e);

    public enum SchedulerMenuItemId { DefaultMenu, AppointmentMenu, RulerMenu }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(System.Windows.Forms.ContextMenuStrip menu, SchedulerMenuItemId id) { Menu = menu; MenuId = id; }
        /// <summary>The menu to show; a handler may fill it or put another in its place.</summary>
        public System.Windows.Forms.ContextMenuStrip Menu { get; set; }
        public SchedulerMenuItemId MenuId { get; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}
