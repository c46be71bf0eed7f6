// Stand-in for DevExpress.XtraScheduler.SchedulerControl and its views and options (DevExpress
// WinForms suite, not served here). A control that lays out the visible days in columns, one a
// resource (grouped by resource), with a row a time slot; draws the storage's appointments in their
// cells; selects a cell or an appointment with the mouse; moves an appointment by dragging it and
// resizes it by dragging its bottom edge (asking AllowAppointmentDrag / AllowAppointmentResize);
// on a double click raises EditAppointmentFormShowing for the appointment or a new one; and adds
// appointment data dragged onto a cell (SchedulerDragData) to the storage.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraScheduler.Drawing;

namespace DevExpress.XtraScheduler
{
    public class TimeOfDayInterval
    {
        public TimeOfDayInterval(TimeSpan start, TimeSpan end) { Start = start; End = end; }
        public TimeSpan Start { get; set; }
        public TimeSpan End { get; set; }
    }

    public class SchedulerOptionsCustomization
    {
        public AppointmentConflictsMode AllowAppointmentConflicts { get; set; }
        public UsedAppointmentType AllowAppointmentCopy { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentCreate { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentDrag { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentResize { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentDelete { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowInplaceEditor { get; set; }
        public bool AllowAppointmentMultiSelect { get; set; }
    }

    public class SchedulerViewBase
    {
        internal SchedulerViewBase(SchedulerControl owner, SchedulerViewType type, int days) { Control = owner; Type = type; DayCount = days; }
        public SchedulerControl Control { get; }
        public SchedulerViewType Type { get; }
        /// <summary>The number of days the view shows from the scheduler's Start.</summary>
        public int DayCount { get; set; }
        public int ResourcesPerPage { get; set; }
        public TimeSpan TimeScale { get; set; } = TimeSpan.FromMinutes(30);
        public TimeOfDayInterval VisibleTime { get; set; } = new TimeOfDayInterval(TimeSpan.FromHours(7), TimeSpan.FromHours(21));
        public TimeOfDayInterval WorkTime { get; set; } = new TimeOfDayInterval(TimeSpan.FromHours(8), TimeSpan.FromHours(18));
        public bool Enabled { get; set; } = true;

        /// <summary>The days shown, from the scheduler's Start.</summary>
        public TimeInterval GetVisibleInterval() { return new TimeInterval(Control.Start.Date, Control.Start.Date.AddDays(DayCount)); }

        /// <summary>The resources shown: the storage's visible ones, or none when it has none.</summary>
        public ResourceBaseCollection GetResources()
        {
            var res = new ResourceBaseCollection();
            if (Control.Storage != null && Control.GroupType == SchedulerGroupType.Resource)
                res.AddRange(Control.Storage.Resources.Where(r => r.Visible));
            if (res.Count == 0)
                res.Add(ResourceEmpty.Resource);
            if (ResourcesPerPage > 0 && res.Count > ResourcesPerPage)
                res.RemoveRange(ResourcesPerPage, res.Count - ResourcesPerPage);
            return res;
        }

        public Resource SelectedResource { get { return Control.SelectedResource; } }
        public void SetSelection(TimeInterval interval, Resource resource) { Control.SetSelection(interval, resource); }
        public void SelectAppointment(Appointment apt) { Control.SelectAppointment(apt); }
        public void LayoutChanged() { Control.Invalidate(); }
    }

    public class DayView : SchedulerViewBase { internal DayView(SchedulerControl c) : base(c, SchedulerViewType.Day, 1) { } }
    public class WorkWeekView : SchedulerViewBase { internal WorkWeekView(SchedulerControl c) : base(c, SchedulerViewType.WorkWeek, 5) { } }
    public class WeekView : SchedulerViewBase { internal WeekView(SchedulerControl c) : base(c, SchedulerViewType.Week, 7) { } }
    public class MonthView : SchedulerViewBase { internal MonthView(SchedulerControl c) : base(c, SchedulerViewType.Month, 7) { } }
    public class TimelineView : SchedulerViewBase { internal TimelineView(SchedulerControl c) : base(c, SchedulerViewType.Timeline, 1) { } }

    public class SchedulerViewRepository
    {
        internal SchedulerViewRepository(SchedulerControl c)
        {
            DayView = new DayView(c); WorkWeekView = new WorkWeekView(c); WeekView = new WeekView(c);
            MonthView = new MonthView(c); TimelineView = new TimelineView(c);
        }
        public DayView DayView { get; }
        public WorkWeekView WorkWeekView { get; }
        public WeekView WeekView { get; }
        public MonthView MonthView { get; }
        public TimelineView TimelineView { get; }
    }

    public class SchedulerControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 22, RulerWidth = 50;
        private SchedulerStorage m_storage;
        private SchedulerViewType m_viewType = SchedulerViewType.Day;
        private DateTime m_start = DateTime.Today;
        private Appointment m_dragApp;
        private bool m_resizing;
        private Point m_dragFrom;

        public SchedulerControl()
        {
            Views = new SchedulerViewRepository(this);
            DoubleBuffered = true;
            SetStyle(ControlStyles.Selectable, true);
            AllowDrop = true;
            SelectedInterval = new TimeInterval(DateTime.Today, TimeSpan.FromMinutes(30));
        }

        public SchedulerViewRepository Views { get; }
        public SchedulerOptionsCustomization OptionsCustomization { get; } = new SchedulerOptionsCustomization();
        public SchedulerGroupType GroupType { get; set; }
        public object MenuManager { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public TimeInterval SelectedInterval { get; private set; }
        public Resource SelectedResource { get; private set; } = ResourceEmpty.Resource;
        public List<Appointment> SelectedAppointments { get; } = new List<Appointment>();

        public event EventHandler SelectionChanged;
        public event EventHandler VisibleIntervalChanged;
        public event ActiveViewChangingEventHandler ActiveViewChanging;
        public event EventHandler ActiveViewChanged;
        public event AppointmentOperationEventHandler AllowAppointmentDrag;
        public event AppointmentOperationEventHandler AllowAppointmentDragBetweenResources;
        public event AppointmentOperationEventHandler AllowAppointmentResize;
        public event AppointmentOperationEventHandler AllowAppointmentDelete;
        public event AppointmentFormEventHandler EditAppointmentFormShowing;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event CustomDrawObjectEventHandler CustomDrawTimeCell;
        public event CustomDrawObjectEventHandler CustomDrawAppointmentBackground;
        public event CustomDrawObjectEventHandler CustomDrawDayHeader;
        public event AppointmentViewInfoCustomizingEventHandler AppointmentViewInfoCustomizing;
        public event AppointmentImagesEventHandler InitAppointmentImages;

        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUpdate() { }
        public void EndUpdate() { Invalidate(); }

        public SchedulerStorage Storage
        {
            get { return m_storage; }
            set
            {
                if (m_storage != null) m_storage.Changed -= Storage_Changed;
                m_storage = value;
                if (m_storage != null) m_storage.Changed += Storage_Changed;
                Invalidate();
            }
        }

        private void Storage_Changed(object sender, EventArgs e)
        {
            SelectedAppointments.RemoveAll(a => !m_storage.Appointments.Contains(a));
            Invalidate();
        }

        public SchedulerViewType ActiveViewType
        {
            get { return m_viewType; }
            set
            {
                if (value == m_viewType) return;
                var e = new ActiveViewChangingEventArgs(m_viewType, value);
                ActiveViewChanging?.Invoke(this, e);
                if (e.Cancel) return;
                m_viewType = value;
                m_start = FirstDayShown(m_start);
                ActiveViewChanged?.Invoke(this, EventArgs.Empty);
                OnVisibleIntervalChanged();
            }
        }

        public SchedulerViewBase ActiveView
        {
            get
            {
                switch (m_viewType)
                {
                    case SchedulerViewType.WorkWeek: return Views.WorkWeekView;
                    case SchedulerViewType.Week: case SchedulerViewType.FullWeek: return Views.WeekView;
                    case SchedulerViewType.Month: return Views.MonthView;
                    case SchedulerViewType.Timeline: return Views.TimelineView;
                    default: return Views.DayView;
                }
            }
        }

        public DayView DayView { get { return Views.DayView; } }

        /// <summary>The first day shown (a work week or week starts on its Monday).</summary>
        public DateTime Start
        {
            get { return m_start; }
            set
            {
                DateTime d = FirstDayShown(value);
                if (d == m_start) return;
                m_start = d;
                OnVisibleIntervalChanged();
            }
        }

        private DateTime FirstDayShown(DateTime date)
        {
            DateTime d = date.Date;
            if (m_viewType == SchedulerViewType.WorkWeek || m_viewType == SchedulerViewType.Week)
                d = d.AddDays(-(((int)d.DayOfWeek + 6) % 7));
            return d;
        }

        public void GoToToday() { Start = DateTime.Today; }
        public void GoToDate(DateTime date) { Start = date; }

        private void OnVisibleIntervalChanged()
        {
            m_storage?.Fetch(ActiveView.GetVisibleInterval());
            VisibleIntervalChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        public void RefreshData() { m_storage?.Fetch(ActiveView.GetVisibleInterval()); Invalidate(); }

        internal void SetSelection(TimeInterval interval, Resource resource)
        {
            SelectedInterval = interval;
            SelectedResource = resource ?? ResourceEmpty.Resource;
            SelectedAppointments.Clear();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        internal void SelectAppointment(Appointment apt)
        {
            SelectedAppointments.Clear();
            if (apt != null)
            {
                SelectedAppointments.Add(apt);
                SelectedInterval = apt.CreateInterval();
                SelectedResource = m_storage?.Resources.GetResourceById(apt.ResourceId) ?? ResourceEmpty.Resource;
            }
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        /// <summary>
        /// Raises EditAppointmentFormShowing; a new appointment that no handler takes is added to the
        /// storage as it is.
        /// </summary>
        public void ShowEditAppointmentForm(Appointment apt)
        {
            var e = new AppointmentFormEventArgs(apt);
            EditAppointmentFormShowing?.Invoke(this, e);
            if (!e.Handled && m_storage != null && !m_storage.Appointments.Contains(apt))
                m_storage.Appointments.Add(apt);
        }

        /// <summary>Creates an appointment over the selected cells and shows it for editing.</summary>
        public void CreateNewAppointment()
        {
            var apt = new Appointment { Start = SelectedInterval.Start, End = SelectedInterval.End, ResourceId = SelectedResource.Id };
            ShowEditAppointmentForm(apt);
        }

        #region Layout
        private int Rows
        {
            get
            {
                var v = ActiveView;
                return Math.Max(1, (int)((v.VisibleTime.End - v.VisibleTime.Start).Ticks / v.TimeScale.Ticks));
            }
        }

        private float RowHeight { get { return Math.Max(1f, (ClientSize.Height - HeaderHeight) / (float)Rows); } }

        private List<Tuple<DateTime, Resource, RectangleF>> Columns()
        {
            var cols = new List<Tuple<DateTime, Resource, RectangleF>>();
            var res = ActiveView.GetResources();
            int days = ActiveView.DayCount, n = Math.Max(1, days * res.Count);
            float w = Math.Max(1f, (ClientSize.Width - RulerWidth) / (float)n);
            int i = 0;
            foreach (Resource r in res)
                for (int d = 0; d < days; d++, i++)
                    cols.Add(Tuple.Create(m_start.AddDays(d), r, new RectangleF(RulerWidth + i * w, HeaderHeight, w, ClientSize.Height - HeaderHeight)));
            return cols;
        }

        private DateTime TimeAt(DateTime day, float y)
        {
            var v = ActiveView;
            int row = Math.Max(0, Math.Min(Rows - 1, (int)((y - HeaderHeight) / RowHeight)));
            return day + v.VisibleTime.Start + TimeSpan.FromTicks(v.TimeScale.Ticks * row);
        }

        private float YAt(DateTime t)
        {
            var v = ActiveView;
            double rows = (t.TimeOfDay - v.VisibleTime.Start).Ticks / (double)v.TimeScale.Ticks;
            return HeaderHeight + (float)(rows * RowHeight);
        }

        private bool SameResource(object a, object b)
        {
            return Equals(a, b) || (a != null && b != null && a.ToString() == b.ToString());
        }

        /// <summary>Each shown appointment with its rectangle.</summary>
        private List<Tuple<Appointment, Rectangle, Resource>> Layout()
        {
            var list = new List<Tuple<Appointment, Rectangle, Resource>>();
            if (m_storage == null) return list;
            foreach (var col in Columns())
            {
                DateTime day = col.Item1;
                bool anyResource = col.Item2 == ResourceEmpty.Resource;
                foreach (Appointment a in m_storage.GetAppointments(day, day.AddDays(1)))
                {
                    if (!anyResource && !SameResource(a.ResourceId, col.Item2.Id)) continue;
                    float y1 = a.AllDay ? HeaderHeight : YAt(a.Start < day ? day : a.Start);
                    float y2 = a.AllDay ? HeaderHeight + RowHeight : YAt(a.End > day.AddDays(1) ? day.AddDays(1) : a.End);
                    var r = new Rectangle((int)col.Item3.X + 2, (int)y1, (int)col.Item3.Width - 4, Math.Max(4, (int)(y2 - y1) - 1));
                    list.Add(Tuple.Create(a, r, col.Item2));
                }
            }
            return list;
        }

        /// <summary>The cell under a point: its interval and resource; null outside the cells.</summary>
        public Tuple<TimeInterval, Resource> CellAt(Point p)
        {
            foreach (var col in Columns())
                if (p.X >= col.Item3.Left && p.X < col.Item3.Right && p.Y >= HeaderHeight)
                {
                    DateTime t = TimeAt(col.Item1, p.Y);
                    return Tuple.Create(new TimeInterval(t, ActiveView.TimeScale), col.Item2);
                }
            return null;
        }

        public Appointment AppointmentAt(Point p)
        {
            var hit = Layout().LastOrDefault(l => l.Item2.Contains(p));
            return hit?.Item1;
        }
        #endregion

        #region Painting
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            var v = ActiveView;
            var cols = Columns();
            using (var grid = new Pen(Color.FromArgb(210, 210, 220)))
            using (var font = new Font(Font.FontFamily, 8f))
            {
                for (int row = 0; row < Rows; row++)
                {
                    float y = HeaderHeight + row * RowHeight;
                    TimeSpan t = v.VisibleTime.Start + TimeSpan.FromTicks(v.TimeScale.Ticks * row);
                    if (t.Minutes == 0)
                        g.DrawString(new DateTime(t.Ticks).ToString("HH:mm"), font, Brushes.Black, 2, y);
                    foreach (var col in cols)
                    {
                        var cell = new TimeCell
                        {
                            Interval = new TimeInterval(col.Item1 + t, v.TimeScale),
                            Resource = col.Item2,
                            Bounds = Rectangle.Round(new RectangleF(col.Item3.X, y, col.Item3.Width, RowHeight)),
                            IsWorkTime = t >= v.WorkTime.Start && t < v.WorkTime.End
                        };
                        cell.Appearance.BackColor = cell.IsWorkTime ? Color.FromArgb(255, 250, 220) : Color.FromArgb(235, 235, 235);
                        var args = new CustomDrawObjectEventArgs(cell, g, cell.Bounds);
                        CustomDrawTimeCell?.Invoke(this, args);
                        if (!args.Handled)
                        {
                            bool selected = SelectedAppointments.Count == 0 && SelectedInterval.IntersectsWith(cell.Interval) && SameResource(SelectedResource.Id, col.Item2.Id);
                            using (var b = new SolidBrush(selected ? SystemColors.Highlight : cell.Appearance.BackColor))
                                g.FillRectangle(b, cell.Bounds);
                            g.DrawRectangle(grid, cell.Bounds);
                        }
                    }
                }
                foreach (var col in cols)
                {
                    var header = new RectangleF(col.Item3.X, 0, col.Item3.Width, HeaderHeight);
                    var args = new CustomDrawObjectEventArgs(col.Item2, g, Rectangle.Round(header));
                    CustomDrawDayHeader?.Invoke(this, args);
                    if (!args.Handled)
                    {
                        string text = (col.Item2.Caption + " " + (v.DayCount > 1 ? col.Item1.ToString("ddd d") : "")).Trim();
                        if (text.Length == 0) text = col.Item1.ToString("dddd d MMMM");
                        g.FillRectangle(SystemBrushes.Control, header);
                        g.DrawRectangle(grid, Rectangle.Round(header));
                        g.DrawString(text, font, Brushes.Black, header);
                    }
                }
                foreach (var l in Layout())
                {
                    var info = new AppointmentViewInfo { Appointment = l.Item1, Bounds = l.Item2, Resource = l.Item3, DisplayText = l.Item1.Subject };
                    info.Appearance.BackColor = l.Item3.Color.IsEmpty ? Color.LightSteelBlue : l.Item3.Color;
                    AppointmentViewInfoCustomizing?.Invoke(this, new AppointmentViewInfoCustomizingEventArgs(info));
                    var args = new CustomDrawObjectEventArgs(info, g, l.Item2);
                    CustomDrawAppointmentBackground?.Invoke(this, args);
                    if (!args.Handled)
                        using (var b = new SolidBrush(info.Appearance.BackColor))
                            g.FillRectangle(b, l.Item2);
                    g.DrawRectangle(SelectedAppointments.Contains(l.Item1) ? Pens.Black : Pens.Gray, l.Item2);
                    g.DrawString(info.DisplayText, font, Brushes.Black, l.Item2);
                }
            }
        }
        #endregion

        #region Mouse
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            Appointment apt = AppointmentAt(e.Location);
            if (apt != null)
            {
                if (!SelectedAppointments.Contains(apt))
                    SelectAppointment(apt);
                if (e.Button == MouseButtons.Left)
                {
                    m_dragApp = apt;
                    m_dragFrom = e.Location;
                    var r = Layout().First(l => l.Item1 == apt).Item2;
                    // The bottom edge resizes: at most 4 px, and a third of a short one, so the rest moves it.
                    m_resizing = e.Y >= r.Bottom - Math.Min(4, r.Height / 3);
                }
            }
            else
            {
                var cell = CellAt(e.Location);
                if (cell != null && !(e.Button == MouseButtons.Right && SelectedInterval.Contains(cell.Item1) && SameResource(SelectedResource.Id, cell.Item2.Id)))
                    SetSelection(cell.Item1, cell.Item2);
            }
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right)
            {
                var args = new PopupMenuShowingEventArgs(new ContextMenuStrip(), apt != null ? SchedulerMenuItemId.AppointmentMenu : SchedulerMenuItemId.DefaultMenu);
                PopupMenuShowing?.Invoke(this, args);
                if (args.Menu != null && args.Menu.Items.Count > 0)
                    args.Menu.Show(this, e.Location);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Appointment apt = m_dragApp;
            m_dragApp = null;
            if (apt == null || Math.Abs(e.X - m_dragFrom.X) + Math.Abs(e.Y - m_dragFrom.Y) < SystemInformation.DragSize.Width)
                return;
            var cell = CellAt(e.Location);
            if (cell != null)
            {
                if (m_resizing)
                    ResizeAppointment(apt, cell.Item1.End);
                else
                    MoveAppointment(apt, cell.Item1.Start, cell.Item2.Id);
            }
        }

        /// <summary>Moves an appointment as a drag does: asks AllowAppointmentDrag (and
        /// AllowAppointmentDragBetweenResources for another resource), then changes it.</summary>
        public bool MoveAppointment(Appointment apt, DateTime newStart, object newResourceId)
        {
            if (OptionsCustomization.AllowAppointmentDrag == UsedAppointmentType.None) return false;
            var e = new AppointmentOperationEventArgs(apt);
            AllowAppointmentDrag?.Invoke(this, e);
            if (e.Allow && newResourceId != null && !SameResource(newResourceId, apt.ResourceId))
                AllowAppointmentDragBetweenResources?.Invoke(this, e);
            if (!e.Allow) return false;
            TimeSpan length = apt.Duration;
            return m_storage.ChangeAppointment(apt, a => { a.Start = newStart; a.End = newStart + length; if (newResourceId != null) a.ResourceId = newResourceId; });
        }

        /// <summary>Changes an appointment's end as a resize does, if AllowAppointmentResize allows.</summary>
        public bool ResizeAppointment(Appointment apt, DateTime newEnd)
        {
            if (OptionsCustomization.AllowAppointmentResize == UsedAppointmentType.None || newEnd <= apt.Start) return false;
            var e = new AppointmentOperationEventArgs(apt);
            AllowAppointmentResize?.Invoke(this, e);
            if (!e.Allow) return false;
            return m_storage.ChangeAppointment(apt, a => a.End = newEnd);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            m_dragApp = null;
            Appointment apt = AppointmentAt(e.Location);
            if (apt != null)
                ShowEditAppointmentForm(apt);
            else if (CellAt(e.Location) != null && OptionsCustomization.AllowAppointmentCreate != UsedAppointmentType.None)
                CreateNewAppointment();
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Invalidate(); }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            if (e.Data.GetDataPresent(typeof(SchedulerDragData)) && CellAt(PointToClient(new Point(e.X, e.Y))) != null)
                e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Dragged appointment data dropped on a cell is added to the storage there (in that staff
        /// member's column); once added, the data's callback hears where it went.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            var data = e.Data.GetData(typeof(SchedulerDragData)) as SchedulerDragData;
            var cell = CellAt(PointToClient(new Point(e.X, e.Y)));
            e.Effect = DragDropEffects.None;
            if (data == null || cell == null || m_storage == null)
                return;
            Appointment apt = data.PrimaryAppointment;
            TimeSpan length = apt.Duration > TimeSpan.Zero ? apt.Duration : ActiveView.TimeScale;
            apt.Start = cell.Item1.Start;
            apt.End = apt.Start + length;
            if (cell.Item2 != ResourceEmpty.Resource)
                apt.ResourceId = cell.Item2.Id;
            if (m_storage.Appointments.Add(apt) < 0)
                return;
            e.Effect = DragDropEffects.Move;
            object room = apt.CustomFields["RoomID"];
            data.Callback?.Invoke(apt.Start, apt.ResourceId == null ? -1 : Convert.ToInt64(apt.ResourceId), room == null ? -1 : Convert.ToInt64(room));
        }
        #endregion
    }
}
