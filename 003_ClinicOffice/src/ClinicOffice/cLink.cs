namespace ClinicOffice
{
    /// <summary>A link from a task or message to a record: its type and id, and the text shown for it.</summary>
    public class cLink
    {
        public const long NOLINK = 0;

        public cLink(eRecordType RecordType, long ID)
        {
            this.RecordType = RecordType;
            this.ID = ID;
        }

        public eRecordType RecordType { get; }
        public long ID { get; }
        public string DisplayText { get; set; } = "";
        /// <summary>The record type's name, which the link plug-ins go by.</summary>
        public string TypeName => RecordType.ToString();
        /// <summary>For a link to a contact, the kind of contact; 0 otherwise.</summary>
        public int ContactType { get; set; }
    }
}
