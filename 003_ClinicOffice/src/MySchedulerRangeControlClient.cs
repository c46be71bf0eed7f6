using System;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraScheduler;
using System.Windows.Forms;
using System.Drawing;

using System.Linq;
using System.ComponentModel;
using DevExpress.Data;

namespace ClinicOffice
{
    public partial class MySchedulerRangeControlClient : DevExpress.XtraEditors.IRangeControlClient
    {
        //Requests starting and ending intervals of day working hours from the main form for the specified date.
        public del_OnRequestWorkingHours OnRequestWorkingHours;

        //Requests list of appointments from the main form for the specified date.
        public del_OnRequestAppsForDate OnRequestAppsForDate;

        /// <summary>
        /// All three flags start false until something sets them.
        /// </summary>
        bool fScrollEnabled;
        bool m_refreshNeeded;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread through the message loop. The tick
        /// handler can touch the scheduler, navigator and range control directly, but a tick never
        /// fires while that thread is busy.
        /// </summary>
        System.Windows.Forms.Timer m_timerBuffer;
        /// <summary>
        /// This holds a single enum value, not a flags set, so only one pending operation can be
        /// recorded between ticks.
        /// </summary>
        eBufferedOperation m_bufferedOperation;
        bool m_ignoreChangeEvents;
        /// <summary>
        /// Holds DateTime.MinValue until first assigned.
        /// </summary>
        DateTime m_lastNavigatorClick;

        private List<DateTime> m_dates;
        private List<cDayInfo> m_data;

        private MyRangeControl m_rangeControl;
        private SchedulerControl m_scheduler;
        private DateNavigator m_dateNavigator;

        /// <summary>
        /// Null until created. Handlers are looked up in it by key, not by event name.
        /// </summary>
        private EventHandlerList events;
        /// <summary>
        /// Static and matched by reference inside EventHandlerList. One key object serves every
        /// instance, while each instance keeps its own list.
        /// </summary>
        private static readonly object rangeChanged = new object();

        private int DayCount
        {
            get
            {
                return m_dates.Count;
            }
        }

        internal MyRangeControl RangeControl
        {
            get
            {
                return m_rangeControl;
            }
        }

        internal SchedulerControl Scheduler
        {
            get
            {
                return m_scheduler;
            }
        }

        internal ISchedulerStorage Storage
        {
            get
            {
                return m_scheduler.Storage;
            }
        }

        //Summary:
        //    Gets or sets a value that specifies whether a specified time interval is associated
        //    with active status.
        public bool Enabled
        {
            get
            {
                return fScrollEnabled;
            }

            set
            {
                fScrollEnabled = value;
            }
        }

        //Summary:
        //    Gets or sets a value indicating whether to synchronize after refresh.
        //
        //Returns:
        //    true if synchronization is required; otherwise, false.
        public bool SyncAfterRefresh
        {
            get
            {
                return m_syncAfterRefresh;
            }

            set
            {
                m_syncAfterRefresh = value;
            }
        }

        //Summary:
        //    Initializes a new instance of the MySchedulerRangeControlClient class with the
        //    specified range range control, scheduler control and date navigator.
        //
        //Parameters:
        //  aRangeControl:
        //    A MyRangeControl object that is the range control.
        //
        //  aScheduler:
        //    A DevExpress.XtraScheduler.SchedulerControl object representing the assigned
        //    scheduler.
        //
        //  aDateNavigator:
        //    A DevExpress.XtraScheduler.DateNavigator object representing the assigned date
        //    navigator.
        public MySchedulerRangeControlClient(MyRangeControl aRangeControl, SchedulerControl aScheduler, DateNavigator aDateNavigator)
        {
            m_rangeControl = aRangeControl;
            m_scheduler = aScheduler;
            m_dateNavigator = aDateNavigator;
            m_dates = new List<DateTime>();
            m_data = new List<cDayInfo>();
            events = new EventHandlerList();
            fScrollEnabled = true;
            m_timerBuffer = new System.Windows.Forms.Timer { Interval = 100 };
            m_timerBuffer.Tick += m_timerBuffer_Tick;
            m_scheduler.VisibleIntervalChanged += m_scheduler_VisibleIntervalChanged;
            if (m_dateNavigator != null)
                m_dateNavigator.Click += m_dateNavigator_Click;
            m_rangeControl.RangeChanged += m_rangeControl_RangeChanged;
            m_rangeControl.Client = this;
        }

