using System;
using System.Linq;

namespace COLib
{
    public static class StringUtils
    {
        /// <summary>The ids as SQL's comma-separated list; NULL for none, so that "in(...)" matches nothing.</summary>
        public static string GetCSV(long[] Values)
        {
            return Values == null || Values.Length == 0 ? "NULL" : string.Join(",", Values.Select(v => v.ToString()));
        }

        /// <summary>Whether the value holds text other than blanks.</summary>
        public static bool Is(object Value)
        {
            return Value != null && Value != DBNull.Value && Convert.ToString(Value).Trim() != "";
        }

        /// <summary>The same text, ignoring case and outer blanks.</summary>
        public static bool IsEqual(object Value, string Text)
        {
            return string.Equals(Convert.ToString(Value).Trim(), Text, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Whether the text is missing or only blanks.</summary>
        public static bool IsEmpty(string Value)
        {
            return string.IsNullOrWhiteSpace(Value);
        }

        /// <summary>Whether the text holds more than blanks.</summary>
        public static bool IsPopulated(string Value) { return !IsEmpty(Value); }

        /// <summary>Whether the value holds Text, ignoring case.</summary>
        public static bool IsLike(object Value, string Text)
        {
            return Convert.ToString(Value).IndexOf(Text, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
