// Stand-in for DevExpress.XtraScheduler.SchedulerStorage, its appointment and resource storages and
// their mappings (DevExpress WinForms suite, not served here). Bound to a DataTable through the
// mappings, it reads one appointment (or resource) a row; an appointment added, changed or removed
// through the storage raises the storage's events and is written back to its row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;

namespace DevExpress.XtraScheduler
{
    public interface ISchedulerStorage
    {
        AppointmentStorage Appointments { get; }
        ResourceStorage Resources { get; }
        Appointment CreateAppointment(AppointmentType type);
        AppointmentBaseCollection GetAppointments(DateTime start, DateTime end);
    }

    public class AppointmentBaseCollection : List<Appointment> { }
    public class ResourceBaseCollection : List<Resource> { }

    public class AppointmentMappings
    {
        public string AllDay { get; set; } = "";
        public string Description { get; set; } = "";
        public string End { get; set; } = "";
        public string Label { get; set; } = "";
        public string Location { get; set; } = "";
        public string RecurrenceInfo { get; set; } = "";
        public string ReminderInfo { get; set; } = "";
        public string Start { get; set; } = "";
        public string Status { get; set; } = "";
        public string Subject { get; set; } = "";
        public string Type { get; set; } = "";
        public string ResourceId { get; set; } = "";
        public string AppointmentId { get; set; } = "";

        public void Assign(AppointmentMappings m)
        {
            AllDay = m.AllDay; Description = m.Description; End = m.End; Label = m.Label; Location = m.Location;
            RecurrenceInfo = m.RecurrenceInfo; ReminderInfo = m.ReminderInfo; Start = m.Start; Status = m.Status;
            Subject = m.Subject; Type = m.Type; ResourceId = m.ResourceId; AppointmentId = m.AppointmentId;
        }
    }

    public class ResourceMappings
    {
        public string Caption { get; set; } = "";
        public string Color { get; set; } = "";
        public string Id { get; set; } = "";
        public string Image { get; set; } = "";
        public string ParentId { get; set; } = "";

        public void Assign(ResourceMappings m) { Caption = m.Caption; Color = m.Color; Id = m.Id; Image = m.Image; ParentId = m.ParentId; }
    }

    public class AppointmentCustomFieldMapping
    {
        public AppointmentCustomFieldMapping(string name, string member) { Name = name; Member = member; }
        public string Name { get; }
        public string Member { get; }
    }

    public class AppointmentCustomFieldMappingCollection : List<AppointmentCustomFieldMapping> { }

    /// <summary>Reads a row's column by mapping name; an empty or missing name gives null.</summary>
    internal static class RowMap
    {
        public static object Get(DataRow row, string column)
        {
            if (string.IsNullOrEmpty(column) || !row.Table.Columns.Contains(column) || row.IsNull(column))
                return null;
            return row[column];
        }
        public static void Set(DataRow row, string column, object value)
        {
            if (!string.IsNullOrEmpty(column) && row.Table.Columns.Contains(column))
                row[column] = value ?? DBNull.Value;
        }
    }

    public class AppointmentStorage : IEnumerable<Appointment>
    {
        private readonly SchedulerStorage m_owner;
        private readonly List<Appointment> m_items = new List<Appointment>();
        private object m_dataSource;

        internal AppointmentStorage(SchedulerStorage owner) { m_owner = owner; }

        public AppointmentMappings Mappings { get; } = new AppointmentMappings();
        public AppointmentCustomFieldMappingCollection CustomFieldMappings { get; } = new AppointmentCustomFieldMappingCollection();
        /// <summary>
        /// Ignored in this stub, so rows changed in the table after binding are read only on Reload
        /// or a new DataSource. DevExpress reloads on the source's change notifications while this
        /// is true.
        /// </summary>
        public bool AutoReload { get; set; } = true;
        public int Count { get { return m_items.Count; } }
        public Appointment this[int index] { get { return m_items[index]; } }
        public AppointmentBaseCollection Items { get { var c = new AppointmentBaseCollection(); c.AddRange(m_items); return c; } }