        //Summary:
        //    Handles the timer’s Tick event. Occurs when a buffered refresh operation is finished.
        private void m_timerBuffer_Tick(object sender, EventArgs e)
        {
            m_timerBuffer.Stop();
            eBufferedOperation operation = m_bufferedOperation;
            m_bufferedOperation = eBufferedOperation.None;
            if (operation == eBufferedOperation.RefreshData)
                internal_RefreshData();
            if (operation == eBufferedOperation.SyncToScheduler || (operation == eBufferedOperation.RefreshData && SyncAfterRefresh))
                internal_SyncToScheduler();
        }

        //Summary:
        //    Raises data refresh routines.
        public void RefreshData()
        {
            m_refreshNeeded = true;
            m_bufferedOperation = eBufferedOperation.RefreshData;
            m_timerBuffer.Stop();
            m_timerBuffer.Start();
        }

        //Summary:
        //    Synchronizes each cell with scheduler's visible time interval at once.
        public void SyncToScheduler()
        {
            if (m_bufferedOperation == eBufferedOperation.None)
                m_bufferedOperation = eBufferedOperation.SyncToScheduler;
            m_timerBuffer.Stop();
            m_timerBuffer.Start();
        }
        #region "Private"

        //Summary:
        //    Synchronizes each cell with scheduler's visible time interval at once, reading
        //    the working hours, appointments and availability for every day.
        private void internal_RefreshData()
        {
            // The four weeks from the Monday of the week before the diary's first day.
            DateTime first = m_scheduler.Start.Date.AddDays(-7);
            first = first.AddDays(-(((int)first.DayOfWeek + 6) % 7));
            m_refreshNeeded = false;
            m_resourceIds = m_scheduler.Storage == null ? new List<object>() : m_scheduler.Storage.Resources.Select(r => r.Id).ToList();
            m_dates = Enumerable.Range(0, DaysShown).Select(d => first.AddDays(d)).ToList();
            m_data = new List<cDayInfo>();
            TimeOfDayInterval shown = m_scheduler.ActiveView.VisibleTime;
            foreach (DateTime date in m_dates)
            {
                cDayInfo day = new cDayInfo(this, date);
                day.DayStartTime = date + shown.Start;
                day.DayEndTime = date + shown.End;
                day.DayDuration = (int)(shown.End - shown.Start).TotalMinutes;
                for (int i = 0; i < m_resourceIds.Count; i++)
                {
                    day.BarGraph[i + 1].ResourceId = m_resourceIds[i];
                    cWorkingDay hours = OnRequestWorkingHours?.Invoke(this, date, m_resourceIds[i]);
                    if (hours != null)
                        foreach (TimeInterval ti in hours.Intervals)
                            day.AddWorkingHours(m_resourceIds[i], ti);
                }
                foreach (cAppInfo app in OnRequestAppsForDate?.Invoke(this, date) ?? new List<cAppInfo>())
                    day.AddAppointment(app);
                m_data.Add(day);
            }
            m_rangeControl.Invalidate();
        }

        //Summary:
        //    Synchronizes each cell with scheduler's visible time interval at once.
        private void internal_SyncToScheduler()
        {
            TimeInterval visible = m_scheduler.ActiveView.GetVisibleInterval();
            if (m_refreshNeeded || DayCount == 0 || visible.Start < m_dates[0] || visible.End > m_dates[DayCount - 1].AddDays(1))
                internal_RefreshData();
            m_ignoreChangeEvents = true;
            try
            {
                m_rangeControl.SelectRange(visible.Start, visible.End);
            }
            finally
            {
                m_ignoreChangeEvents = false;
            }
        }

        //Summary:
        //    Handles the Scheduler’s visible interval change event.
        private void m_scheduler_VisibleIntervalChanged(object sender, EventArgs e)
        {
            if (!m_ignoreChangeEvents)
                SyncToScheduler();
        }

        //Summary:
        //    Handles the DateNavigator’s Click event.
        private void m_dateNavigator_Click(object sender, EventArgs e)
        {
            m_lastNavigatorClick = DateTime.Now;
            SyncToScheduler();
        }

