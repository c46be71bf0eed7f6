using System;
using System.Globalization;

namespace ZenleVo
{
    /// <summary>Conversions of database values that fall back to a default for null or unreadable values.</summary>
    public static class cConversions
    {
        /// <summary>How ToString writes a date and time: DBLocalFull is the local time with seconds, as the database has it.</summary>
        public enum eDateTimeFormat { DBLocalFull }

        public static bool ToBool(object Value, bool Default)
        {
            try { return Value == null || Value is DBNull ? Default : Convert.ToBoolean(Value, CultureInfo.InvariantCulture); }
            catch (FormatException) { return Default; }
        }

        public static int ToInt32(object Value, int Default)
        {
            try { return Value == null || Value is DBNull ? Default : Convert.ToInt32(Value, CultureInfo.InvariantCulture); }
            catch (FormatException) { return Default; }
        }

        public static string ToString(object Value)
        {
            return Value == null || Value is DBNull ? "" : Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        public static string ToString(DateTime Value, eDateTimeFormat Format)
        {
            return Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