        public object DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; Reload(); }
        }

        private DataTable Table { get { return m_dataSource as DataTable ?? (m_dataSource as DataView)?.Table; } }

        /// <summary>Reads the appointments anew from the bound table.</summary>
        public void Reload()
        {
            m_items.Clear();
            DataTable tbl = Table;
            if (tbl != null)
                foreach (DataRow row in tbl.Rows)
                    if (row.RowState != DataRowState.Deleted)
                        m_items.Add(FromRow(row));
            m_owner.OnChanged();
        }

        private Appointment FromRow(DataRow row)
        {
            var m = Mappings;
            object type = RowMap.Get(row, m.Type);
            var app = new Appointment(type == null ? AppointmentType.Normal : (AppointmentType)Convert.ToInt32(type));
            app.SourceObject = row;
            app.Id = RowMap.Get(row, m.AppointmentId);
            app.Start = Convert.ToDateTime(RowMap.Get(row, m.Start) ?? DateTime.MinValue);
            app.End = Convert.ToDateTime(RowMap.Get(row, m.End) ?? app.Start);
            app.AllDay = Convert.ToBoolean(RowMap.Get(row, m.AllDay) ?? false);
            app.Subject = Convert.ToString(RowMap.Get(row, m.Subject));
            app.Description = Convert.ToString(RowMap.Get(row, m.Description));
            app.Location = Convert.ToString(RowMap.Get(row, m.Location));
            app.LabelId = Convert.ToInt32(RowMap.Get(row, m.Label) ?? 0);
            app.StatusId = Convert.ToInt32(RowMap.Get(row, m.Status) ?? 0);
            app.ResourceId = RowMap.Get(row, m.ResourceId);
            foreach (var cf in CustomFieldMappings)
                app.CustomFields[cf.Name] = RowMap.Get(row, cf.Member);
            return app;
        }

        /// <summary>Writes the appointment's values to its row (a new row when it has none).</summary>
        internal void ToRow(Appointment app)
        {
            DataTable tbl = Table;
            if (tbl == null)
                return;
            var row = app.SourceObject as DataRow;
            bool added = row == null;
            if (added)
                row = tbl.NewRow();
            var m = Mappings;
            RowMap.Set(row, m.Start, app.Start);
            RowMap.Set(row, m.End, app.End);
            RowMap.Set(row, m.AllDay, app.AllDay);
            RowMap.Set(row, m.Subject, app.Subject);
            RowMap.Set(row, m.Description, app.Description);
            RowMap.Set(row, m.Location, app.Location);
            RowMap.Set(row, m.Label, app.LabelId);
            RowMap.Set(row, m.Status, app.StatusId);
            RowMap.Set(row, m.Type, (int)app.Type);
            RowMap.Set(row, m.ResourceId, app.ResourceId);
            foreach (var cf in CustomFieldMappings)
                RowMap.Set(row, cf.Member, app.CustomFields[cf.Name]);
            if (added)
            {
                tbl.Rows.Add(row);
                app.SourceObject = row;
            }
        }

        /// <summary>Adds an appointment unless an AppointmentInserting handler cancels it.</summary>
        public int Add(Appointment app)
        {
            var e = new PersistentObjectCancelEventArgs(app);
            m_owner.RaiseAppointmentInserting(e);
            if (e.Cancel)
                return -1;
            m_items.Add(app);
            ToRow(app);
            m_owner.RaiseAppointmentsInserted(new PersistentObjectsEventArgs(app));
            m_owner.OnChanged();
            return m_items.Count - 1;
        }

        /// <summary>Removes an appointment unless an AppointmentDeleting handler cancels it.</summary>
        public bool Remove(Appointment app)
        {
            var e = new PersistentObjectCancelEventArgs(app);
            m_owner.RaiseAppointmentDeleting(e);
            if (e.Cancel || !m_items.Remove(app))
                return false;
            (app.SourceObject as DataRow)?.Delete();
            m_owner.RaiseAppointmentsDeleted(new PersistentObjectsEventArgs(app));
            m_owner.OnChanged();
            return true;
        }

        public void Clear() { m_items.Clear(); m_owner.OnChanged(); }

        public IEnumerator<Appointment> GetEnumerator() { return m_items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_items.GetEnumerator(); }
    }

    public class ResourceStorage : IEnumerable<Resource>
    {
        private readonly SchedulerStorage m_owner;
        private readonly List<Resource> m_items = new List<Resource>();
        private object m_dataSource;

        internal ResourceStorage(SchedulerStorage owner) { m_owner = owner; }

        public ResourceMappings Mappings { get; } = new ResourceMappings();
        public int Count { get { return m_items.Count; } }
        public Resource this[int index] { get { return m_items[index]; } }
        public ResourceBaseCollection Items { get { var c = new ResourceBaseCollection(); c.AddRange(m_items); return c; } }

        public object DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; Reload(); }
        }

        public void Reload()
        {
            m_items.Clear();
            DataTable tbl = m_dataSource as DataTable ?? (m_dataSource as DataView)?.Table;
            if (tbl != null)
                foreach (DataRow row in tbl.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    object colour = RowMap.Get(row, Mappings.Color);
                    m_items.Add(new Resource(RowMap.Get(row, Mappings.Id), Convert.ToString(RowMap.Get(row, Mappings.Caption)))
                    {
                        ParentId = RowMap.Get(row, Mappings.ParentId),
                        Color = colour == null ? Color.Empty : colour is Color ? (Color)colour : Color.FromArgb(Convert.ToInt32(colour)),
                        SourceObject = row
                    });
                }
            m_owner.OnChanged();
        }

        public void Add(Resource res) { m_items.Add(res); m_owner.OnChanged(); }
        public void Clear() { m_items.Clear(); m_owner.OnChanged(); }

        /// <summary>The resource with the id, or ResourceEmpty.Resource.</summary>
        public Resource GetResourceById(object id)
        {
            return m_items.FirstOrDefault(r => Equals(r.Id, id) || (r.Id != null && id != null && r.Id.ToString() == id.ToString())) ?? ResourceEmpty.Resource;
        }

        public IEnumerator<Resource> GetEnumerator() { return m_items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_items.GetEnumerator(); }
    }

    public class SchedulerStorage : Component, ISchedulerStorage
    {
        public SchedulerStorage() { Appointments = new AppointmentStorage(this); Resources = new ResourceStorage(this); }
        public SchedulerStorage(IContainer container) : this() { container?.Add(this); }

        public AppointmentStorage Appointments { get; }
        public ResourceStorage Resources { get; }
        public bool EnableReminders { get; set; }

        public event PersistentObjectCancelEventHandler AppointmentInserting;
        public event PersistentObjectsEventHandler AppointmentsInserted;
        public event PersistentObjectCancelEventHandler AppointmentChanging;
        public event PersistentObjectsEventHandler AppointmentsChanged;
        public event PersistentObjectCancelEventHandler AppointmentDeleting;
        public event PersistentObjectsEventHandler AppointmentsDeleted;
        public event PersistentObjectCancelEventHandler FilterAppointment;
        public event FetchAppointmentsEventHandler FetchAppointments;
        /// <summary>Raised when the appointments or resources change, so the views repaint.</summary>
        internal event EventHandler Changed;

        internal void RaiseAppointmentInserting(PersistentObjectCancelEventArgs e) { AppointmentInserting?.Invoke(this, e); }
        internal void RaiseAppointmentsInserted(PersistentObjectsEventArgs e) { AppointmentsInserted?.Invoke(this, e); }
        internal void RaiseAppointmentDeleting(PersistentObjectCancelEventArgs e) { AppointmentDeleting?.Invoke(this, e); }
        internal void RaiseAppointmentsDeleted(PersistentObjectsEventArgs e) { AppointmentsDeleted?.Invoke(this, e); }
        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        public Appointment CreateAppointment(AppointmentType type) { return new Appointment(type); }
        public Resource CreateResource(object id) { return new Resource(id, ""); }

        /// <summary>
        /// Changes an appointment: AppointmentChanging may cancel (the change is undone), else it is
        /// written to its row and AppointmentsChanged is raised.
        /// </summary>
        public bool ChangeAppointment(Appointment app, Action<Appointment> change)
        {
            var before = new { app.Start, app.End, app.ResourceId, app.AllDay };
            change(app);
            var e = new PersistentObjectCancelEventArgs(app);
            AppointmentChanging?.Invoke(this, e);
            if (e.Cancel)
            {
                app.Start = before.Start; app.End = before.End; app.ResourceId = before.ResourceId; app.AllDay = before.AllDay;
                OnChanged();
                return false;
            }
            Appointments.ToRow(app);
            AppointmentsChanged?.Invoke(this, new PersistentObjectsEventArgs(app));
            OnChanged();
            return true;
        }

        /// <summary>Asks FetchAppointments for the interval first, as the views do before showing it.</summary>
        internal void Fetch(TimeInterval interval)
        {
            FetchAppointments?.Invoke(this, new FetchAppointmentsEventArgs(interval));
        }

        /// <summary>The appointments over the interval that FilterAppointment does not hide.</summary>
        public AppointmentBaseCollection GetAppointments(DateTime start, DateTime end)
        {
            var result = new AppointmentBaseCollection();
            foreach (Appointment app in Appointments)
            {
                // Recurring series are not expanded into occurrences in this stub, unlike
                // DevExpress, whose GetAppointments returns each occurrence that falls in the
                // interval.
                if (!(app.Start < end && start < app.End) && !(app.Start == start && app.End == app.Start))
                    continue;
                var e = new PersistentObjectCancelEventArgs(app);
                FilterAppointment?.Invoke(this, e);
                if (!e.Cancel)
                    result.Add(app);
            }
            return result;
        }

        public AppointmentBaseCollection GetAppointments(TimeInterval interval) { return GetAppointments(interval.Start, interval.End); }

        public void RefreshData() { Appointments.Reload(); }

        /// <summary>
        /// Empty in this stub, so each change made before EndUpdate still raises Changed at once.
        /// In DevExpress, BeginUpdate holds the storage's notifications until the matching
        /// EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { OnChanged(); }

        /// <summary>Raised as the storage is disposed, before its appointments go.</summary>
        public event EventHandler BeforeDispose;
        protected virtual void RaiseBeforeDispose() { BeforeDispose?.Invoke(this, EventArgs.Empty); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                RaiseBeforeDispose();
            base.Dispose(disposing);
        }
    }
}
