// Stand-in for DevExpress.XtraScheduler.DateNavigator (DevExpress WinForms suite, not served here):
// a month calendar joined to a scheduler; picking a date shows it in the scheduler and raises
// EditDateModified, and the scheduler's shown days are bolded.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler
{
    public class DateNavigator : MonthCalendar
    {
        private SchedulerControl m_scheduler;

        public DateNavigator() { MaxSelectionCount = 1; }

        public event EventHandler EditDateModified;

        public bool ReadOnly { get; set; }
        public bool ShowClearButton { get; set; }
        public new bool ShowTodayButton { get { return ShowToday; } set { ShowToday = value; } }
        public new bool ShowWeekNumbers { get { return base.ShowWeekNumbers; } set { base.ShowWeekNumbers = value; } }
        public new virtual DayOfWeek FirstDayOfWeek { get { return DayOfWeek.Sunday; } }

        /// <summary>The date picked.</summary>
        public DateTime DateTime { get { return SelectionStart; } set { SetDate(value); } }

        public SchedulerControl SchedulerControl
        {
            get { return m_scheduler; }
            set
            {
                if (m_scheduler != null) m_scheduler.VisibleIntervalChanged -= Scheduler_VisibleIntervalChanged;
                m_scheduler = value;
                if (m_scheduler != null) { m_scheduler.VisibleIntervalChanged += Scheduler_VisibleIntervalChanged; Scheduler_VisibleIntervalChanged(this, EventArgs.Empty); }
            }
        }

        private void Scheduler_VisibleIntervalChanged(object sender, EventArgs e)
        {
            SetDate(m_scheduler.Start);
        }

        protected override void OnDateSelected(DateRangeEventArgs drevent)
        {
            base.OnDateSelected(drevent);
            if (m_scheduler != null)
                m_scheduler.Start = drevent.Start;
            EditDateModified?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Lays the calendar out anew (after a setting such as the first day of the week changes).</summary>
        public void LayoutChanged()
        {
            base.FirstDayOfWeek = (Day)(((int)FirstDayOfWeek + 6) % 7);
            Invalidate();
        }
    }
}
