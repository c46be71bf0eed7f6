/*
 * Wraps a signed-in Google Calendar account. Connect runs the OAuth flow, records the account's
 * name and email, lists its calendars and selects the first one. Every other call goes through
 * CheckConnected and then works on the selected calendar, so Connect must run first, and
 * SelCalendarName switches the target by calendar title. FindEvents pages through the calendar and
 * turns each entry into a cEvent. The create, update and delete methods send a cEvent back and
 * keep its GEventEntry and google_entry_id in step with the server.
 */
using Google.Apis.Auth.OAuth2;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Oauth2.v2;
using Google.Apis.Oauth2.v2.Data;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using ZenleVo;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace AlneMex
{
    public class cGoogleCalendar
    {

        string m_accountName = "";
        string m_accountEmail = "";

        CalendarService m_calendarService;
        IList<CalendarListEntry> m_calendars;
        /// <summary>
        /// The calendar every event call targets; it stays null until Connect finds at least one
        /// calendar.
        /// </summary>
        CalendarListEntry m_selCalendar;

        public string AppName { get; set; }
        /// <summary>
        /// Folder for the stored OAuth token; an empty value means no data store is passed to the
        /// authorization broker.
        /// </summary>
        public string TokenFileFolder { get; set; }

        /// <summary>
        /// Base address of the Google services (e.g. "http://127.0.0.1:8080/"). Null uses Google's own.
        /// </summary>
        public static string ServiceBaseUri { get; set; }

        public string AccountName { get { return m_accountName; } }
        public string AccountEmail { get { return m_accountEmail; } }


        public System.Collections.Generic.List<string> CalendarNames
        {
            get
            {
                System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
                foreach (CalendarListEntry calendar in m_calendars)
                {
                    names.Add(calendar.Summary);
                }
                return names;
            }
        }

        public string SelCalendarName
        {
            get { return (m_selCalendar == null) ? "" : m_selCalendar.Summary; }
            set 
            {
                System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
                foreach (CalendarListEntry calendar in m_calendars)
                {
                    names.Add(calendar.Summary);
                }

                // Selects by title. IndexOf takes the first match, so if two calendars share a
                // name, the earlier one in the account's list wins. An unknown name throws without
                // changing the selection.
                int idx = names.IndexOf(value);
                if (idx >= 0)
                {
                    m_selCalendar = m_calendars[idx];
                }
                else
                {
                    throw new Exception("CalendarName '" + value + "' not recognised in this Google account");
                }
            }
        }


        /// <summary>
        /// Raised before each page request in FindEvents, so a UI host can process messages during
        /// long listings.
        /// </summary>
        public event EventHandler OnApplicationDoEvents;


        public cGoogleCalendar(string aAppName)
        {
            this.AppName = aAppName;
            this.TokenFileFolder = "";
        }


        public void Connect()
        {
            ClientSecrets secrets = new ClientSecrets
            {
                ClientId = "YOUR_CLIENT_ID.apps.googleusercontent.com",
                ClientSecret = "YOUR_CLIENT_SECRET"
            };

            // Profile and email scopes are requested along with calendar access because Connect
            // reads the user's name and email right after signing in.
            string[] Scopes =
            {
                CalendarService.Scope.Calendar,
                Oauth2Service.Scope.UserinfoProfile,
                Oauth2Service.Scope.UserinfoEmail
            };

            FileDataStore file_data_store = null;
            if (this.TokenFileFolder!= "")
            {
                // The second argument marks the folder as a full path rather than one under the
                // user's application-data folder.
                file_data_store = new FileDataStore(this.TokenFileFolder,true);
            }
            // The local OS user name is the key under which the token is stored, so each local
            // user keeps a separate sign-in.
            Task<UserCredential> task_credential= GoogleWebAuthorizationBroker.AuthorizeAsync(
                secrets,
                Scopes,
                System.Environment.UserName,
                CancellationToken.None,
                file_data_store);

            // Blocks for at most 30000 ms (30 seconds) while the user finishes signing in. A
            // faulted task makes Wait throw instead of returning false.
            if(task_credential.Wait(30000)==false)
            { 
                throw new Exception("Timed out waiting for authentication");
            }

            UserCredential credential = task_credential.Result;

            // One initializer is shared by the user-info service and the calendar service, so both
            // use the same credential and base address.
            var inti_params = new BaseClientService.Initializer()
            {
                ApplicationName = this.AppName,
                HttpClientInitializer = credential,
                BaseUri = ServiceBaseUri
            };

            // Get the credentials "Made for" email address
            var oauth2Service = new Oauth2Service(inti_params);
            Userinfo userInfo = oauth2Service.Userinfo.Get().Execute();
            m_accountName = userInfo.Name;
            m_accountEmail = userInfo.Email;

            // Get Google calendar service
            m_calendarService = new CalendarService(inti_params);

            // Get Google Calendar list 
            m_calendars = m_calendarService.CalendarList.List().Execute().Items;
            if(m_calendars.Count>0)
            {
                // Default to first calendar in list
                m_selCalendar = m_calendars[0];
            }
        }


        /// <summary>
        /// Guards every event call: it fails before Connect has run, and also when the account has
        /// no calendars to select.
        /// </summary>
        private void CheckConnected()
        {
            if (m_calendarService == null)
            {
                throw new Exception("cGoogleCalendar not connected - call .Connect()");
            }
            if (m_calendars.Count == 0)
            {
                throw new Exception("Google Accoung has no associated calendars");
            }
        }



        // -------------------------------------------------------------- Google Functions --------------------------

        public Google.Apis.Calendar.v3.Data.Event FindGoogleEvent(string EventID)
        {
            CheckConnected();

            EventsResource.GetRequest request = m_calendarService.Events.Get(m_selCalendar.Id, EventID);
            return request.Execute();
        }



        public cEventCollection FindEvents(DateTime? From = null, DateTime? To = null, string ExtraParamKey = "", string ExtraParamValue = "", bool ExcludeRecurring = true)
        {
            CheckConnected();

            cEventCollection events = new cEventCollection();

            EventsResource.ListRequest request = m_calendarService.Events.List(m_selCalendar.Id);
            // SingleEvents expands each recurring series into separate instances, each carrying
            // RecurringEventId, and the recurring test below relies on that.
            request.SingleEvents = true;
            request.MaxResults = 250; // query in chunks of this
            // A null bound leaves that side of the time range open.
            request.TimeMin = From;
            request.TimeMax = To;

            if (ExtraParamKey != "")
            {
                // The filter is sent as key=value and matches private extended properties, the
                // same maps cEvent.SetExtendedProp writes.
                request.PrivateExtendedProperty = ExtraParamKey + "=" + ExtraParamValue;
            }

            String pageToken = null;
            do
            {
                // Let the user code run a bit
                OnApplicationDoEvents?.Invoke(this, EventArgs.Empty);

                // Execute the request
                request.PageToken = pageToken;
                Events calendar_events = request.Execute();

                // Process this chunk
                foreach (Event calendar_event in calendar_events.Items)
                {
                    // Is this a recurring event
                    bool is_recurring = ((calendar_event.Recurrence != null) && (calendar_event.Recurrence.Count > 0))
                        || ((string.IsNullOrEmpty(calendar_event.RecurringEventId) == false) && (calendar_event.RecurringEventId != calendar_event.Id));
                    if (!(ExcludeRecurring && is_recurring))
                    {
                        cEvent ev = new cEvent();
                        ev.ReadFromGoogleEvent(calendar_event);
                        events.Add(ev);
                    }
                }
                // A null NextPageToken ends the loop after the last page.
                pageToken = calendar_events.NextPageToken;
            } while (pageToken != null);

            return events;
        }




        /// <summary>
        /// Inserts a new entry built from the event and records the server's copy and id on the
        /// event, so later updates and deletes can find it.
        /// </summary>
        public void CreateGoogleEvent(cEvent aEvent)
        {
            CheckConnected();

            Event gEvent = new Event();
            aEvent.WriteToGoogleEventEntry(gEvent);

            Event created = m_calendarService.Events.Insert(gEvent, m_selCalendar.Id).Execute();

            aEvent.GEventEntry = created;
            aEvent.google_entry_id = created.Id;
        }


        public void UpdateGoogleEvent(cEvent aEvent)
        {
            CheckConnected();

            if (string.IsNullOrEmpty(aEvent.google_entry_id))
            {
                throw new Exception("cGoogleCalendar.UpdateGoogleEvent() : update called on event with no 'google_entry_id'");
            }

            // The saved entry is fetched when absent, so the write overlays only the mapped fields
            // on the full server copy and keeps the other fields that Update sends.
            if (aEvent.GEventEntry == null)
            {
                aEvent.GEventEntry = FindGoogleEvent(aEvent.google_entry_id);
            }
            if (aEvent.GEventEntry == null)
            {
                throw new Exception("cGoogleCalendar.UpdateGoogleEvent() : corresponding Google Event not found");
            }

            Event gEvent = aEvent.GEventEntry as Event;
            aEvent.WriteToGoogleEventEntry(gEvent);

            Event updated = m_calendarService.Events.Update(gEvent, m_selCalendar.Id, aEvent.google_entry_id).Execute();

            // The returned entry replaces the saved one, so the next update starts from the latest
            // server state.
            aEvent.GEventEntry = updated;
        }

        public void DeleteGoogleEvent(cEvent aEvent)
        {
            CheckConnected();

            if (string.IsNullOrEmpty(aEvent.google_entry_id))
            {
                throw new Exception("cGoogleCalendar.DeleteGoogleEvent() : update called on event with no 'google_entry_id'");
            }

            if (aEvent.GEventEntry == null)
            {
                aEvent.GEventEntry = FindGoogleEvent(aEvent.google_entry_id);
            }

            // Deletion goes by google_entry_id on the selected calendar.
            m_calendarService.Events.Delete(m_selCalendar.Id, aEvent.google_entry_id).Execute();
        }


    }
}
