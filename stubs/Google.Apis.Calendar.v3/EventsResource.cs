// Stand-in for Google.Apis.Calendar.v3.EventsResource: get, list, insert, update and delete
// against the in-memory calendar of CalendarService.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Util;

namespace Google.Apis.Calendar.v3
{
    public class EventsResource
    {
        readonly CalendarService m_service;

        internal EventsResource(CalendarService Service) { m_service = Service; }

        public GetRequest Get(string calendarId, string eventId) { return new GetRequest(m_service, calendarId, eventId); }
        public ListRequest List(string calendarId) { return new ListRequest(m_service, calendarId); }
        public InsertRequest Insert(Event body, string calendarId) { return new InsertRequest(m_service, body, calendarId); }
        public UpdateRequest Update(Event body, string calendarId, string eventId) { return new UpdateRequest(m_service, body, calendarId, eventId); }
        public DeleteRequest Delete(string calendarId, string eventId) { return new DeleteRequest(m_service, calendarId, eventId); }

        static Event Find(Dictionary<string, Event> events, string eventId)
        {
            Event ev;
            if (eventId == null || !events.TryGetValue(eventId, out ev)) throw CalendarService.Error(HttpStatusCode.NotFound, "Not Found");
            return ev;
        }

        static Event Store(Dictionary<string, Event> events, Event body, string eventId)
        {
            Event ev = CalendarService.Copy(body);
            ev.Id = eventId;
            // Only Updated is stamped here; the Calendar API also sets Created on insert and a new
            // ETag on each write.
            ev.Updated = DateTime.Now;
            events[eventId] = ev;
            return CalendarService.Copy(ev);
        }

        static DateTime When(EventDateTime value)
        {
            return value.DateTime ?? DateTime.ParseExact(value.Date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public class GetRequest
        {
            readonly CalendarService m_service;
            readonly string m_calendarId, m_eventId;

            internal GetRequest(CalendarService Service, string calendarId, string eventId) { m_service = Service; m_calendarId = calendarId; m_eventId = eventId; }

            public Event Execute()
            {
                return m_service.WithCalendar(m_calendarId, events => CalendarService.Copy(Find(events, m_eventId)));
            }
        }

        /// <summary>
        /// Lists events that end after TimeMin and start before TimeMax, holding every
        /// "key=value" of PrivateExtendedProperty, in start order, MaxResults (default 250) a page.
        /// Events are kept singly, so SingleEvents has nothing to expand.
        /// </summary>
        public class ListRequest
        {
            readonly CalendarService m_service;
            readonly string m_calendarId;

            internal ListRequest(CalendarService Service, string calendarId) { m_service = Service; m_calendarId = calendarId; }

            public bool? SingleEvents { get; set; }
            public int? MaxResults { get; set; }
            public DateTime? TimeMin { get; set; }
            public DateTime? TimeMax { get; set; }
            public Repeatable<string> PrivateExtendedProperty { get; set; }
            public string PageToken { get; set; }

            public Events Execute()
            {
                return m_service.WithCalendar(m_calendarId, events =>
                {
                    // Always in start order here; the Calendar API sorts so only when OrderBy is
                    // startTime.
                    List<Event> found = events.Values
                        .Where(ev => TimeMin == null || When(ev.End) > TimeMin)
                        .Where(ev => TimeMax == null || When(ev.Start) < TimeMax)
                        .Where(ev => (PrivateExtendedProperty ?? Enumerable.Empty<string>()).All(filter => HasPrivate(ev, filter)))
                        .OrderBy(ev => When(ev.Start)).ToList();
                    int from = PageToken == null ? 0 : int.Parse(PageToken);
                    int size = MaxResults ?? 250;
                    return new Events
                    {
                        Items = found.Skip(from).Take(size).Select(CalendarService.Copy).ToList(),
                        NextPageToken = from + size < found.Count ? (from + size).ToString() : null
                    };
                });
            }

            static bool HasPrivate(Event ev, string filter)
            {
                int eq = filter.IndexOf('=');
                string value;
                return ev.ExtendedProperties?.Private__ != null
                    && ev.ExtendedProperties.Private__.TryGetValue(filter.Substring(0, eq), out value)
                    && value == filter.Substring(eq + 1);
            }
        }

        public class InsertRequest
        {
            readonly CalendarService m_service;
            readonly Event m_body;
            readonly string m_calendarId;

            internal InsertRequest(CalendarService Service, Event body, string calendarId) { m_service = Service; m_body = body; m_calendarId = calendarId; }

            public Event Execute()
            {
                // Any Id in the body is replaced by a new one here; the Calendar API keeps a
                // client-chosen id when it is valid.
                return m_service.WithCalendar(m_calendarId, events => Store(events, m_body, Guid.NewGuid().ToString("N")));
            }
        }

        public class UpdateRequest
        {
            readonly CalendarService m_service;
            readonly Event m_body;
            readonly string m_calendarId, m_eventId;

            internal UpdateRequest(CalendarService Service, Event body, string calendarId, string eventId) { m_service = Service; m_body = body; m_calendarId = calendarId; m_eventId = eventId; }

            public Event Execute()
            {
                return m_service.WithCalendar(m_calendarId, events => Store(events, m_body, Find(events, m_eventId).Id));
            }
        }

        public class DeleteRequest
        {
            readonly CalendarService m_service;
            readonly string m_calendarId, m_eventId;

            internal DeleteRequest(CalendarService Service, string calendarId, string eventId) { m_service = Service; m_calendarId = calendarId; m_eventId = eventId; }

            public string Execute()
            {
                return m_service.WithCalendar(m_calendarId, events => { events.Remove(Find(events, m_eventId).Id); return ""; });
            }
        }
    }
}
