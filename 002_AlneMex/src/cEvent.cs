/*
 * Holds one calendar appointment in a flat form that can be moved between a DataRow, a Google
 * Calendar Event and another cEvent. Reading and writing go by reflection over public properties,
 * so a DataRow column or a copied property is matched by property name alone. Fields Google has no
 * slot for, such as the local id and the other numeric ids, travel as string extended properties
 * under "AlneMex::" keys. They are written into both the shared and the private maps and read back
 * from the shared map first. EventState keeps its default here and is assigned by the sync code in
 * cEventCollection.
 */
using Google.Apis.Calendar.v3.Data;
using ZenleVo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Event = Google.Apis.Calendar.v3.Data.Event;
using EventDateTime = Google.Apis.Calendar.v3.Data.EventDateTime;

namespace AlneMex
{
    /// <summary>
    /// Marks what a sync pass decided must happen to an event on its side. Only None means nothing
    /// is pending, and the second pass of the collection sync looks only at events still in None.
    /// </summary>
    public enum eEventState
    {
        None = 0,
        CreateNeeded = 1,
        UpdatedNeeded = 2,
        DeleteNeeded = 3
    }

    public class cEvent
    {
        /// <summary>
        /// Local identifier, -1 after construction. The collection sync treats 0 or below as an
        /// event with no local record, which decides between creating a stub and queuing a delete.
        /// </summary>
        public long id { get; set; }
        public string outlook_entry_id { get; set; }
        /// <summary>
        /// An empty string, not null, means the event has never been posted to Google. The sync
        /// code tests this against "", so keeping it non-null matters.
        /// </summary>
        public string google_entry_id { get; set; }
        public bool allday { get; set; }
        public DateTime start { get; set; }
        public DateTime finish { get; set; }
        public string description { get; set; }
        public string notes { get; set; }
        /// <summary>
        /// Compared between the two sides to pick the winner when they differ. It is left out of
        /// InSyncWith, so a timestamp change alone never triggers an update.
        /// </summary>
        public DateTime updatedon { get; set; }
        public eEventState EventState { get; set; }
        public bool autodescription { get; set; }
        public string patientname { get; set; }
        public long? per_id { get; set; }
        public long? staff_id { get; set; }
        public long? apptype_id { get; set; }
        public long? appstatus_id { get; set; }
        public long? clinic_id { get; set; }
        public long? room_id { get; set; }
        public long? sess_id { get; set; }
        public string location { get; set; }
        /// <summary>
        /// The Google entry last read or written for this event, kept so an update can overlay
        /// changes onto the full server copy. CopyFrom passes the same reference on, so two cEvent
        /// objects can end up sharing one entry.
        /// </summary>
        public Event GEventEntry { get; set; }

        public cEvent()
        {
            this.id = -1;
            this.start = new DateTime(1900, 1, 1);
            this.finish = new DateTime(1900, 1, 1);
            this.updatedon = new DateTime(1900, 1, 1);
            this.EventState = eEventState.None;

            // Set all string as empty strings
            foreach (PropertyInfo pi in GetType().GetProperties())
            {
                // Reflection covers every public string and bool property, so strings start as
                // empty rather than null. InSyncWith compares with != and the sync code tests
                // google_entry_id against "", and both would treat null and empty as different.
                if (pi.PropertyType == typeof(string))
                {
                    pi.SetValue(this, string.Empty, null);
                }
                if (pi.PropertyType == typeof(System.Boolean))
                {
                    pi.SetValue(this, false, null);
                }
            }

        }

        /// <summary>
        /// Starts from the defaults and then overwrites every public property from the source. The
        /// copy therefore also carries the source's id, EventState and GEventEntry reference, and
        /// the sync code sets EventState afterwards.
        /// </summary>
        public cEvent(cEvent CopyFromEvent) : this()
        {
            this.CopyFrom(CopyFromEvent);
        }




        /// <summary>
        /// Field-by-field equality over the data both sides store. updatedon, EventState and
        /// GEventEntry are left out, so bookkeeping never makes two events look different. Strings
        /// compare ordinally by value, so a difference in letter case or whitespace counts as out
        /// of sync, and a null id differs from 0.
        /// </summary>
        public bool InSyncWith(cEvent Event)
        {
            if (this.id != Event.id) return false;
            if (this.outlook_entry_id != Event.outlook_entry_id) return false;
            if (this.google_entry_id != Event.google_entry_id) return false;
            if (this.start != Event.start) return false;
            if (this.finish != Event.finish) return false;
            if (this.allday != Event.allday) return false;
            if (this.description != Event.description) return false;
            if (this.notes != Event.notes) return false;
            if (this.autodescription != Event.autodescription) return false;
            if (this.patientname != Event.patientname) return false;
            if (this.per_id != Event.per_id) return false;
            if (this.staff_id != Event.staff_id) return false;
            if (this.apptype_id != Event.apptype_id) return false;
            if (this.appstatus_id != Event.appstatus_id) return false;
            if (this.clinic_id != Event.clinic_id) return false;
            if (this.room_id != Event.room_id) return false;
            if (this.sess_id != Event.sess_id) return false;
            if (this.location != Event.location) return false;
            return true;
        }

