namespace ZenleVo
{
    /// <summary>Whether a string holds anything, as the SMS editor asks it (VDSelect's IsNullOrEmpty asks the other way).</summary>
    public static class StringExtensions
    {
        /// <summary>True when the string holds more than white space.</summary>
        public static bool ContainsString(this string Value) { return !string.IsNullOrWhiteSpace(Value); }
    }
}