        //Summary:
        //    Handles the RangeControl’s RangeChanged event.
        private void m_rangeControl_RangeChanged(object sender, RangeControlRangeEventArgs range)
        {
            // A range picked on the strip takes the diary to its first day.
            if (m_ignoreChangeEvents || !fScrollEnabled)
                return;
            m_ignoreChangeEvents = true;
            try
            {
                m_scheduler.Start = Convert.ToDateTime(range.Range.Minimum).Date;
            }
            finally
            {
                m_ignoreChangeEvents = false;
            }
        }
        #endregion

        //Summary:
        //    Called from the range control to calculate the bounds selection indicator.
        //
        //Parameters:
        //  e:
        //    An DevExpress.XtraEditors.RangeControlPaintEventArgs object representing the
        //    event argument.
        //
        //  rect:
        //    A System.Drawing.Rectangle object representing the bounds that formed in the
        //    DrawSelection method.
        //
        //Returns:
        //    A System.Drawing.Rectangle object representing the specified coordinates.
        public Rectangle CalculateSelectionBounds(RangeControlPaintEventArgs e, Rectangle rect)
        {
            return rect;
        }

        //Summary:
        //    Called from the range control to draw the selection indicator.
        //
        //Parameters:
        //  e:
        //    An DevExpress.XtraEditors.RangeControlPaintEventArgs object representing the
        //    event argument.
        public void DrawSelection(RangeControlPaintEventArgs e)
        {
            if (DayCount == 0 || m_rangeControl.SelectedRange.Minimum == null)
                return;
            Rectangle r = e.ContentBounds;
            int x1 = r.Left + (int)(GetNormalized(m_rangeControl.SelectedRange.Minimum) * r.Width);
            int x2 = r.Left + (int)(GetNormalized(m_rangeControl.SelectedRange.Maximum) * r.Width);
            Rectangle sel = CalculateSelectionBounds(e, new Rectangle(x1, r.Top, Math.Max(2, x2 - x1), r.Height - 1));
            using (Pen pen = new Pen(Color.Orange, 2))
                e.Graphics.DrawRectangle(pen, sel);
        }

        #region "Protected"
        //Summary:
        //    Gets the list of event handlers that are attached to this client.
        //
        //Returns:
        //    A System.ComponentModel.EventHandlerList that represents a list of delegates
        //    encapsulating one or more event-handler methods.
        protected EventHandlerList Events
        {
            get
            {
                return events;
            }
        }

        //Summary:
        //    Occurs after a range has changed. Raises the RangeChanged event.
        protected void RaiseRangeChanged()
        {
            ((ClientRangeChangedEventHandler)events[rangeChanged])?.Invoke(this, new RangeControlClientRangeEventArgs { Range = m_rangeControl.SelectedRange });
        }

        #endregion

        /// <summary>
        /// Explicit implementation: these members are reachable only through an IRangeControlClient
        /// reference, which is how the range control reaches them. Code holding the concrete type
        /// cannot call them directly.
        /// </summary>
        bool DevExpress.XtraEditors.IRangeControlClient.IsValidType(Type type)
        {
            return type == typeof(DateTime);
        }

        void DevExpress.XtraEditors.IRangeControlClient.UpdateHotInfo(RangeControlHitInfo hitInfo)
        {
        }

        void DevExpress.XtraEditors.IRangeControlClient.UpdatePressedInfo(RangeControlHitInfo hitInfo)
        {
        }

        void DevExpress.XtraEditors.IRangeControlClient.OnClick(RangeControlHitInfo hitInfo)
        {
        }

        bool DevExpress.XtraEditors.IRangeControlClient.IsValid
        {
            get
            {
                return DayCount > 0;
            }
        }

        string DevExpress.XtraEditors.IRangeControlClient.InvalidText
        {
            get
            {
                return "No days to show";
            }
        }

        object DevExpress.XtraEditors.IRangeControlClient.GetOptions()
        {
            return default(object);
        }

        /// <summary>
        /// An explicitly implemented event must declare its own add and remove. Handlers are stored
        /// only where these accessors put them.
        /// </summary>
        event ClientRangeChangedEventHandler DevExpress.XtraEditors.IRangeControlClient.RangeChanged
        {
            add
            {
                events.AddHandler(rangeChanged, value);
            }

            remove
            {
                events.RemoveHandler(rangeChanged, value);
            }
        }

        /// <summary>
        /// The range control reports the new selection here as plain objects, so each value needs
        /// casting to the type this client works with.
        /// </summary>
        void DevExpress.XtraEditors.IRangeControlClient.OnRangeChanged(object rangeMinimum, object rangeMaximum)
        {
            RaiseRangeChanged();
        }

