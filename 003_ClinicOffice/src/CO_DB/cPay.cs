using System.Data;
using ClinicOffice;

namespace CO_DB
{
    /// <summary>A payment (table payment).</summary>
    public class cPay : cDBBaseRec
    {
        public const string TABLE = "payment";

        public cPay() : base(TABLE) { }
        public cPay(long ID) : this() { if (ID > 0) Load(ID); else LoadNewRecordWithDefaults(); }
        public cPay(DataRow Row) : base(Row) { TableName = TABLE; }

        public override eRecordType RecordType { get { return eRecordType.Payment; } }
    }
}
