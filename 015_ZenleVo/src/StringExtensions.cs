namespace ZenleVo
{
    /// <summary>Emptiness of a string as the SMS editor asks it.</summary>
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string Value) { return string.IsNullOrEmpty(Value); }

        /// <summary>True when the string holds more than white space.</summary>
        public static bool ContainsString(this string Value) { return !string.IsNullOrWhiteSpace(Value); }
    }
}