        bool DevExpress.XtraEditors.IRangeControlClient.SupportOrientation(RangeControlClientOrientation orientation)
        {
            return orientation == RangeControlClientOrientation.Horizontal;
        }

        bool DevExpress.XtraEditors.IRangeControlClient.IsCustomRuler
        {
            get
            {
                return true;
            }
        }

        List<object> DevExpress.XtraEditors.IRangeControlClient.GetRuler(RulerInfoArgs e)
        {
            return default(List<object>);
        }

        void DevExpress.XtraEditors.IRangeControlClient.OnRangeControlChanged(IRangeControl rangeControl)
        {
        }

        void DevExpress.XtraEditors.IRangeControlClient.OnResize()
        {
            m_rangeControl.Invalidate();
        }

        void DevExpress.XtraEditors.IRangeControlClient.Calculate(Rectangle contentRect)
        {
        }

        double DevExpress.XtraEditors.IRangeControlClient.ValidateScale(double newScale)
        {
            return newScale;
        }

        int DevExpress.XtraEditors.IRangeControlClient.RangeBoxTopIndent
        {
            get
            {
                return default(int);
            }
        }

        int DevExpress.XtraEditors.IRangeControlClient.RangeBoxBottomIndent
        {
            get
            {
                return default(int);
            }
        }

        string DevExpress.XtraEditors.IRangeControlClient.RulerToString(int index)
        {
            return index >= 0 && index < DayCount ? m_dates[index].ToString("ddd d") : "";
        }

        object DevExpress.XtraEditors.IRangeControlClient.RulerDelta
        {
            get
            {
                return TimeSpan.FromDays(1);
            }
        }

        double DevExpress.XtraEditors.IRangeControlClient.NormalizedRulerDelta
        {
            get
            {
                return DayCount == 0 ? 1 : 1.0 / DayCount;
            }
        }

        /// <summary>
        /// The range control passes positions normalized to the span from 0 at the left edge to 1
        /// at the right. This maps such a position back to a value.
        /// </summary>
        object DevExpress.XtraEditors.IRangeControlClient.GetValue(double normalizedValue)
        {
            return DayCount == 0 ? (object)m_scheduler.Start : m_dates[0].AddDays(normalizedValue * DayCount);
        }

        /// <summary>
        /// This is the inverse of GetValue. For a value that GetValue produced, it gives back the
        /// same normalized position.
        /// </summary>
        double DevExpress.XtraEditors.IRangeControlClient.GetNormalizedValue(object value)
        {
            return GetNormalized(value);
        }

        string DevExpress.XtraEditors.IRangeControlClient.ValueToString(double normalizedValue)
        {
            return Convert.ToDateTime(((DevExpress.XtraEditors.IRangeControlClient)this).GetValue(normalizedValue)).ToString("d");
        }
        #region "Public"

        /// <summary>
        /// Validate range
        /// </summary>
        public void ValidateRange(NormalizedRangeInfo info)
        {
        }

        void DevExpress.XtraEditors.IRangeControlClient.DrawContent(RangeControlPaintEventArgs e)
        {
            // A column a day: its date above, its bars below.
            if (DayCount == 0)
                return;
            Rectangle r = e.ContentBounds;
            List<int> visible = VisibleBarIndexes();
            for (int i = 0; i < DayCount; i++)
            {
                int x1 = r.Left + i * r.Width / DayCount, x2 = r.Left + (i + 1) * r.Width / DayCount;
                TextRenderer.DrawText(e.Graphics, ((DevExpress.XtraEditors.IRangeControlClient)this).RulerToString(i), m_rangeControl.Font,
                    new Rectangle(x1, r.Top, x2 - x1, 14), Color.Black, TextFormatFlags.HorizontalCenter);
                m_data[i].DrawSelf(e.Cache, new Rectangle(x1, r.Top + 14, x2 - x1, r.Height - 14), visible);
            }
        }

        bool DevExpress.XtraEditors.IRangeControlClient.DrawRuler(RangeControlPaintEventArgs e)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// None is 0, so a new client starts with no pending operation, because enum fields default
        /// to zero. The values are not distinct bits: 1 | 2 gives 3, which matches no member.
        /// </summary>
        private enum eBufferedOperation
        {
            None = 0,
            RefreshData = 1,
            SyncToScheduler = 2
        }
    }
}
