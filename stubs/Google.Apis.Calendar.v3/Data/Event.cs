// Stand-in for Google.Apis.Calendar.v3.Data (Google Calendar API v3 data types): only the members AlneMex uses.
using System;
using System.Collections.Generic;

namespace Google.Apis.Calendar.v3.Data
{
    public class Event
    {
        public string Id { get; set; }
        public string Summary { get; set; }
        public string Description { get; set; }
        public string Location { get; set; }
        public EventDateTime Start { get; set; }
        public EventDateTime End { get; set; }
        public DateTime? Updated { get; set; }
        public IList<string> Recurrence { get; set; }
        public string RecurringEventId { get; set; }
        public ExtendedPropertiesData ExtendedProperties { get; set; }

        public class ExtendedPropertiesData
        {
            public IDictionary<string, string> Private__ { get; set; }
            public IDictionary<string, string> Shared { get; set; }
        }
    }

    /// <summary>A timed value carries DateTime; an all-day value carries only Date ("yyyy-MM-dd").</summary>
    public class EventDateTime
    {
        public string Date { get; set; }
        public DateTime? DateTime { get; set; }
    }

    /// <summary>One page of a listing.</summary>
    public class Events
    {
        public IList<Event> Items { get; set; }
        public string NextPageToken { get; set; }
    }

    public class CalendarList
    {
        public IList<CalendarListEntry> Items { get; set; }
    }

    public class CalendarListEntry
    {
        public string Id { get; set; }
        public string Summary { get; set; }
    }
}
