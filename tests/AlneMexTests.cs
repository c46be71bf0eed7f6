using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using AlneMex;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Util.Store;
using Xunit;
using Event = Google.Apis.Calendar.v3.Data.Event;
using EventDateTime = Google.Apis.Calendar.v3.Data.EventDateTime;

namespace Tests
{
    public class AlneMexTests
    {
        // Signs in through a saved token and a local userinfo service, as Connect does against Google.
        [Fact]
        public async System.Threading.Tasks.Task ConnectsThenCreatesFindsUpdatesAndDeletesAnEvent()
        {
            // A fresh folder per run keeps the stored token apart from other runs; the finally
            // block deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "alnemex-" + Guid.NewGuid().ToString("N"));
            // The token is stored under the current user name, the same key that later shows up as
            // the only calendar name. It was issued now and lasts an hour, so Connect has no
            // reason to refresh it.
            await new FileDataStore(dir, true).StoreAsync(Environment.UserName, new TokenResponse
            {
                AccessToken = "tok1", RefreshToken = "ref1", ExpiresInSeconds = 3600, IssuedUtc = DateTime.UtcNow
            });
            // This handler returns the account only for the userinfo path with the stored token
            // "tok1". Any other request it sees gets 401.
            var host = new LocalHttpHost(r => r.Path == "/oauth2/v2/userinfo" && r.Headers["Authorization"] == "Bearer tok1"
                ? (200, "application/json", "{\"name\":\"Ann Smith\",\"email\":\"ann@example.com\"}")
                : (401, "application/json", "{}"));
            try
            {
                // ServiceBaseUri is static and shared by every test, so it is set back to null in
                // the finally block.
                cGoogleCalendar.ServiceBaseUri = host.Url + "/";
                var cal = new cGoogleCalendar("AlneMexTests") { TokenFileFolder = dir };
                cal.Connect();
                Assert.Equal("Ann Smith", cal.AccountName);
                Assert.Equal("ann@example.com", cal.AccountEmail);
                Assert.Equal(new List<string> { Environment.UserName }, cal.CalendarNames);
                cal.SelCalendarName = Environment.UserName;
                // Choosing a calendar name that is not in CalendarNames throws.
                Assert.Throws<Exception>(() => cal.SelCalendarName = "nope");

                DateTime day = new DateTime(2031, 5, 6, 9, 0, 0);
                string tag = Guid.NewGuid().ToString("N");
                var ev = new cEvent { id = 42, start = day, finish = day.AddHours(1), description = "Check-up", patientname = tag, staff_id = 3 };
                cal.CreateGoogleEvent(ev);
                // Creating the event fills in its Google id.
                Assert.NotEqual("", ev.google_entry_id);
                // Enough more events under the same tag for a second page (250 a page).
                for (int i = 0; i < 250; i++)
                    cal.CreateGoogleEvent(new cEvent { id = 1000 + i, start = day.AddDays(1), finish = day.AddDays(1).AddHours(1), patientname = tag });

                int turns = 0;
                cal.OnApplicationDoEvents += (s, e) => turns++;
                // The window runs from an hour before the first event to two days on, so it covers
                // both days: 1 + 250 = 251.
                Assert.Equal(251, cal.FindEvents(day.AddHours(-1), day.AddDays(2), "AlneMex::patientname", tag).Count);
                // Two turns mean the handler ran once for each page fetched.
                Assert.Equal(2, turns);

                // A window from 9:30 to 11:00 finds the 9:00–10:00 event, so a partial overlap is
                // enough.
                cEventCollection found = cal.FindEvents(day.AddMinutes(30), day.AddHours(2), "AlneMex::id", "42");
                Assert.Equal(1, found.Count);
                cEvent got = found[0];
                Assert.True(got.InSyncWith(ev));
                // A window starting at 10:00, exactly when the event finishes, misses it. A null
                // end leaves the window open.
                Assert.Equal(0, cal.FindEvents(day.AddHours(1), null, "AlneMex::id", "42").Count);

                got.description = "Follow-up";
                got.location = "Room 2";
                // With the cached entry cleared, the update must still reach the stored event,
                // which is checked by its Google id below.
                got.GEventEntry = null;
                cal.UpdateGoogleEvent(got);
                Event stored = cal.FindGoogleEvent(ev.google_entry_id);
                Assert.Equal("Follow-up", stored.Summary);
                Assert.Equal("Room 2", stored.Location);
                // The staff id set at creation survives the update as a private extended property.
                Assert.Equal("3", stored.ExtendedProperties.Private__["AlneMex::staff_id"]);

                cal.DeleteGoogleEvent(got);
                // Null for both bounds searches with no time limit.
                Assert.Equal(0, cal.FindEvents(null, null, "AlneMex::id", "42").Count);
                Assert.ThrowsAny<Exception>(() => cal.FindGoogleEvent(ev.google_entry_id));
            }
            finally
            {
                cGoogleCalendar.ServiceBaseUri = null;
                host.Dispose();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// This builds a cEvent as if it had been read back from Google. An id of 0 leaves out the
        /// local id, like an event made in Google. Summary and Location are set after the write, so
        /// they override whatever it put there.
        /// </summary>
        static cEvent FromGoogle(string gid, long id, DateTime updated, string summary, string location = null)
        {
            var g = new Event { Id = gid, Updated = updated };
            if (id > 0) new cEvent { id = id }.WriteToGoogleEventEntry(g);
            g.Summary = summary;
            g.Location = location;
            g.Start = new EventDateTime { DateTime = new DateTime(2030, 1, 2, 9, 0, 0) };
            g.End = new EventDateTime { DateTime = new DateTime(2030, 1, 2, 10, 0, 0) };
            var ev = new cEvent();
            ev.ReadFromGoogleEvent(g);
            return ev;
        }

        /// <summary>
        /// The start and finish match FromGoogle's, so only the id, description and updated time
        /// can differ.
        /// </summary>
        static cEvent Local(long id, string gid, DateTime updated, string description)
        {
            return new cEvent
            {
                id = id, google_entry_id = gid, updatedon = updated, description = description,
                start = new DateTime(2030, 1, 2, 9, 0, 0), finish = new DateTime(2030, 1, 2, 10, 0, 0)
            };
        }

        [Fact]
        public void SyncMarksNewChangedAndDeletedEvents()
        {
            // The updated times decide which side wins: a newer local copy pushes to Google, and a
            // newer Google copy updates ours.
            DateTime older = new DateTime(2030, 1, 1), newer = new DateTime(2030, 1, 5);
            var ours = new cEventCollection();
            ours.Add(Local(1, "", newer, "Never posted"));
            ours.Add(Local(2, "g2", newer, "Changed here"));
            ours.Add(Local(3, "g3", older, "Gone from Google"));
            ours.Add(Local(6, "g6", older, "Same"));
            ours.Add(Local(7, "g7", older, "Old text"));
            var google = new cEventCollection();
            google.Add(FromGoogle("g2", 2, older, "Old"));
            google.Add(FromGoogle("g4", 0, older, "Made in Google"));
            google.Add(FromGoogle("g5", 5, older, "Deleted here"));
            // No location on the Google side, "" locally: still in sync.
            google.Add(FromGoogle("g6", 6, older, "Same"));
            google.Add(FromGoogle("g7", 7, newer, "New text", "Room 1"));

            ours.SyncWithGoogleCollection(google);

            // Sync appends to the collections. Google had entries 0–4, so the unposted local event
            // 1 lands at index 5.
            Assert.Equal(eEventState.CreateNeeded, google[5].EventState);
            Assert.Equal(1, google[5].id);
            Assert.Equal(eEventState.UpdatedNeeded, google[0].EventState);
            Assert.Equal("Changed here", google[0].description);
            // g3 is no longer in Google, so the local copy is marked for deletion.
            Assert.Equal(eEventState.DeleteNeeded, ours[2].EventState);
            // g4 came from Google with no local id, so a local copy is appended at index 5.
            Assert.Equal(eEventState.CreateNeeded, ours[5].EventState);
            Assert.Equal("g4", ours[5].google_entry_id);
            // g5 carries local id 5, which is not in ours, so it is deleted in Google.
            Assert.Equal(eEventState.DeleteNeeded, google[2].EventState);
            Assert.Equal(eEventState.None, ours[3].EventState);
            Assert.Equal(eEventState.None, google[3].EventState);
            Assert.Equal(eEventState.UpdatedNeeded, ours[4].EventState);
            Assert.Equal("New text", ours[4].description);
            Assert.Equal("Room 1", ours[4].location);
            Assert.Equal(7, ours[4].id);

            // A compare handler replaces InSyncWith.
            var ours2 = new cEventCollection();
            ours2.Add(Local(2, "g2", newer, "Changed here"));
            var google2 = new cEventCollection();
            google2.Add(FromGoogle("g2", 2, older, "Old"));
            // The handler calls any pair with the same id equal, so the newer local text triggers
            // no update.
            ours2.OnCompareEvents += (a, b) => a.id == b.id;
            ours2.SyncWithGoogleCollection(google2);
            Assert.Equal(eEventState.None, google2[0].EventState);

            // Linked by local id only (its Google id forgotten), or by Google id only (the Google copy lacks the
            // local id): both sides stay.
            var ours3 = new cEventCollection();
            ours3.Add(Local(8, "", older, "Same"));
            ours3.Add(Local(9, "g9", older, "Same"));
            var google3 = new cEventCollection();
            google3.Add(FromGoogle("g8", 8, older, "Same"));
            google3.Add(FromGoogle("g9", 0, older, "Same"));
            ours3.OnCompareEvents += (a, b) => a.google_entry_id == b.google_entry_id;
            ours3.SyncWithGoogleCollection(google3);
            Assert.Equal(eEventState.None, google3[0].EventState);
            Assert.Equal(eEventState.None, ours3[1].EventState);
        }

        [Fact]
        public void ToStringShowsEachTimeOnce()
        {
            CultureInfo was = Thread.CurrentThread.CurrentCulture;
            // The invariant culture fixes the date format the strings below expect. The finally
            // block restores the thread's culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                DateTime s = new DateTime(2030, 1, 2, 9, 0, 0);
                // On a single day the date is shown once, followed by both times.
                Assert.Equal("01/02/2030 09:00-10:30: A", new cEvent { start = s, finish = s.AddMinutes(90), description = "A" }.ToString());
                // When the event runs past midnight, both ends show their full date.
                Assert.Equal("01/02/2030 09:00-01/03/2030 10:30: A", new cEvent { start = s, finish = s.AddMinutes(1530), description = "A" }.ToString());
                // An all-day event shows dates only, with no times.
                Assert.Equal("01/02/2030-01/03/2030 All Day: A", new cEvent { allday = true, start = s.Date, finish = s.Date.AddDays(1), description = "A" }.ToString());
                Assert.Equal("01/02/2030 All Day: A", new cEvent { allday = true, start = s.Date, finish = s.Date, description = "A" }.ToString());
            }
            finally { Thread.CurrentThread.CurrentCulture = was; }
        }

        [Fact]
        public void ReadsAndWritesADataRow()
        {
            var table = new System.Data.DataTable();
            table.Columns.Add("id", typeof(long));
            table.Columns.Add("description", typeof(string));
            table.Columns.Add("staff_id", typeof(long));
            table.Columns.Add("allday", typeof(bool));
            table.Columns.Add("other", typeof(string));
            // A DBNull in staff_id must read back as null. The "other" column has no cEvent field,
            // so writing must leave it as it is.
            System.Data.DataRow row = table.Rows.Add(5L, "Scan", DBNull.Value, true, "x");
            var ev = new cEvent();
            ev.ReadFromDataRow(row);
            Assert.Equal(5, ev.id);
            Assert.Equal("Scan", ev.description);
            Assert.Null(ev.staff_id);
            Assert.True(ev.allday);
            var copy = new cEvent(ev) { staff_id = 9, description = "Scan 2" };
            // The copy constructor followed by changes to two fields must count as out of sync.
            Assert.False(copy.InSyncWith(ev));
            copy.WriteToDataRow(row);
            Assert.Equal(9L, row["staff_id"]);
            Assert.Equal("Scan 2", row["description"]);
            Assert.Equal("x", row["other"]);
        }
    }
}
