namespace CDBNETCL
{
    public static class Enums
    {
        /// <summary>The kinds of record a delete is checked for.</summary>
        public enum DBValidation { Waitlist }
    }

    /// <summary>The message shown when a delete of a kind of record is refused.</summary>
    public class DBInfoMessage
    {
        public string Text { get; private set; }

        public static DBInfoMessage GetItem(object DB, Enums.DBValidation Kind)
        {
            return new DBInfoMessage { Text = "This waiting list entry has already been deleted." };
        }
    }
}
