/*
 * Keeps database lookup tables in memory, one cCachedItem per eCacheType, created and loaded the
 * first time cCache.GetItem asks for that type. Each item fills its table through the matching
 * FindRec call and answers id-to-name, name-to-id and id-to-field queries, and it can reload once
 * on a miss before giving up. cCache binds DevExpress lookup editors to these tables and reads
 * colours and other columns from them. It also memoises id-to-name results per type in a
 * dictionary that every refresh or Clear empties. Some helpers skip the tables and ask a new
 * SqlDataObj instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SS.Data;
using DevExpress.Data;
using COCommon;
using System.Windows.Forms;
using COVar;
using NordeZa.Common.Methods;
using NordeZa.Common.Classes;
using System.Drawing;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.DXErrorProvider;
using CDBNet30;
using CDBNet30.CDBMSSQL;
using CDBNet30.Methods;
using NordeZa.DB;
using NordeZa.DB.Methods;
using NordeZa.DB.Classes;

using DevExpress.XtraEditors.Repository;

namespace ClinicOffice
{
    /// <summary>
    /// Represents a single cached table.
    /// CacheType indicates what table is cached. table defines the actual cache.
    /// </summary>
    public class cCachedItem
    {
        /// <summary>
        /// Replaced as a whole by each Refresh, and null until the first Refresh.
        /// </summary>
        private System.Data.DataTable m_table;
        /// <summary>
        /// Fixed at construction; it selects which FindRec query Refresh runs.
        /// </summary>
        private cCache.eCacheType m_cacheType;
        private cCache m_owner;

        public delegate void OnCacheRefreshedDelegate(DataTable table);
        /// <summary>
        /// Raised at the end of every Refresh that has subscribers and passes the newly loaded
        /// table, so subscribers see each reload even when the data did not change.
        /// </summary>
        public event OnCacheRefreshedDelegate OnCacheRefreshed;

        public cCache.eCacheType CacheType
        { get { return m_cacheType; } }

        public System.Data.DataTable Table
        { get { return m_table; } }

        /// <summary>
        /// Set only through SetItem; while it is null, GetItem hands out the table instead.
        /// </summary>
        private object m_item;

        /// <summary>The item a caller keeps in the cache (a list it fetched), else the table.</summary>
        public object GetItem() { return m_item ?? m_table; }
        public void SetItem(object Item) { m_item = Item; }

        /// <summary>
        /// The table is not loaded here; the cCache methods that create items call Refresh before
        /// they add the item to their list.
        /// </summary>
        public cCachedItem(cCache Owner, cCache.eCacheType cacheType)
        {
            m_owner = Owner;
            m_cacheType = cacheType;
        }

        /// <summary>
        /// Each type maps to one FindRec query. A type with no case, such as eCacheType.unknown,
        /// leaves the table as it was, and the event still fires.
        /// </summary>
        public void Refresh()
        {
            switch (m_cacheType)
            {
                case cCache.eCacheType.actlogtype:
                    m_table = FindRec.GetActLogType();
                    break;
                case cCache.eCacheType.casetype:
                    m_table = FindRec.GetCaseType();
                    break;
                case cCache.eCacheType.clinic:
                    m_table = FindRec.GetClinic();
                    break;
                case cCache.eCacheType.contcat:
                    m_table = FindRec.GetContCat();
                    break;
                case cCache.eCacheType.emailsmtp:
                    m_table = FindRec.GetEmailSMTPSend();
                    break;
                case cCache.eCacheType.emailsig:
                    m_table = FindRec.GetEmailSig();
                    break;
                case cCache.eCacheType.flagtype:
                    m_table = FindRec.GetFlagType();
                    break;
                case cCache.eCacheType.itemcat:
                    m_table = FindRec.GetItemCat();
                    break;
                case cCache.eCacheType.maritalstatus:
                    m_table = FindRec.GetMaritalStatus();
                    break;
                case cCache.eCacheType.occupation:
                    m_table = FindRec.GetOccupation();
                    break;
                case cCache.eCacheType.outcome:
                    m_table = FindRec.GetOutcome();
                    break;
                case cCache.eCacheType.patcat:
                    m_table = FindRec.GetPatCat();
                    break;
                case cCache.eCacheType.paymethod:
                    m_table = FindRec.GetPayMethod();
                    break;
                case cCache.eCacheType.practitioner:
                    m_table = FindRec.GetPractitioner();
                    break;
                case cCache.eCacheType.referredcat:
                    m_table = FindRec.GetReferredCat();
                    break;
                case cCache.eCacheType.reportcat:
                    m_table = FindRec.GetReportCat();
                    break;
                case cCache.eCacheType.staff:
                    m_table = FindRec.GetStaff();
                    break;
                case cCache.eCacheType.staffcat:
                    m_table = FindRec.GetStaffCat();
                    break;
                case cCache.eCacheType.team:
                    m_table = FindRec.GetTeam();
                    break;
                case cCache.eCacheType.view_clinic_practitioner:
                    m_table = FindRec.GetClinicPractitioner();
                    break;
                case cCache.eCacheType.view_clinic_staff:
                    m_table = FindRec.GetClinicStaff();
                    break;
                case cCache.eCacheType.appstatus:
                    m_table = FindRec.GetAppStatus();
                    break;
                case cCache.eCacheType.ticketstatus:
                    m_table = FindRec.GetTicketStatus();
                    break;
                case cCache.eCacheType.tickettype:
                    m_table = FindRec.GetTicketType();
                    break;
                case cCache.eCacheType.patstatus:
                    m_table = FindRec.GetPatStatus();
                    break;
                case cCache.eCacheType.apptype:
                    m_table = FindRec.GetAppType();
                    break;
                case cCache.eCacheType.apptypegrp:
                    m_table = FindRec.GetAppTypeGrp();
                    break;
                case cCache.eCacheType.room:
                    m_table = FindRec.GetRoom();
                    break;
            }
            // The null check lets a refresh with no subscribers finish without throwing.
            if (OnCacheRefreshed != null)
                OnCacheRefreshed(m_table);
        }

        /// <summary>
        /// Same as Lookup(id, true): a miss reloads the table once before giving up.
        /// </summary>
        public string Lookup(long id)
        {
            return Lookup(id, true);
        }

        /// <summary>
        /// Loads the table on first use, then filters on the id column. On a miss with
        /// RefreshOnFail set, the table is reloaded and the lookup repeats once with RefreshOnFail
        /// false, so a call reloads at most once and a second miss returns an empty string.
        /// Example: id 12, added to the database after the last load, is missed, the table reloads,
        /// and the call then returns that row's name.
        /// </summary>
        public string Lookup(long id, bool RefreshOnFail)
        {
            System.Data.DataRow[] rows;

            if (m_table == null)
                Refresh();

            // The id is a long, so the filter text needs no quoting, for example "id=12".
            rows = m_table.Select("id=" + id.ToString());
            // GetUpperBound(0) is -1 for an empty array, so this branch means no row matched.
            if (rows.GetUpperBound(0) < 0)
            {
                if (RefreshOnFail == false)
                {
                    return "";
                }
                else
                {
                    Refresh();
                    return Lookup(id, false);
                }
            }
            // When several rows match, the name of the first one is returned.
            return rows[0]["name"].ToString();
        }

        /// <summary>
        /// Matching is exact text equality in the table's filter expression. Single quotes are
        /// doubled, so O'Brien becomes 'O''Brien' inside the filter, and null is searched as an
        /// empty name. A miss reloads the table once, and a second miss returns 0. Unlike Lookup,
        /// this needs the table to be loaded already, as it is for items handed out by cCache.
        /// </summary>
        public long LookupID(string name)
        {
            System.Data.DataRow[] rows;

            name = (name ?? "").Replace("'", "''");
            rows = m_table.Select("name='" + name + "'");
            if (rows.GetUpperBound(0) < 0)
            {
                Refresh();
                rows = m_table.Select("name='" + name + "'");
                if (rows.GetUpperBound(0) < 0)
                    return 0;
            }
            // The cast unboxes, so the id column must hold Int64 values.
            return (long)rows[0]["id"];
        }

        /// <summary>
        /// Returns any column of the row with this id as text. It reloads once on a miss and
        /// returns an empty string if the id is still absent. FieldName must name a column of the
        /// table, or the indexer throws.
        /// </summary>
        public string LookupField(long id, string FieldName)
        {
            System.Data.DataRow[] rows;

            rows = m_table.Select("id=" + id.ToString());
            if (rows.GetUpperBound(0) < 0)
            {
                Refresh();
                rows = m_table.Select("id=" + id.ToString());
                if (rows.GetUpperBound(0) < 0)

                    return "";
            }
            return rows[0][FieldName].ToString();
        }
    }

    /// <summary>
    /// Maintains the cache in the client application. Provides a single point of refresh.
    /// Maintains all cached tables, and applies the correct cache table lookup methods:
    /// BY FIELD
    /// BYKEY: ID
    /// BYNAME: Name
    /// </summary>

    public class cCache
    {
        /// <summary>
        /// One member per cached table; unknown has no query in cCachedItem.Refresh.
        /// </summary>
        public enum eCacheType
        {
            actlogtype, appstatus, apptype, apptypegrp, casetype, clinic, contcat, emailsmtp, emailsig, flagtype, itemcat, maritalstatus,
            occupation, outcome, patcat, patstatus, paymethod, practitioner, referredcat, reportcat, room, staff, staffcat, team, ticketstatus, tickettype,
            view_clinic_practitioner, view_clinic_staff,
            unknown
        }

        /// <summary>
        /// GetItem and FindItem scan this list and add an item only after finding none of the
        /// requested type.
        /// </summary>
        private List<cCachedItem> m_Cache = new List<cCachedItem>();
        /// <summary>
        /// Memo of names already looked up by type and id, filled by Lookup(eCacheType, ...).
        /// Misses are stored as "" too. Clear and RefreshCache empty it, so a key keeps its answer
        /// until then.
        /// </summary>
        private Dictionary<KeyValuePair<eCacheType, long>, string> m_superCache = new Dictionary<KeyValuePair<eCacheType, long>, string>();
        /// <summary>
        /// Serialises GetItem and the per-item lookup inside the Lookup(eCacheType, ...) overloads;
        /// the memo check before the lock runs outside it.
        /// </summary>
        private object lock_obj = new object();

        /// <summary>
        /// A linear search like GetItem; when nothing matches, a new item is created, loaded and
        /// appended. If reading an index throws, or the list's count changes during the scan, the
        /// search starts again from the top. Within this class only RefreshCache(eCacheType) calls
        /// it.
        /// </summary>
        private cCachedItem FindItem(eCacheType CacheType)
        {
            cCachedItem C;
            try
            {
                int count, index, excount;

                count = m_Cache.Count - 1;
                for (index = 0; index <= count; index++)
                {
                    excount = m_Cache.Count;
                    try
                    {
                        C = m_Cache[index];
                    }
                    catch
                    {

                        return FindItem(CacheType); ;
                    }

                    if (C.CacheType == CacheType)
                        return C;

                    if (m_Cache.Count != excount)
                        return FindItem(CacheType);
                }

                // The item is loaded before it is added, so a later search never returns an item
                // whose table was not yet requested.
                C = new cCachedItem(this, CacheType);
                C.Refresh();
                m_Cache.Add(C);
                return C;
            }
            catch
            {
                throw;
            }
        }

        // Bind a lookup edit control to a cached item
        public void BindLookup(DevExpress.XtraEditors.LookUpEdit Edit, eCacheType CacheType)
        {
            // The editor shows the name column and stores the id, and the cached item's table
            // object itself is the data source.
            Edit.Properties.DisplayMember = "name";
            Edit.Properties.ValueMember = "id";
            Edit.Properties.DataSource = GetItem(CacheType).Table;
        }

        /// <summary>
        /// Same bindings, but the data source is whatever FindRec.GetTableWithNullItem returns for
        /// the cached table and the NullItem text.
        /// </summary>
        public void BindLookup(DevExpress.XtraEditors.LookUpEdit Edit, eCacheType CacheType, String NullItem)
        {
            DataTable D;

            D = GetItem(CacheType).Table;
            Edit.Properties.DisplayMember = "name";
            Edit.Properties.ValueMember = "id";
            Edit.Properties.DataSource = FindRec.GetTableWithNullItem(D, NullItem);
        }

        /// <summary>
        /// Grid-column counterpart of the first LookUpEdit overload: the repository item is bound
        /// to the cached table by name and id.
        /// </summary>
        public void BindLookup(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit RepItem, eCacheType CacheType)
        {
            cCachedItem CachedItem;

            CachedItem = GetItem(CacheType);

            RepItem.DisplayMember = "name";
            RepItem.ValueMember = "id";
            RepItem.DataSource = CachedItem.Table;
        }


        /// <summary>
        /// Grid-column counterpart of the NullItem overload for LookUpEdit.
        /// </summary>
        public void BindLookup(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit RepItem, eCacheType CacheType, String NullItem)
        {

            cCachedItem cachedItem;
            DataTable D;
            try
            {
                cachedItem = GetItem(CacheType);
                D = FindRec.GetTableWithNullItem(cachedItem.Table, NullItem);

                RepItem.DisplayMember = "name";
                RepItem.ValueMember = "id";
                RepItem.DataSource = D;
            }
            catch
            {
                cachedItem = GetItem(CacheType);
                D = FindRec.GetTableWithNullItem(cachedItem.Table, NullItem);
                BindLookup(RepItem, CacheType, NullItem);
            }

        }

        /// <summary>
        /// Refresh whole Cache
        /// </summary>
        public void RefreshCache()
        {
            // Each loaded item reloads from the database and raises its OnCacheRefreshed; types
            // never requested stay unloaded.
            foreach (cCachedItem c in m_Cache)
            {
                c.Refresh();
            }
            // Memoised names may be stale after the reload, so the memo is dropped for every type.
            m_superCache.Clear();
        }

        /// <summary>
        /// Refresh a specific cache
        /// </summary>
        /// <param name="CacheType"></param>
        public void RefreshCache(eCacheType CacheType)
        {
            // If this type was not cached yet, FindItem creates and loads the item.
            cCachedItem c = FindItem(CacheType);
            if (c != null)
                c.Refresh();
            // The whole memo is cleared, not only the entries of this type.
            m_superCache.Clear();
        }

        /// <summary>
        /// Find a specific cached item
        /// </summary>
        /// <param name="CacheType">Cache Type enum</param>
        /// <returns></returns>
        public cCachedItem GetItem(eCacheType CacheType)
        {
            // Every Lookup, Bind and colour helper reaches its table through here, so the first
            // request for a type costs a database query and later requests reuse the item.
            cCachedItem C;

            for (int Index = 0; Index <= m_Cache.Count - 1; Index += 1)
            {
                C = m_Cache[Index];
                if (C.CacheType == CacheType)
                    return C;
            }

            C = new cCachedItem(this, CacheType);
            C.Refresh();
            m_Cache.Add(C);
            return C;
        }

        /// <summary>
        /// Find a specific cached item
        /// </summary>
        /// <param name="CacheType">Cache Type enum</param>
        /// <param name="Created">Was there a new cached item created</param>
        /// <returns></returns>
        public cCachedItem GetItem(eCacheType CacheType, out bool Created)
        {
            // Works like GetItem, and Created tells the caller whether this call did the first
            // load.
            cCachedItem C;

            for (int Index = 0; Index <= m_Cache.Count - 1; Index += 1)
            {
                C = m_Cache[Index];
                if (C.CacheType == CacheType)
                {
                    Created = false;
                    return C;
                }
            }

            C = new cCachedItem(this, CacheType);
            C.Refresh();
            m_Cache.Add(C);
            Created = true;
            return C;
        }

        /// <summary>
        /// Empty the whole cache, for when everything needs refreshing
        /// </summary>
        public void Clear()
        {
            // The next GetItem of each type reloads it. m_superCache is emptied too.
            m_Cache.Clear();
            m_superCache.Clear();
        }

        /// <summary>
        /// Lookup with a string value as a key, associate with an ID numeric Key
        /// </summary>
        /// <param name="fieldname">Field to use as key</param>
        /// <param name="id">Value to use as key</param>

        public string Lookup(string fieldname, object id)
        {
            // Uses a new SqlDataObj on each call; neither the cached tables nor the memo are
            // involved.
            string lookuptext = string.Empty;
            SqlDataObj dataobj = new SqlDataObj();
            lookuptext = dataobj.Lookup(fieldname, id);
            return lookuptext;
        }

        public string Lookup(string fieldname, long id)
        {
            string lookuptext = string.Empty;
            SqlDataObj dataobj = new SqlDataObj();
            lookuptext = dataobj.Lookup(fieldname, id);
            return lookuptext;
        }

        /// <summary>
        /// Memoised id-to-name lookup. The id goes through Convert.ToInt64, so it may be any
        /// numeric value or numeric string, and a null id becomes 0. Example:
        /// Lookup(eCacheType.room, "7") searches the room table for id 7 and stores the name under
        /// (room, 7). Later calls with 7 or 7L return that name without touching the table.
        /// </summary>
        public string Lookup(eCacheType CacheType, object id)
        {
            eCacheType _id = CacheType;
            long val = Convert.ToInt64(id);
            KeyValuePair<eCacheType, long> superkey = new KeyValuePair<eCacheType, long>(_id, val);
            if (m_superCache.ContainsKey(superkey))
            {
                return (string)m_superCache[superkey];
            }

            cCachedItem CachedItem;
            try
            {
                lock (lock_obj)
                {
                    // Held around GetItem so that two Lookup calls cannot both create an item for
                    // the same type.
                    CachedItem = GetItem(CacheType);
                    lock (CachedItem)
                    {
                        string lookuptext = null;
                        lookuptext = CachedItem.Lookup(Convert.ToInt64(id));
                        // Add throws if the key is already present, which sends control to the
                        // catch below.
                        m_superCache.Add(superkey, lookuptext);
                        return lookuptext;
                    }
                }
            }
            catch
            {
                // A failure with no memo entry is rethrown. If the key is present, for example
                // because another caller stored it first, the call repeats and returns that entry.
                if (!m_superCache.ContainsKey(superkey))
                    throw;
                return Lookup(CacheType, id);
            }

        }

        /// <summary>
        /// Same as the object overload, but the id needs no conversion.
        /// </summary>
        public string Lookup(eCacheType CacheType, long id)
        {
            string lookuptext = string.Empty;
            cCachedItem CachedItem;
            eCacheType _id = CacheType;
            long val = id;
            KeyValuePair<eCacheType, long> superkey = new KeyValuePair<eCacheType, long>(_id, val);
            if (m_superCache.ContainsKey(superkey))
            {
                return m_superCache[superkey];
            }
            try
            {

                lock (lock_obj)
                {
                    CachedItem = GetItem(CacheType);
                    lock (CachedItem)
                    {
                        lookuptext = CachedItem.Lookup(Convert.ToInt64(id));

                        // As in the object overload, a duplicate key makes Add throw, and the
                        // catch then reads the memo again.
                        m_superCache.Add(superkey, lookuptext);
                        return lookuptext;
                    }
                }
            }
            catch
            {
                if (!m_superCache.ContainsKey(superkey))
                    throw;
                return Lookup(CacheType, id);
            }

        }

        /// <summary>
        /// Nothing is memoised in this direction; the item reloads once on a miss, and 0 means no
        /// match.
        /// </summary>
        public long LookupID(eCacheType CacheType, string name)
        {
            return GetItem(CacheType).LookupID(name);
        }

        /// <summary>
        /// Names is a comma-separated list of name:column pairs. Each name is trimmed, has its
        /// quotes doubled and is matched exactly in the cached table; a match adds "column=id, ".
        /// Example: "Smith:staff_id, Jones:staff2_id" with Smith at id 4 and Jones absent gives
        /// "staff_id=4". Unmatched names are skipped without a reload. A matched entry without a
        /// colon throws IndexOutOfRangeException, and the column part is not trimmed.
        /// </summary>
        public string LookupIDsFromNames(eCacheType CacheType, string Names)
        {
            System.Data.DataRow[] rows;
            string[] s;
            string SQL = "";

            foreach (string _s in Names.Split(','))
            {
                s = _s.Split(new char[] { ':' });
                rows = GetItem(CacheType).Table.Select("name='" + s[0].Trim().Replace("'", "''") + "'");
                if (rows.GetUpperBound(0) >= 0)
                    SQL += s[1] + "=" + rows[0]["id"].ToString() + ", ";
            }

            // Removes the final ", " so no separator follows the last pair; input with no matches
            // gives an empty string.
            return SQL.TrimEnd(' ', ',');
        }

        /// <summary>
        /// Colours are stored as text and converted by ToColor.GetColor, with white passed as its
        /// second argument; an id with no row gives Color.Empty.
        /// </summary>
        public Color LookupColor(eCacheType CacheType, long id)
        {
            DataRow[] rows;
            Color c;

            rows = GetItem(CacheType).Table.Select("id=" + id.ToString());
            if (rows.GetUpperBound(0) < 0)
                return Color.Empty;

            c = Color.Empty;
            // The activity log types keep their colour in colour_back, the other types in color.
            c = ToColor.GetColor(rows[0][CacheType == eCacheType.actlogtype ? "colour_back" : "color"].ToString(), System.Drawing.Color.White);
            return c;
        }

        /// <summary>
        /// This and the other per-type colour helpers repeat LookupColor's steps for a fixed type;
        /// among them only GetActLogTypeColor reads colour_back.
        /// </summary>
        public Color GetAppTypeColor(long apptype_id)
        {
            DataRow[] rows;

            rows = GetItem(eCacheType.apptype).Table.Select("id=" + apptype_id.ToString());
            if (rows.GetUpperBound(0) < 0)
                return Color.Empty;

            Color c = Color.Empty;
            c = ToColor.GetColor(rows[0]["color"].ToString(), System.Drawing.Color.White);
            return c;
        }

        /// <summary>
        /// The duration column is unboxed to int, so it must hold Int32 values; an unknown id gives
        /// 10.
        /// </summary>
        public int GetAppTypeLength(long apptype_id)
        {
            DataRow[] rows;

            rows = GetItem(eCacheType.apptype).Table.Select("id=" + apptype_id.ToString());
            if (rows.GetUpperBound(0) < 0)
                return 10;

            return (int)rows[0]["duration"];
        }

        public Color GetAppStatusColor(long appstatus_id)
        {
            DataRow[] rows;

            rows = GetItem(eCacheType.appstatus).Table.Select("id=" + appstatus_id.ToString());
            if (rows.GetUpperBound(0) < 0)
                return Color.Empty;

            Color c = Color.Empty;
            c = ToColor.GetColor(rows[0]["color"].ToString(), System.Drawing.Color.White);
            return c;
        }

        public Color GetActLogTypeColor(long actlogtype_id)
        {
            DataRow[] rows;

            rows = GetItem(eCacheType.actlogtype).Table.Select("id=" + actlogtype_id.ToString());
            if (rows.GetUpperBound(0) < 0)
                return Color.Empty;

            Color c = Color.Empty;
            c = ToColor.GetColor(rows[0]["colour_back"].ToString(), System.Drawing.Color.White);
            return c;
        }

        public Color GetTicketStatusColor(long ticketstatus_id)
        {
            DataRow[] rows;

            rows = GetItem(eCacheType.ticketstatus).Table.Select("id=" + ticketstatus_id.ToString());
            if (rows.GetUpperBound(0) < 0)
                return Color.Empty;

            Color c = Color.Empty;
            c = ToColor.GetColor(rows[0]["color"].ToString(), System.Drawing.Color.White);
            return c;
        }

        public Color GetTicketTypeColor(long tickettype_id)
        {
            DataRow[] rows;

            rows = GetItem(eCacheType.tickettype).Table.Select("id=" + tickettype_id.ToString());
            if (rows.GetUpperBound(0) < 0)
                return Color.Empty;

            Color c = Color.Empty;
            c = ToColor.GetColor(rows[0]["color"].ToString(), System.Drawing.Color.White);
            return c;
        }

        /// <summary>
        /// Goes through SqlDataObj with the "name" field rather than through the cached clinic
        /// table.
        /// </summary>
        public string GetClinicName(long clinic_id)
        {
            string lookuptext = string.Empty;
            lookuptext = Lookup("name", clinic_id);
            return lookuptext;
        }

        /// <summary>
        /// Reads the prefix from the cached clinic table, trimmed and upper-cased; an unknown id
        /// gives an empty string.
        /// </summary>
        public string GetClinicPrefix(long clinic_id)
        {
            DataRow[] rows;

            rows = GetItem(eCacheType.clinic).Table.Select("id=" + clinic_id.ToString());
            if (rows.GetUpperBound(0) < 0)
                return "";

            return rows[0]["prefix"].ToString().Trim().ToUpper();
        }

        /// <summary>
        /// Looked up through SqlDataObj with the "staff_name" field. A failing first call is
        /// retried once with a new SqlDataObj, and a second failure propagates to the caller.
        /// </summary>
        public string GetStaffName(long staff_id)
        {
            string lookuptext = string.Empty;
            try
            {
                SqlDataObj dataobj = new SqlDataObj();
                lookuptext = dataobj.Lookup("staff_name", staff_id);
            }
            catch
            {
                lookuptext = new SqlDataObj().Lookup("staff_name", staff_id);
            }
            return lookuptext;
        }

        /// <summary>
        /// The object-id overload, with the same single retry.
        /// </summary>
        public string GetStaffName(object staff_id)
        {
            string lookuptext = string.Empty;
            try
            {
                SqlDataObj dataobj = new SqlDataObj();
                lookuptext = dataobj.Lookup("staff_name", staff_id);
            }
            catch
            {
                lookuptext = new SqlDataObj().Lookup("staff_name", staff_id);
            }
            return lookuptext;
        }

        /// <summary>
        /// Reads the name from the cached room table and returns it trimmed and upper-cased, or an
        /// empty string for an unknown id. The object overload below asks SqlDataObj instead and
        /// leaves the case unchanged.
        /// </summary>
        public string GetRoomName(long room_id)
        {
            DataRow[] rows;

            rows = GetItem(eCacheType.room).Table.Select("id=" + room_id.ToString());
            if (rows.GetUpperBound(0) < 0)
                return "";

            return rows[0]["name"].ToString().Trim().ToUpper();

        }

        public string GetRoomName(object room_id)
        {
            string lookuptext = string.Empty;
            try
            {
                SqlDataObj dataobj = new SqlDataObj();
                lookuptext = dataobj.Lookup("name", room_id);
            }
            catch
            {
                lookuptext = new SqlDataObj().Lookup("name", room_id);
            }
            return lookuptext;
        }

        /// <summary>
        /// Same steps as LookupColor with eCacheType.room.
        /// </summary>
        public Color GetRoomColor(long room_id)
        {
            DataRow[] rows;

            rows = GetItem(eCacheType.room).Table.Select("id=" + room_id.ToString());
            if (rows.GetUpperBound(0) < 0)
                return Color.Empty;

            Color c = Color.Empty;
            c = ToColor.GetColor(rows[0]["color"].ToString(), System.Drawing.Color.White);
            return c;
        }
    }
}
