namespace CoreUtils
{
    /// <summary>String helpers.</summary>
    public static class Str
    {
        /// <summary>The text without its leading and trailing white space; null gives "".</summary>
        public static string AllTrim(string Text) { return (Text ?? "").Trim(); }
    }
}