        /// <summary>
        /// Copies each public property by name through reflection, looking it up on the source's
        /// runtime type; a property the source lacks is left unchanged. The copy is shallow, so
        /// GEventEntry ends up as the same object on both. id and EventState are copied too, which
        /// is why the sync restores id and sets EventState after calling this.
        /// </summary>
        public void CopyFrom(cEvent FromEvent)
        {
            foreach (PropertyInfo pi in GetType().GetProperties())
            {
                PropertyInfo from_pi = FromEvent.GetType().GetProperty(pi.Name);
                if (from_pi != null)
                {
                    pi.SetValue(this, from_pi.GetValue(FromEvent, null), null);
                }
            }
        }

        /// <summary>
        /// Builds a one-line label in the current culture's short date and time formats. A timed
        /// event on one day gives the date, start time, a dash and the end time, and an event
        /// spanning days adds the end date. All-day events drop the times and gain " All Day". The
        /// description always follows after ": ".
        /// </summary>
        public override string ToString()
        {
            string str = "";
            str += this.start.ToShortDateString();
            if (this.allday == false) str += " " + this.start.ToShortTimeString();
            if (this.start.Date != this.finish.Date)
            {
                str += "-" + this.finish.Date.ToShortDateString();
                if (this.allday == false) str += " " + this.finish.ToShortTimeString();
            }
            else if (this.allday == false) str += "-" + this.finish.ToShortTimeString();
            if (this.allday == true) str += " All Day";

            str += ": " + this.description;

            return str;
        }


        /// <summary>
        /// Fills each property whose name matches a column of the row's table. DBNull columns are
        /// skipped, so those properties keep the constructor's values. PropertyInfo.SetValue does
        /// no conversion, so a column's type must match the property's type; for example, an int
        /// column for a long property throws.
        /// </summary>
        public void ReadFromDataRow(DataRow row)
        {
            DataTable table = row.Table;
            foreach (PropertyInfo pi in GetType().GetProperties())
            {
                if (table.Columns.Contains(pi.Name))
                {
                    if (row[pi.Name] == DBNull.Value)
                        continue;

                    Object val = row[pi.Name];
                    pi.SetValue(this, val, null);
                }
            }
        }



        /// <summary>
        /// The reverse of ReadFromDataRow: writes every property that has a same-named column,
        /// turning null strings or null ids into DBNull. Columns with no matching property are left
        /// untouched.
        /// </summary>
        public void WriteToDataRow(DataRow row)
        {
            DataTable table = row.Table;
            foreach (PropertyInfo pi in GetType().GetProperties())
            {
                if (table.Columns.Contains(pi.Name))
                {
                    Object val = pi.GetValue(this,null);
                    if (val == null) val = DBNull.Value;
                    row[pi.Name] = val;
                }
            }
        }



        public void ReadFromGoogleEvent(Object aEventEntry)
        {
            Event event_entry = aEventEntry as Event;

            this.GEventEntry = event_entry;
            this.google_entry_id = event_entry.Id;
            this.description = cDBFuncs.ToString(event_entry.Summary);
            this.notes = cDBFuncs.ToString(event_entry.Description);
            // A timed event carries Start.DateTime, while an all-day event carries only date
            // strings, so the presence of DateTime decides allday. For all-day events the Calendar
            // API's end date is exclusive, so finish holds the day after the last day, and
            // WriteToGoogleEventEntry writes it back unchanged.
            if (event_entry.Start.DateTime.HasValue)
            {
                this.allday = false;
                this.start = (DateTime)event_entry.Start.DateTime;
                this.finish = (DateTime)event_entry.End.DateTime;
            }
            else
            {
                this.allday = true;
                this.start = cDateTime.FromUniDateString(event_entry.Start.Date);
                this.finish = cDateTime.FromUniDateString(event_entry.End.Date);
            }
            this.location = cDBFuncs.ToString(event_entry.Location);
            // Expects Updated to be set, as it is on entries returned by the API.
            this.updatedon = (DateTime)event_entry.Updated;

            // Extended properties are the way of storing alnemex specific data into a Google Calendar event
            this.id = GetExtendedPropAsLong(event_entry, "AlneMex::id");
            // Each key is looked up in the shared map and then in the private one; a missing key
            // reaches the conversion helpers as null.
            this.outlook_entry_id = GetExtendedProp(event_entry, "AlneMex::outlook_entry_id");
            this.autodescription = GetExtendedPropAsBool(event_entry, "AlneMex::autodescription");
            this.patientname = GetExtendedProp(event_entry, "AlneMex::patientname");
            this.per_id = GetExtendedPropAsNLong(event_entry, "AlneMex::per_id");
            this.staff_id = GetExtendedPropAsNLong(event_entry, "AlneMex::staff_id");
            this.apptype_id = GetExtendedPropAsNLong(event_entry, "AlneMex::apptype_id");
            this.appstatus_id = GetExtendedPropAsNLong(event_entry, "AlneMex::appstatus_id");
            this.clinic_id = GetExtendedPropAsNLong(event_entry, "AlneMex::clinic_id");
            this.room_id = GetExtendedPropAsNLong(event_entry, "AlneMex::room_id");
            this.sess_id = GetExtendedPropAsNLong(event_entry, "AlneMex::sess_id");
        }




