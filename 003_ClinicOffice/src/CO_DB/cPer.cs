using System.Data;
using ClinicOffice;

namespace CO_DB
{
    /// <summary>
    /// A person: a patient, a contact or a staff member's person record (table per; patients and
    /// contacts are its views by kind).
    /// </summary>
    public class cPer : cDBBaseRec
    {
        public const string TABLE = "per";

        /// <summary>Column names of the records that belong to a person.</summary>
        public static class field
        {
            public const string PerID = "per_id";
        }

        public cPer() : base(TABLE) { }
        public cPer(long ID) : this() { if (ID > 0) Load(ID); else LoadNewRecordWithDefaults(); }
        public cPer(DataRow Row) : base(Row) { TableName = TABLE; }

        public override eRecordType RecordType { get { return Str("kind") == "C" ? eRecordType.Contact : eRecordType.Patient; } }

        public string Firstname { get { return Str("firstname"); } set { SetField("firstname", value); } }
        public string Lastname { get { return Str("lastname"); } set { SetField("lastname", value); } }
        public string Title { get { return Str("title"); } set { SetField("title", value); } }

        /// <summary>Title, first and last name, as the editors' captions show a person.</summary>
        public string Description { get { return ZenleVo.cString.ConcatNames(Title, Firstname, Lastname); } }
        public override string GetDescWithExtra() { return IsLoaded ? Description : ""; }
    }
}
