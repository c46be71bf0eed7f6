namespace ClinicOffice
{
    /// <summary>An entry of the transaction log (Global.MyPlugin.SaveLog).</summary>
    public static class LogEntry
    {
        public class SingleEntry
        {
            /// <summary>
            /// StaffID, IsSystem, RecordID and Kind are fixed once built; only Text can be changed
            /// afterwards.
            /// </summary>
            public SingleEntry(long StaffID, bool IsSystem, string Text, long RecordID, TransactionLogForm.enumKind Kind)
            {
                this.StaffID = StaffID;
                this.IsSystem = IsSystem;
                this.Text = Text;
                this.RecordID = RecordID;
                this.Kind = Kind;
            }

            public long StaffID { get; }
            public bool IsSystem { get; }
            public string Text { get; set; }
            public long RecordID { get; }
            public TransactionLogForm.enumKind Kind { get; }
        }
    }

    /// <summary>The kinds of transaction log entry.</summary>
    public static class TransactionLogForm
    {
        /// <summary>
        /// General is 0, so it is also the kind of an unset value.
        /// </summary>
        public enum enumKind { General = 0, AttachedEmailFiles }
    }
}
