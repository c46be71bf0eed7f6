// Stand-in for DevExpress.XtraScheduler.TimeInterval (DevExpress WinForms suite, not served here):
// a start and an end, with overlap and containment.
using System;

namespace DevExpress.XtraScheduler
{
    public class TimeInterval
    {
        public TimeInterval() { }
        public TimeInterval(DateTime start, DateTime end) { Start = start; End = end; }
        public TimeInterval(DateTime start, TimeSpan duration) : this(start, start + duration) { }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public TimeSpan Duration { get { return End - Start; } }
        public bool AllDay { get; set; }

        public bool IntersectsWith(TimeInterval other) { return Start < other.End && other.Start < End; }
        public bool Contains(TimeInterval other) { return Start <= other.Start && other.End <= End; }
        public bool Contains(DateTime date) { return Start <= date && date < End; }
        public override string ToString() { return Start + " - " + End; }
    }
}
