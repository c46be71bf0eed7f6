using ClinicOffice;

namespace CO_DB
{
    /// <summary>A flag on a record (table flag).</summary>
    public class cFlage : cDBBaseRec
    {
        public cFlage(cDBase DBase, long ID) : base(DBase, "flag") { Load(ID); }

        public override eRecordType RecordType { get { return eRecordType.Flag; } }
        /// <summary>
        /// The column is read as a long and cut to an int.
        /// </summary>
        public int FlagProperties { get { return (int)Long("properties"); } set { SetField("properties", value); } }
    }
}
