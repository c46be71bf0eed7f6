// Stand-in for DevExpress.XtraScheduler.Appointment and its custom fields (DevExpress WinForms
// suite, not served here): one diary entry with its time, texts, label, status, resource and the
// custom fields the code names; an appointment read from a bound row keeps that row.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraScheduler
{
    public enum AppointmentType { Normal, Pattern, Occurrence, ChangedOccurrence, DeletedOccurrence }

    public class CustomFieldCollection
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
        public object this[string name]
        {
            get { object v; return m_values.TryGetValue(name, out v) ? v : null; }
            set { m_values[name] = value; }
        }
    }

    public class Appointment
    {
        public Appointment() : this(AppointmentType.Normal) { }
        public Appointment(AppointmentType type) { Type = type; }

        public AppointmentType Type { get; private set; }
        public object Id { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public TimeSpan Duration { get { return End - Start; } set { End = Start + value; } }
        public bool AllDay { get; set; }
        public string Subject { get; set; } = "";
        public string Description { get; set; } = "";
        public string Location { get; set; } = "";
        public int LabelId { get; set; }
        public int StatusId { get; set; }
        public object ResourceId { get; set; }
        public bool IsRecurring { get { return Type != AppointmentType.Normal; } }
        public CustomFieldCollection CustomFields { get; } = new CustomFieldCollection();
        public object Tag { get; set; }

        /// <summary>The data row the appointment was read from, when its storage is bound.</summary>
        public object GetSourceObject(ISchedulerStorage storage) { return SourceObject; }
        internal object SourceObject;

        public bool IntersectsWith(TimeInterval interval) { return Start < interval.End && interval.Start < End; }
        public TimeInterval CreateInterval() { return new TimeInterval(Start, End); }
    }
}
