namespace ZenleVo
{
    /// <summary>String helpers: whether a string holds anything, as the SMS editor asks it (VDSelect's IsNullOrEmpty asks the other
    /// way), and the e-mail outbox's ASCII case and number helpers.</summary>
    public static class StringExtensions
    {
        /// <summary>True when the string holds more than white space.</summary>
        public static bool ContainsString(this string Value) { return !string.IsNullOrWhiteSpace(Value); }

        /// <summary>The string with its ASCII letters in lower case (others stay as they are); null stays null.</summary>
        public static string ToASCIILower(this string Value)
        {
            if (Value == null) return null;
            char[] chars = Value.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
                if (chars[i] >= 'A' && chars[i] <= 'Z') chars[i] = (char)(chars[i] + ('a' - 'A'));
            return new string(chars);
        }

        /// <summary>The whole number the string holds, or 0 when it holds none.</summary>
        public static long TryToInt64(this string Value)
        {
            long result;
            return long.TryParse(Value, out result) ? result : 0;
        }

        /// <summary>Whether the two strings are equal, ASCII letters compared without case.</summary>
        public static bool ASCIIEquals(this string Value, string Other)
        {
            return string.Equals(Value.ToASCIILower(), Other.ToASCIILower(), System.StringComparison.Ordinal);
        }
    }
}
