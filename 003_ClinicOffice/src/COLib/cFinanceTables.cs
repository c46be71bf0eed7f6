using System.Data;

namespace COLib
{
    /// <summary>The payment table's name and columns as the finance editors name them.</summary>
    public static class cPayment
    {
        public const string TABLE_NAME = "payment", _table = TABLE_NAME, _tid = "id", _per_id = "per_id", _clinic_id = "clinic_id",
            _date_time = "date_time", _is_cashup = "is_cashup";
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
