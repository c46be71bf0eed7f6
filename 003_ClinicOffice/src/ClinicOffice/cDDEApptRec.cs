using System;
using System.Collections.Generic;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>An appointment as the person editors list it (a row of table appointment).</summary>
    public class cDDEApptRec
    {
        public long RecordID;
        public DateTime Start;
        public long DocID;
        public long ApptTypeID;
        /// <summary>An appointment is active unless its status is a cancelled one.</summary>
        public bool IsActive = true;
    }

    /// <summary>A person's appointments from now on (table appointment).</summary>
    public class cDDEApptList
    {
        private readonly long m_perID;
        public cDDEApptList(long PerID) { m_perID = PerID; }

        /// <summary>The appointments in the order of the sort expression (columns ID, Start, DocID, ApptTypeID).</summary>
        public IEnumerable<cDDEApptRec> GetFilterUsingSortExpr(string SortExpr, string Filter)
        {
            DataTable tbl = SQL.Table("SELECT a.id AS \"ID\", a.start AS \"Start\", COALESCE(a.staff_id, 0) AS \"DocID\", COALESCE(a.apptype_id, 0) AS \"ApptTypeID\", " +
                "NOT COALESCE(s.cancelled, false) AS \"IsActive\" FROM appointment a LEFT JOIN appstatus s ON s.id = a.appstatus_id " +
                "WHERE a.per_id = {0} AND a.start >= now()", CommandFlags.Parameters, m_perID);
            foreach (DataRowView r in new DataView(tbl, Filter, SortExpr, DataViewRowState.CurrentRows))
                yield return new cDDEApptRec { RecordID = Convert.ToInt64(r["ID"]), Start = (DateTime)r["Start"], DocID = Convert.ToInt64(r["DocID"]),
                    ApptTypeID = Convert.ToInt64(r["ApptTypeID"]), IsActive = (bool)r["IsActive"] };
        }
    }

    /// <summary>The appointment cache's sort orders.</summary>
    public class cDDEApptCache
    {
        public string SortExprAllPatientsLimited { get { return "Start"; } }
    }
}
