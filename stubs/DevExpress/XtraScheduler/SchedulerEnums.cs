// Stand-in for the option enums of DevExpress.XtraScheduler (DevExpress WinForms suite, not served
// here), and the empty namespaces the code names in its using lines.
namespace DevExpress.XtraScheduler
{
    public enum SchedulerViewType { Day, Week, Month, Timeline, WorkWeek, FullWeek, Gantt, Agenda }
    public enum SchedulerGroupType { None, Date, Resource }
    public enum AppointmentConflictsMode { Allowed, Forbidden, Custom }
    public enum UsedAppointmentType { None, Recurring, NonRecurring, All, Custom }
}
namespace DevExpress.XtraScheduler.UI { internal static class NamespaceMarker { } }
namespace DevExpress.XtraScheduler.Services { internal static class NamespaceMarker { } }
namespace DevExpress.XtraScheduler.Exchange { internal static class NamespaceMarker { } }
namespace DevExpress.XtraScheduler.Native { internal static class NamespaceMarker { } }
namespace DevExpress.XtraScheduler.Drawing.Commands { internal static class NamespaceMarker { } }
