using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace AlneMex
{
    /// <summary>
    /// Events are kept in insertion order and duplicates are allowed. The lookups return the first
    /// match.
    /// </summary>
    public class cEventCollection : IEnumerable
    {

        List<cEvent> m_lst = new List<cEvent>();

        public void Add(cEvent Ev)
        {
            m_lst.Add(Ev);
        }

        public void Clear()
        {
            m_lst.Clear();
        }

        public void Remove(cEvent Ev)
        {
            m_lst.Remove(Ev);
        }

        public void RemoveAt(int idx)
        {
            m_lst.RemoveAt(idx);
        }
        public int Count { get { return m_lst.Count; } }



        public cEvent this[int index]
        {
            get
            {
                return (cEvent)m_lst[index];
            }
            set
            {
                m_lst[index] = value;
            }
        }

        /// <summary>
        /// The enumeration is non-generic, so each foreach casts the items to cEvent.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_lst.GetEnumerator();
        }

        // Virtual event to allowuser code to programmatically compare two events
        public delegate bool del_CompareEvents(cEvent ev1, cEvent ev2);
        /// <summary>
        /// When set, this replaces InSyncWith as the equality test. With several handlers attached,
        /// only the last one's return value counts.
        /// </summary>
        public event del_CompareEvents OnCompareEvents;


        /// <summary>
        /// Returns the first match only. Unposted stubs all keep the -1 default, so several can
        /// match.
        /// </summary>
        public cEvent FindFromID(long id)
        {
            foreach (cEvent ev in m_lst)
            {
                if (ev.id == id) return ev;
            }
            return null;
        }

        public cEvent FindFromGoogleEntryID(string google_id)
        {
            // An empty id never matches, so events not yet posted to Google are never paired with
            // each other.
            if (google_id == "") return null;
            foreach (cEvent ev in m_lst)
            {
                if (ev.google_entry_id == google_id) return ev;
            }
            return null;
        }



        /// <summary>
        /// Only marks events: it sets EventState on both collections and adds stubs, and the caller
        /// then performs the creates, updates and deletes. The Google pass runs first so the local
        /// pass can skip anything it already marked.
        /// </summary>
        public void SyncWithGoogleCollection(cEventCollection GoogleEvents)
        {

            foreach (cEvent gEvent in GoogleEvents)
            {

                cEvent ourEvent = this.FindFromGoogleEntryID(gEvent.google_entry_id);
                if (ourEvent == null)
                {
                    // An id of zero or less means the Google entry has no local record yet.
                    if(gEvent.id<=0)
                    {
                        // This is a Google event with no corresponding full PS Event - need to add a stub into our Event collection
                        ourEvent = new cEvent(gEvent);
                        ourEvent.EventState = eEventState.CreateNeeded;
                        this.Add(ourEvent);
                    }
                    else if (this.FindFromID(gEvent.id) == null)
                    {
                        // The Google Event doesn't have a corresponding PS event.  We'll assume the PS Event has been
                        // deleted, therefore we need to queue this event for delete on the Google side too
                        gEvent.EventState = eEventState.DeleteNeeded;
                    }
                }
                else
                {
                    bool inSync = false;
                    if (OnCompareEvents != null)
                    {
                       inSync = OnCompareEvents(ourEvent, gEvent);

                    }
                    else
                    {
                        inSync = ourEvent.InSyncWith(gEvent);
                    }
                    if (inSync == false)
                    {
                        // the events match ok, but are they "in sync" ?
                        if (ourEvent.updatedon < gEvent.updatedon)
                        {
                            // The Google event is the most recent - therefore use google's update
                            long our_id = ourEvent.id;
                            // CopyFrom overwrites id, so it is saved and restored. The Google id,
                            // GEventEntry and updatedon come over from the Google side.
                            ourEvent.CopyFrom(gEvent);
                            ourEvent.id = our_id;
                            ourEvent.EventState = eEventState.UpdatedNeeded;
                        }
                        else
                        {
                            // Our PS event is the most recent
                            gEvent.CopyFrom(ourEvent);
                            gEvent.EventState = eEventState.UpdatedNeeded;
                        }
                    }
                }
            }

            // Look for PS Events that hadn't got a Google ID and therefore didn't get found in the above loop
            foreach (cEvent ourEvent in m_lst)
            {
                // Stubs from the first pass already carry CreateNeeded. Only local events that
                // pass left at None, including ones it found in sync, are looked at here.
                if (ourEvent.EventState == eEventState.None)
                {
                    // These are matched by local id, or by Google id when the first pass already
                    // paired them.
                    cEvent gEvent = GoogleEvents.FindFromID(ourEvent.id) ?? GoogleEvents.FindFromGoogleEntryID(ourEvent.google_entry_id);
                    if (gEvent == null)
                    {
                        // An empty Google id means this event was never posted.
                        if (ourEvent.google_entry_id == "")
                        {
                            // This is a PS event not in Google - need to post it to Google
                            gEvent = new cEvent(ourEvent);
                            gEvent.EventState = eEventState.CreateNeeded;
                            GoogleEvents.Add(gEvent);
                        }
                        else
                        {
                            // This is a PS event that owns a gooogle id, but has not been found.  Therefore has been removed
                            // from google already.  We need to delete the PS event too
                            ourEvent.EventState = eEventState.DeleteNeeded;
                        }

                    }
                }
            }
        }
    }
}