        /// <summary>
        /// Overwrites the summary, description, times, location and the AlneMex keys. Other fields
        /// already on the entry are kept, which matters because Update sends the whole entry.
        /// </summary>
        public void WriteToGoogleEventEntry(Object aEventEntry)
        {
            Event event_entry = aEventEntry as Event;

            event_entry.Summary = this.description;
            event_entry.Description = this.notes;
            // A fresh EventDateTime is built in each branch, so switching between timed and
            // all-day never leaves the other field set. All-day dates are written as yyyy-MM-dd
            // text, and timed events as DateTime values.
            if (this.allday == true)
            {
                event_entry.Start = new EventDateTime();
                event_entry.Start.Date = string.Format("{0:yyyy-MM-dd}", this.start);
                event_entry.End = new EventDateTime();
                event_entry.End.Date = string.Format("{0:yyyy-MM-dd}", this.finish);
            }
            else
            {
                event_entry.Start = new EventDateTime();
                event_entry.Start.DateTime = this.start;
                event_entry.End = new EventDateTime();
                event_entry.End.DateTime = this.finish;
            }
            event_entry.Location = this.location;

            // Extended properties are the way of storing alnemex specific data into a Google Calendar event
            SetExtendedProp(event_entry, "AlneMex::id", this.id.ToString());
            // These keys match those read in ReadFromGoogleEvent, so an entry written here reads
            // back into the same fields. id and the bool are written as text, and a null id as an
            // empty string.
            SetExtendedProp(event_entry, "AlneMex::outlook_entry_id", this.outlook_entry_id);
            SetExtendedPropAsBool(event_entry, "AlneMex::autodescription", this.autodescription);
            SetExtendedProp(event_entry, "AlneMex::patientname", this.patientname);
            SetExtendedPropAsNLong(event_entry, "AlneMex::per_id", this.per_id);
            SetExtendedPropAsNLong(event_entry, "AlneMex::staff_id", this.staff_id);
            SetExtendedPropAsNLong(event_entry, "AlneMex::apptype_id", this.apptype_id);
            SetExtendedPropAsNLong(event_entry, "AlneMex::appstatus_id", this.appstatus_id);
            SetExtendedPropAsNLong(event_entry, "AlneMex::clinic_id", this.clinic_id);
            SetExtendedPropAsNLong(event_entry, "AlneMex::room_id", this.room_id);
            SetExtendedPropAsNLong(event_entry, "AlneMex::sess_id", this.sess_id);
        }


        /// <summary>
        /// Reads a key as text. The three typed variants below differ only in which cDBFuncs
        /// conversion receives the raw string, which may be null.
        /// </summary>
        private string GetExtendedProp(Event event_entry, String name)
        {
            return cDBFuncs.ToString(this.FindExtendedProp(event_entry, name));
        }

        private long GetExtendedPropAsLong(Event event_entry, string name)
        {
            return cDBFuncs.ToLong(this.FindExtendedProp(event_entry, name));
        }

        private long? GetExtendedPropAsNLong(Event event_entry, string name)
        {
            return cDBFuncs.ToNullableLong(this.FindExtendedProp(event_entry, name));
        }

        private bool GetExtendedPropAsBool(Event event_entry, string name)
        {
            return cDBFuncs.ToBool(this.FindExtendedProp(event_entry, name));
        }



