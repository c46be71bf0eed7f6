// Stand-in for Outlook's calendar as DevExpress.XtraScheduler.Outlook.Interop wraps it. Outlook is a
// host program, not rebuilt: its calendar is a list of items kept in memory (OutlookCalendar.Items)
// for the life of the process; an item saved joins it with a new EntryID.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraScheduler.Outlook.Interop
{
    public static class OutlookCalendar
    {
        public static readonly List<_AppointmentItem> Items = new List<_AppointmentItem>();
    }

    public class _AppointmentItem
    {
        public string EntryID { get; private set; }
        public string Subject { get; set; } = "";
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Location { get; set; } = "";
        public string Body { get; set; } = "";
        public UserProperties UserProperties { get; } = new UserProperties();

        /// <summary>Stores the item in the calendar (once).</summary>
        public void Save()
        {
            if (EntryID != null)
                return;
            EntryID = Guid.NewGuid().ToString("N");
            OutlookCalendar.Items.Add(this);
        }
    }

    public class UserProperty
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class UserProperties
    {
        private readonly List<UserProperty> m_items = new List<UserProperty>();
        public int Count { get { return m_items.Count; } }
        /// <summary>1-based, as Outlook counts.</summary>
        public UserProperty this[int index] { get { return m_items[index - 1]; } }
        public UserProperty Find(string name) { return m_items.Find(p => p.Name == name); }
        public UserProperty Add(string name, object type, bool addToFolderFields, object displayFormat)
        {
            var p = new UserProperty { Name = name };
            m_items.Add(p);
            return p;
        }
    }
}
