using System;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// The look-ups the person editors read: names of staff and appointment types, the lists a
    /// patient's fields choose from, the arrears settings, new patient codes, and the links of
    /// people to companies (per.company_id).
    /// </summary>
    public static class cDDECacheController
    {
        public static string GetPerName(long StaffID) { return SQL.Str("SELECT name FROM staff WHERE id = {0}", CommandFlags.Parameters, StaffID); }
        public static string GetApptTypeDescription(long ApptTypeID) { return SQL.Str("SELECT name FROM apptype WHERE id = {0}", CommandFlags.Parameters, ApptTypeID); }

        public static cPatDocumentary PatDocumentary { get; } = new cPatDocumentary();
        public static cPatRecordingStatusTable PatRecordingStatusTable { get; } = new cPatRecordingStatusTable();
        public static cPerCompLinkCache LinkCache { get; } = new cPerCompLinkCache();

        /// <summary>The arrears settings: invoices fall due this many days after their date (option Arrears.InvDueDays, 30 when unset).</summary>
        public static cArrearsControlRec GetArrearsControlRec()
        {
            int days;
            return new cArrearsControlRec { InvDueDays = int.TryParse(COLib.LogOn.Clinic_Options.getString("Arrears", "InvDueDays"), out days) ? days : 30 };
        }
    }

    public class cArrearsControlRec { public int InvDueDays; }

    /// <summary>The lists of a patient's documentary fields (referred-by...), each a table of entries.</summary>
    public class cPatDocumentary
    {
        /// <summary>The active entries of the list that the generator type names (table listentry).</summary>
        public int CountActive<T>() where T : IDataTableGenerator, new()
        {
            return Convert.ToInt32(SQL.Scalar("SELECT count(*) FROM listentry WHERE list = {0} AND active", CommandFlags.Parameters, new T().ListName));
        }
    }

    public interface IDataTableGenerator { string ListName { get; } }

    /// <summary>The list of the places a patient is referred by.</summary>
    public class ReferredByDataTableGenerator : IDataTableGenerator { public string ListName { get { return "ReferredBy"; } } }

    /// <summary>New patient codes: one more than the highest numeric code.</summary>
    public class cPatRecordingStatusTable
    {
        public cInfo GetDefaultCode()
        {
            return new cInfo { Code = SQL.Str("SELECT (COALESCE(MAX(code::bigint), 0) + 1)::varchar FROM per WHERE code ~ '^[0-9]{1,18}$'") };
        }
    }

    public class cInfo { public string Code; }

    /// <summary>The link of a person to a company: the person's company_id.</summary>
    public class cPerCompLinkCache
    {
        public Per_Comp_LinkRec GetRecordForThisCompany(long CompanyID, cPer Per)
        {
            if (CompanyID <= 0 || SQL.Table("SELECT id FROM company WHERE id = {0}", CommandFlags.Parameters, CompanyID).Rows.Count == 0) return null;
            return new Per_Comp_LinkRec { CompanyID = CompanyID, PerID = Per.RecordID };
        }

        /// <summary>Removes the link; the number of links removed (-1 when there was none).</summary>
        public int DeleteRecord(long CompanyID, long PerID)
        {
            int n = SQL.Execute("UPDATE per SET company_id = NULL WHERE id = {0} AND company_id = {1}", CommandFlags.Parameters, PerID, CompanyID);
            return n > 0 ? n - 1 : -1;
        }

        /// <summary>A person has one company link, so there is no order to recalculate.</summary>
        public void RecalcMaxOrder(long PerID) { }
    }

    public class Per_Comp_LinkRec { public long CompanyID; public long PerID; }
}
