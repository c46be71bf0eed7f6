using System.Data;

namespace COLib
{
    /// <summary>The payment table's name and columns as the finance editors name them.</summary>
    public static class cPayment
    {
        public const string TABLE_NAME = "payment", _table = TABLE_NAME, _tid = "id", _per_id = "per_id", _clinic_id = "clinic_id",
            _date_time = "date_time", _is_cashup = "is_cashup";

        public enum eSearchMode { TopOne }
        public enum ePayType { Person }
        public enum ePaymentMethod { CreditCard, DebitCard }

        /// <summary>A payment method: its id in clinicmethod.</summary>
        public class cPayMethod { public long? PayMethodID; }

        /// <summary>
        /// The first payment method of the clinic (any clinic when none is given) named for the kind of
        /// card ("Credit Card", "Debit Card"); no id when the practice has none.
        /// </summary>
        public static cPayMethod GetPayMethod(eSearchMode Mode, long? ClinicID, ePayType PayType, ePaymentMethod Method, bool ForPayment)
        {
            string name = Method == ePaymentMethod.CreditCard ? "credit card" : "debit card";
            object id = CO_DB.SQL.Scalar("select method_id from clinicmethod where lower(name) = {0} and ({1}::bigint is null or clinic_id = {1})" +
                " and (use_for_payment = 1 or not {2}) order by is_default desc, id limit 1", CO_DB.CommandFlags.Parameters, name, ClinicID, ForPayment);
            return new cPayMethod { PayMethodID = id == null || id == System.DBNull.Value ? (long?)null : System.Convert.ToInt64(id) };
        }
    }

    /// <summary>The invoice table: the payer is per_id; balance is its total less what is paid.</summary>
    public static class cInvoice
    {
        public const string TABLE_NAME = "invoice", _patient_id = "per_id", _balance = "balance", _batch_id = "batch_id";
    }

    public static class cTreatment { public const string TABLE_NAME = "treatment"; }
    public static class cPatient { public const string TABLE_NAME = "patient"; }

    /// <summary>A clinic's payment method (table clinicmethod).</summary>
    public class cClinicMethod : cDBRecord
    {
        public const string TABLE_NAME = "clinicmethod", _clinic_id = "clinic_id", _use_for_payment = "use_for_payment", _default = "is_default";
        public cClinicMethod(DataRow Row) : base(Row) { }
        public override string Table { get { return TABLE_NAME; } }
        public long method_id { get { return GetLong("method_id"); } }
    }

    /// <summary>Amounts as text.</summary>
    public static class CAmount
    {
        public static string FormatCurrency(decimal Value) { return Value.ToString("C"); }
    }
}
