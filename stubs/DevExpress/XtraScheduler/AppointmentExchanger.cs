// Stand-in for DevExpress.XtraScheduler's appointment exchangers (DevExpress WinForms suite, not
// served here): the Outlook import and export synchronizers of a scheduler storage and their event
// args. They exchange the storage's appointments with the Outlook calendar stand-in
// (Outlook.Interop.OutlookCalendar); an appointment and an Outlook item are paired through the
// appointment's custom field OutlookEntryID.
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraScheduler.Outlook;
using DevExpress.XtraScheduler.Outlook.Interop;

namespace DevExpress.XtraScheduler
{
    public class AppointmentSynchronizingEventArgs : CancelEventArgs
    {
        public Appointment Appointment { get; set; }
    }
    public delegate void AppointmentSynchronizingEventHandler(object sender, AppointmentSynchronizingEventArgs e);

    public class AppointmentSynchronizedEventArgs : EventArgs
    {
        public Appointment Appointment { get; set; }
    }
    public delegate void AppointmentSynchronizedEventHandler(object sender, AppointmentSynchronizedEventArgs e);

    public class ExchangeExceptionEventArgs : EventArgs
    {
        public ExchangeExceptionEventArgs(Exception e) { OriginalException = e; }
        public Exception OriginalException { get; }
        public bool Handled { get; set; }
    }
    public delegate void ExchangeExceptionEventHandler(object sender, ExchangeExceptionEventArgs e);

    public abstract class AppointmentExchanger
    {
        public const string OutlookEntryIdField = "OutlookEntryID";

        protected AppointmentExchanger(SchedulerStorage storage) { Storage = storage; }
        public SchedulerStorage Storage { get; }
        protected bool Terminated { get; private set; }

        public event ExchangeExceptionEventHandler OnException;

        /// <summary>Stops the exchange after the item at hand.</summary>
        public void Terminate() { Terminated = true; }

        /// <summary>An item that fails goes to OnException; unhandled, the exception is thrown on.</summary>
        protected void Guard(Action work)
        {
            try { work(); }
            catch (Exception ex)
            {
                var args = new ExchangeExceptionEventArgs(ex);
                OnException?.Invoke(this, args);
                if (!args.Handled)
                    throw;
            }
        }
    }

    public abstract class AppointmentSynchronizer : AppointmentExchanger
    {
        protected AppointmentSynchronizer(SchedulerStorage storage) : base(storage) { }

        public event AppointmentSynchronizingEventHandler AppointmentSynchronizing;
        public event AppointmentSynchronizedEventHandler AppointmentSynchronized;

        /// <summary>Asks the handlers first; false when one cancels the item.</summary>
        protected bool Synchronizing(Appointment apt, _AppointmentItem item)
        {
            var args = new OutlookAppointmentSynchronizingEventArgs { Appointment = apt, OutlookAppointment = item };
            AppointmentSynchronizing?.Invoke(this, args);
            return !args.Cancel;
        }

        protected void Synchronized(Appointment apt) { AppointmentSynchronized?.Invoke(this, new AppointmentSynchronizedEventArgs { Appointment = apt }); }

        public abstract void Synchronize();
    }

    /// <summary>Brings each Outlook calendar item into the storage: a new appointment, or its paired one updated.</summary>
    public class AppointmentImportSynchronizer : AppointmentSynchronizer
    {
        public AppointmentImportSynchronizer(SchedulerStorage storage) : base(storage) { }

        public override void Synchronize()
        {
            foreach (_AppointmentItem item in OutlookCalendar.Items.ToList())
            {
                if (Terminated)
                    break;
                Guard(() =>
                {
                    Appointment apt = Storage.Appointments.Items.FirstOrDefault(a => Equals(a.CustomFields[OutlookEntryIdField], item.EntryID));
                    if (!Synchronizing(apt, item))
                        return;
                    bool added = apt == null;
                    if (added)
                        apt = Storage.CreateAppointment(AppointmentType.Normal);
                    // This stub copies only the subject, start, end, location and body from the
                    // Outlook item, unlike DevExpress's Outlook importer, which also carries over
                    // other properties such as the all-day flag and recurrence.
                    apt.Subject = item.Subject;
                    apt.Start = item.Start;
                    apt.End = item.End;
                    apt.Location = item.Location;
                    apt.Description = item.Body;
                    apt.CustomFields[OutlookEntryIdField] = item.EntryID;
                    if (added)
                        Storage.Appointments.Add(apt);
                    Synchronized(apt);
                });
            }
        }
    }

    /// <summary>Writes each appointment of the storage to the Outlook calendar: a new item, or its paired one updated.</summary>
    public class AppointmentExportSynchronizer : AppointmentSynchronizer
    {
        public AppointmentExportSynchronizer(SchedulerStorage storage) : base(storage) { }

        public override void Synchronize()
        {
            foreach (Appointment apt in Storage.Appointments.Items)
            {
                if (Terminated)
                    break;
                Guard(() =>
                {
                    _AppointmentItem item = OutlookCalendar.Items.FirstOrDefault(i => Equals(i.EntryID, apt.CustomFields[OutlookEntryIdField]));
                    if (!Synchronizing(apt, item))
                        return;
                    if (item == null)
                        item = new _AppointmentItem();
                    // As on import, this stub writes only the subject, start, end, location and
                    // description to the Outlook item, unlike DevExpress's exporter, which also
                    // carries other appointment properties such as the all-day flag and
                    // recurrence.
                    item.Subject = apt.Subject;
                    item.Start = apt.Start;
                    item.End = apt.End;
                    item.Location = apt.Location;
                    item.Body = apt.Description;
                    item.Save();
                    apt.CustomFields[OutlookEntryIdField] = item.EntryID;
                    Synchronized(apt);
                });
            }
        }
    }

    public static class OutlookExchangeStorageExtensions
    {
        public static AppointmentImportSynchronizer CreateOutlookImportSynchronizer(this SchedulerStorage storage) { return new AppointmentImportSynchronizer(storage); }
        public static AppointmentExportSynchronizer CreateOutlookExportSynchronizer(this SchedulerStorage storage) { return new AppointmentExportSynchronizer(storage); }
    }
}