        /// <summary>
        /// Writes the value under the key in both the shared and private maps, overwriting an
        /// existing entry or adding a new one. When the entry has no extended properties at all,
        /// both maps are created first; if the object exists but one map is null, that map is
        /// skipped. Writing the private map is what lets FindEvents filter on these keys, since its
        /// query matches private properties.
        /// </summary>
        private void SetExtendedProp(Event event_entry, String name, String value)
        {
            if (event_entry.ExtendedProperties == null)
            {
                event_entry.ExtendedProperties = new Event.ExtendedPropertiesData();
                event_entry.ExtendedProperties.Shared = new Dictionary<string, string>();
                event_entry.ExtendedProperties.Private__ = new Dictionary<string, string>();
            }

            if (event_entry.ExtendedProperties.Shared != null)
            {
                bool found = false;
                foreach (KeyValuePair<string, string> pair in event_entry.ExtendedProperties.Shared)
                {
                    string p_name = pair.Key;
                    string p_value = pair.Value;
                    if (p_name == name)
                    {
                        // The loop breaks right after this write, so the enumerator is never
                        // advanced over a changed dictionary.
                        event_entry.ExtendedProperties.Shared[name] = value;
                        found = true;
                        break;
                    }
                }
                if (found == false)
                {
                    event_entry.ExtendedProperties.Shared.Add(name, value);
                }
            }

            if (event_entry.ExtendedProperties.Private__ != null)
            {
                bool found = false;
                foreach (KeyValuePair<string, string> pair in event_entry.ExtendedProperties.Private__)
                {
                    string p_name = pair.Key;
                    string p_value = pair.Value;
                    if (p_name == name)
                    {
                        event_entry.ExtendedProperties.Private__[name] = value;
                        found = true;
                        break;
                    }
                }
                if (found == false)
                {
                    event_entry.ExtendedProperties.Private__.Add(name, value);
                }
            }
        }

        private void SetExtendedPropAsBool(Event event_entry, string name, bool value)
        {
            SetExtendedProp(event_entry, name, value.ToString());
        }

        private void SetExtendedPropAsLong(Event event_entry, string name, long value)
        {
            SetExtendedProp(event_entry, name, value.ToString());
        }

        private void SetExtendedPropAsNLong(Event event_entry, string name, long? value)
        {
            // A null id is written as an empty string because the maps hold only strings.
            SetExtendedProp(event_entry, name, (value == null ? "" : ((long)value).ToString()));
        }



        /// <summary>
        /// Returns the shared value if the key is there, otherwise the private one, otherwise null.
        /// When the entry has no extended properties, it creates empty maps on the entry, so even a
        /// read changes the entry that is later sent back.
        /// </summary>
        private string FindExtendedProp(Event event_entry, String name)
        {
            if (event_entry.ExtendedProperties == null)
            {
                event_entry.ExtendedProperties = new Event.ExtendedPropertiesData();
                event_entry.ExtendedProperties.Shared = new Dictionary<string, string>();
                event_entry.ExtendedProperties.Private__ = new Dictionary<string, string>();
            }

            if (event_entry.ExtendedProperties.Shared != null)
            {
                foreach (KeyValuePair<string, string> pair in event_entry.ExtendedProperties.Shared)
                {
                    string p_name = pair.Key;
                    string p_value = pair.Value;
                    if (p_name == name)
                        return p_value;
                }
            }
            if (event_entry.ExtendedProperties.Private__ != null)
            {
                foreach (KeyValuePair<string, string> pair in event_entry.ExtendedProperties.Private__)
                {
                    string p_name = pair.Key;
                    string p_value = pair.Value;
                    if (p_name == name)
                        return p_value;
                }
            }
            return null;
        }

        /// <summary>
        /// Removes the key from whichever maps hold it. Unlike the set and find helpers, it expects
        /// ExtendedProperties to already exist.
        /// </summary>
        private void DeleteExtendedProp(Event event_entry, String name)
        {
            if (event_entry.ExtendedProperties.Shared != null)
            {
                foreach (KeyValuePair<string, string> pair in event_entry.ExtendedProperties.Shared)
                {
                    string p_name = pair.Key;
                    string p_value = pair.Value;
                    if (p_name == name)
                    {
                        // The break right after removal keeps the enumerator from being used after
                        // the dictionary changes.
                        event_entry.ExtendedProperties.Shared.Remove(p_name);
                        break;
                    }
                }
            }
            if (event_entry.ExtendedProperties.Private__ != null)
            {
                foreach (KeyValuePair<string, string> pair in event_entry.ExtendedProperties.Private__)
                {
                    string p_name = pair.Key;
                    string p_value = pair.Value;
                    if (p_name == name)
                    {
                        event_entry.ExtendedProperties.Private__.Remove(p_name);
                        break;
                    }
                }
            }
        }



    }
}
