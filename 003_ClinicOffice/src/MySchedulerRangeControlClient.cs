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
                return 0;
            }
        }

        internal MyRangeControl RangeControl
        {
            get
            {
                return default(MyRangeControl);
            }
        }

        internal SchedulerControl Scheduler
        {
            get
            {
                return default(SchedulerControl);
            }
        }

        private ISchedulerStorage Storage
        {
            get
            {
                return default(ISchedulerStorage);
            }
        }

        //Summary:
        //    Gets or sets a value that specifies whether a specified time interval is associated
        //    with active status.
        public bool Enabled
        {
            get
            {
                return true;
            }

            set
            {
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
                return true;
            }

            set
            {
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
        }

        //Summary:
        //    Handles the timer’s Tick event. Occurs when a buffered refresh operation is finished.
        private void m_timerBuffer_Tick(object sender, EventArgs e)
        {
        }

        //Summary:
        //    Raises data refresh routines.
        public void RefreshData()
        {
        }

        //Summary:
        //    Synchronizes each cell with scheduler's visible time interval at once.
        public void SyncToScheduler()
        {
        }
        #region "Private"

        //Summary:
        //    Synchronizes each cell with scheduler's visible time interval at once, reading
        //    the working hours, appointments and availability for every day.
        private void internal_RefreshData()
        {
        }

        //Summary:
        //    Synchronizes each cell with scheduler's visible time interval at once.
        private void internal_SyncToScheduler()
        {
        }

        //Summary:
        //    Handles the Scheduler’s visible interval change event.
        private void m_scheduler_VisibleIntervalChanged(object sender, EventArgs e)
        {
        }

        //Summary:
        //    Handles the DateNavigator’s Click event.
        private void m_dateNavigator_Click(object sender, EventArgs e)
        {
        }

        //Summary:
        //    Handles the RangeControl’s RangeChanged event.
        private void m_rangeControl_RangeChanged(object sender, RangeControlRangeEventArgs range)
        {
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
            return default(Rectangle);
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
                return default(EventHandlerList);
            }
        }

        //Summary:
        //    Occurs after a range has changed. Raises the RangeChanged event.
        protected void RaiseRangeChanged()
        {
        }

        #endregion

        /// <summary>
        /// Explicit implementation: these members are reachable only through an IRangeControlClient
        /// reference, which is how the range control reaches them. Code holding the concrete type
        /// cannot call them directly.
        /// </summary>
        bool DevExpress.XtraEditors.IRangeControlClient.IsValidType(Type type)
        {
            return true;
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
                return true;
            }
        }

        string DevExpress.XtraEditors.IRangeControlClient.InvalidText
        {
            get
            {
                return default(string);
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
            }

            remove
            {
            }
        }

        /// <summary>
        /// The range control reports the new selection here as plain objects, so each value needs
        /// casting to the type this client works with.
        /// </summary>
        void DevExpress.XtraEditors.IRangeControlClient.OnRangeChanged(object rangeMinimum, object rangeMaximum)
        {
        }

        bool DevExpress.XtraEditors.IRangeControlClient.SupportOrientation(RangeControlClientOrientation orientation)
        {
            return true;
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
        }

        void DevExpress.XtraEditors.IRangeControlClient.Calculate(Rectangle contentRect)
        {
        }

        double DevExpress.XtraEditors.IRangeControlClient.ValidateScale(double newScale)
        {
            return default(double);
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
            return default(string);
        }

        object DevExpress.XtraEditors.IRangeControlClient.RulerDelta
        {
            get
            {
                return default(object);
            }
        }

        double DevExpress.XtraEditors.IRangeControlClient.NormalizedRulerDelta
        {
            get
            {
                return default(double);
            }
        }

        /// <summary>
        /// The range control passes positions normalized to the span from 0 at the left edge to 1
        /// at the right. This maps such a position back to a value.
        /// </summary>
        object DevExpress.XtraEditors.IRangeControlClient.GetValue(double normalizedValue)
        {
            return default(object);
        }

        /// <summary>
        /// This is the inverse of GetValue. For a value that GetValue produced, it gives back the
        /// same normalized position.
        /// </summary>
        double DevExpress.XtraEditors.IRangeControlClient.GetNormalizedValue(object value)
        {
            return default(double);
        }

        string DevExpress.XtraEditors.IRangeControlClient.ValueToString(double normalizedValue)
        {
            return default(string);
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
