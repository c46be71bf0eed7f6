using System;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// The charges of an account (table charge): the rows the charges screen shows, and the sums.
    /// </summary>
    public static class cCharges
    {
        /// <summary>The display columns that ucCharges fills from the notes' extra data.</summary>
        public const string LocatedAtColumnName = "located_at";
        public const string PerformedByColumnName = "performed_by";

        /// <summary>The keys of the person ids in a charge's extra data (cExtras).</summary>
        public const string SurgeryPerIDType = "surgery_per_id";
        public const string StaffPerIDType = "staff_per_id";

        /// <summary>
        /// The account's charges, newest first; with an appointment only that appointment's, with a
        /// patient only that patient's. A charge made from a stock item (an item code) carries the
        /// item's description; the practitioner's person id is in its extra data.
        /// </summary>
        public static DataTable GetChargesForView(long AccountPerID, long? AppID, long? PatientPerID)
        {
            return SQL.Table("SELECT c.id, i.per_id AS invto_per_id, c.patient_per_id, c.date_time AS datetime, " +
                "trim(a.firstname || ' ' || a.lastname) AS account, trim(p.firstname || ' ' || p.lastname) AS patient, " +
                "c.qty, c.itemcode, c.description, c.unitcost, c.net, c.taxpercent, c.tax, c.total, c.notes, " +
                "CASE WHEN c.itemcode = '' THEN c.id END AS sc_id, it.description AS std_item_description, " +
                "CASE WHEN s.per_id IS NOT NULL THEN '" + StaffPerIDType + "=' || s.per_id ELSE '' END AS notes_extra " +
                "FROM charge c JOIN per a ON a.id = c.per_id LEFT JOIN per p ON p.id = c.patient_per_id " +
                "LEFT JOIN invoice i ON i.id = c.inv_id LEFT JOIN staff s ON s.id = c.staff_id " +
                "LEFT JOIN item it ON it.code = c.itemcode AND c.itemcode <> '' " +
                "WHERE c.per_id = {0} AND ({1} = 0 OR c.app_id = {1}) AND ({2} = 0 OR c.patient_per_id = {2}) ORDER BY c.date_time DESC, c.id DESC",
                CommandFlags.Parameters, AccountPerID, AppID ?? 0, PatientPerID ?? 0);
        }

        /// <summary>A charge's total: quantity times unit cost, with the tax at TaxRate percent, to the penny.</summary>
        public static decimal CalcCharge(decimal Qty, decimal UnitCost, decimal TaxRate)
        {
            decimal net = Math.Round(Qty * UnitCost, 2);
            return net + Math.Round(net * TaxRate / 100m, 2);
        }
    }

    /// <summary>One charge row as the charges grid holds it, under the column names the grid binds.</summary>
    public class cDBSurgCharges
    {
        public const string DBID = "id";
        public const string DBInvTo_Per_id = "invto_per_id";
        public const string DBDescription = "description";
        public const string DBUnitCost = "unitcost";
        public const string DBTotal = "total";

        private readonly DataRow m_row;

        public cDBSurgCharges(DataRow Row) { m_row = Row; }

        public static cDBSurgCharges Create(DataRowView View) { return new cDBSurgCharges(View.Row); }

        private object Value(string Column) { return m_row.Table.Columns.Contains(Column) && !(m_row[Column] is DBNull) ? m_row[Column] : null; }

        public long ID { get { return Convert.ToInt64(Value(DBID) ?? 0L); } }
        /// <summary>The charge's own id when it was written by hand (no stock item); null for a stock item's charge.</summary>
        public long? ScID { get { object v = Value("sc_id"); return v == null ? (long?)null : Convert.ToInt64(v); } }
        public object stdItemDescription { get { return Value("std_item_description"); } }
        public decimal Qty { get { return Convert.ToDecimal(Value("qty") ?? 0m); } }
        public decimal UnitCost { get { return Convert.ToDecimal(Value(DBUnitCost) ?? 0m); } }
        public decimal TaxRate { get { return Convert.ToDecimal(Value("taxpercent") ?? 0m); } }
        public string NotesExtraData { get { return Convert.ToString(Value("notes_extra") ?? ""); } }
    }

    /// <summary>The extra data of a note: one "key=value" a line.</summary>
    public class cExtras
    {
        private readonly string m_data;

        public cExtras(string Data) { m_data = Data ?? ""; }

        /// <summary>The value of the key; null when the data has none.</summary>
        public string GetValue(string Key)
        {
            foreach (string line in m_data.Split('\n'))
                if (line.StartsWith(Key + "="))
                    return line.Substring(Key.Length + 1).Trim();
            return null;
        }
    }

    /// <summary>The kinds of charge the charge editor makes.</summary>
    public static class IntVS
    {
        public const int chgSurgicalCharge = 1;
    }
}
