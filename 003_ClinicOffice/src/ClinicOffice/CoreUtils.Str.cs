namespace ClinicOffice
{
    public static partial class CoreUtils
    {
        /// <summary>String helpers, as the address box (MyEmailEdit) calls them.</summary>
        public static class Str
        {
            /// <summary>The text without its leading and trailing white space; null gives "".</summary>
            public static string AllTrim(string Text) { return (Text ?? "").Trim(); }
        }
    }
}
