// Stand-in for DevExpress.XtraScheduler.Outlook's synchronizing event args (DevExpress WinForms suite,
// not served here): the appointment and the Outlook calendar item of one step of an exchange.
using DevExpress.XtraScheduler.Outlook.Interop;

namespace DevExpress.XtraScheduler.Outlook
{
    public class OutlookAppointmentSynchronizingEventArgs : AppointmentSynchronizingEventArgs
    {
        /// <summary>The Outlook item; null when the appointment has none yet.</summary>
        public _AppointmentItem OutlookAppointment { get; set; }
    }
}
