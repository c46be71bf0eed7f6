// Stand-in for Google.Apis.Calendar.v3.CalendarService, which no registry here serves.
// It keeps the calendars in memory, one calendar for each signed-in account, and serves only
// the calls AlneMex makes. The account is the UserId of the credential the service is built
// with (BaseClientService.Initializer.HttpClientInitializer); without one every call is refused.
using System.Collections.Generic;
using System.Net;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Services;
using Newtonsoft.Json;

namespace Google.Apis.Calendar.v3
{
    public class CalendarService
    {
        public static class Scope
        {
            public const string Calendar = "https://www.googleapis.com/auth/calendar";
        }

        // Calendar id -> (event id -> event), shared by every service in the process.
        static readonly Dictionary<string, Dictionary<string, Event>> s_calendars = new Dictionary<string, Dictionary<string, Event>>();

        readonly string m_user;

        public CalendarListResource CalendarList { get; }
        public EventsResource Events { get; }

        public CalendarService(BaseClientService.Initializer initializer)
        {
            m_user = (initializer.HttpClientInitializer as UserCredential)?.UserId;
            CalendarList = new CalendarListResource(this);
            Events = new EventsResource(this);
        }

        /// <summary>Runs Action on the events of CalendarId, under the store's lock.</summary>
        internal T WithCalendar<T>(string CalendarId, System.Func<Dictionary<string, Event>, T> Action)
        {
            lock (s_calendars)
            {
                if (m_user == null) throw Error(HttpStatusCode.Unauthorized, "Login Required");
                if (!s_calendars.ContainsKey(m_user)) s_calendars[m_user] = new Dictionary<string, Event>();
                if (CalendarId != m_user) throw Error(HttpStatusCode.NotFound, "Calendar not found: " + CalendarId);
                return Action(s_calendars[m_user]);
            }
        }

        internal string User { get { return m_user; } }

        internal static GoogleApiException Error(HttpStatusCode Status, string Message)
        {
            return new GoogleApiException("calendar", Message) { HttpStatusCode = Status };
        }

        /// <summary>Stored events never share objects with the caller's, as over the wire.</summary>
        internal static T Copy<T>(T Value)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(Value));
        }
    }

    public class CalendarListResource
    {
        readonly CalendarService m_service;

        internal CalendarListResource(CalendarService Service) { m_service = Service; }

        public ListRequest List() { return new ListRequest(m_service); }

        public class ListRequest
        {
            readonly CalendarService m_service;

            internal ListRequest(CalendarService Service) { m_service = Service; }

            public CalendarList Execute()
            {
                string id = m_service.User;
                return m_service.WithCalendar(id, events => new CalendarList
                {
                    Items = new List<CalendarListEntry> { new CalendarListEntry { Id = id, Summary = id } }
                });
            }
        }
    }
}
