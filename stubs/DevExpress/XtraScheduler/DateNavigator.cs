// Stand-in for DevExpress.XtraScheduler.DateNavigator (DevExpress WinForms suite, not served here):
// a month calendar joined to a scheduler. It draws the month itself (Mono's MonthCalendar shows no
// days here, and keeps its host form after the form is disposed): a header with the month and the
// previous and next arrows, then a row a week. Clicking a day shows it in the scheduler and raises
// EditDateModified; the scheduler's shown days are marked.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler
{
    public class DateNavigator : Control
    {
        private const int HeaderHeight = 22;
        private SchedulerControl m_scheduler;
        private DateTime m_month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        private DateTime m_date = DateTime.Today;

        public DateNavigator()
        {
            DoubleBuffered = true;
            Size = SingleMonthSize;
        }

        public event EventHandler EditDateModified;

        public bool ReadOnly { get; set; }
        public bool ShowClearButton { get; set; }
        public bool ShowTodayButton { get; set; }
        public bool ShowWeekNumbers { get; set; }
        public virtual DayOfWeek FirstDayOfWeek { get { return DayOfWeek.Sunday; } }
        public Size SingleMonthSize { get { return new Size(7 * 26 + 4, HeaderHeight + 7 * 18 + 4); } }

        /// <summary>The date picked; its month is the one shown.</summary>
        public DateTime DateTime
        {
            get { return m_date; }
            set { m_date = value.Date; m_month = new DateTime(m_date.Year, m_date.Month, 1); Invalidate(); }
        }

        public SchedulerControl SchedulerControl
        {
            get { return m_scheduler; }
            set
            {
                if (m_scheduler != null) m_scheduler.VisibleIntervalChanged -= Scheduler_VisibleIntervalChanged;
                m_scheduler = value;
                if (m_scheduler != null) { m_scheduler.VisibleIntervalChanged += Scheduler_VisibleIntervalChanged; DateTime = m_scheduler.Start; }
            }
        }

        private void Scheduler_VisibleIntervalChanged(object sender, EventArgs e) { DateTime = m_scheduler.Start; }

        /// <summary>Lays the calendar out anew (after a setting such as the first day of the week changes).</summary>
        public void LayoutChanged() { Invalidate(); }

        private SizeF Cell { get { return new SizeF((Width - 4) / 7f, (Height - HeaderHeight - 4) / 7f); } }

        /// <summary>The first day in the grid: the week's first day on or before the 1st.</summary>
        private DateTime FirstShown { get { return m_month.AddDays(-(((int)m_month.DayOfWeek - (int)FirstDayOfWeek + 7) % 7)); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            SizeF cell = Cell;
            using (var font = new Font(Font.FontFamily, 8f))
            using (var bold = new Font(font, FontStyle.Bold))
            {
                g.FillRectangle(SystemBrushes.ActiveCaption, 0, 0, Width, HeaderHeight);
                var centre = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                g.DrawString("<", bold, SystemBrushes.ActiveCaptionText, new RectangleF(0, 0, 20, HeaderHeight), centre);
                g.DrawString(">", bold, SystemBrushes.ActiveCaptionText, new RectangleF(Width - 20, 0, 20, HeaderHeight), centre);
                g.DrawString(m_month.ToString("MMMM yyyy"), bold, SystemBrushes.ActiveCaptionText, new RectangleF(0, 0, Width, HeaderHeight), centre);
                for (int d = 0; d < 7; d++)
                {
                    string name = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames[((int)FirstDayOfWeek + d) % 7];
                    g.DrawString(name.Substring(0, Math.Min(2, name.Length)), font, Brushes.Gray, new RectangleF(2 + d * cell.Width, HeaderHeight, cell.Width, cell.Height), centre);
                }
                TimeInterval shown = m_scheduler?.ActiveView.GetVisibleInterval();
                for (int i = 0; i < 42; i++)
                {
                    DateTime day = FirstShown.AddDays(i);
                    var r = new RectangleF(2 + (i % 7) * cell.Width, HeaderHeight + (1 + i / 7) * cell.Height, cell.Width, cell.Height);
                    if (shown != null && shown.Contains(day))
                        g.FillRectangle(SystemBrushes.Highlight, r);
                    Brush brush = shown != null && shown.Contains(day) ? SystemBrushes.HighlightText : day.Month == m_month.Month ? Brushes.Black : Brushes.Gray;
                    g.DrawString(day.Day.ToString(), day == DateTime.Today ? bold : font, brush, r, centre);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < HeaderHeight)
            {
                if (e.X < 20) m_month = m_month.AddMonths(-1);
                else if (e.X > Width - 20) m_month = m_month.AddMonths(1);
                Invalidate();
                return;
            }
            SizeF cell = Cell;
            int row = (int)((e.Y - HeaderHeight) / cell.Height) - 1, col = (int)((e.X - 2) / cell.Width);
            if (row >= 0 && row < 6 && col >= 0 && col < 7)
                SelectDate(FirstShown.AddDays(row * 7 + col));
        }

        /// <summary>Picks a day as a click does: the scheduler shows it and EditDateModified is raised.</summary>
        public void SelectDate(DateTime date)
        {
            DateTime = date;
            if (m_scheduler != null)
                m_scheduler.Start = date;
            EditDateModified?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Invalidate(); }
    }
}
