using System;

namespace ZenleVo
{
    /// <summary>
    /// Small value checks shared by the screens.
    /// </summary>
    public static class eshared
    {
        /// <summary>
        /// True when the value, null and DBNull counting as empty, holds text other than blanks.
        /// </summary>
        public static bool ContainsString(object value)
        {
            return !String.IsNullOrWhiteSpace(Convert.ToString(value));
        }

        /// <summary>
        /// The texts that hold something, joined by blanks.
        /// </summary>
        public static string CombineStrings(params string[] values)
        {
            return String.Join(" ", Array.FindAll(values, v => ContainsString(v)));
        }
    }
}
