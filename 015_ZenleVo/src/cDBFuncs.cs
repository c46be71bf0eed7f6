using System;
using System.Globalization;

namespace ZenleVo
{
    /// <summary>Null- and DBNull-safe conversions of database and JSON values.</summary>
    public static class cDBFuncs
    {
        private static bool IsEmpty(object value)
        {
            return value == null || value is DBNull;
        }

        public static string ToString(object value)
        {
            return IsEmpty(value) ? "" : value.ToString();
        }

        public static int ToInt(this object value)
        {
            // The cast is unchecked unless the build checks arithmetic, so values outside int
            // range wrap: 4294967297 gives 1.
            return (int)ToLong(value);
        }

        public static long ToLong(this object value)
        {
            long? result = ToNullableLong(value);
            return result ?? 0;
        }

        public static long? ToNullableLong(object value)
        {
            if (IsEmpty(value)) return null;
            if (value is bool) return ((bool)value) ? 1 : 0;
            double d;
            // Any number style in the invariant culture: "1,234.9" gives 1234 and "-2.7" gives -2,
            // since the cast truncates.
            if (double.TryParse(value.ToString().Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return (long)d;
            return null;
        }

        public static int? ToNullableInt(this object value)
        {
            // Wraps beyond int range, as ToInt does.
            return (int?)ToNullableLong(value);
        }

        public static double ToDouble(object value)
        {
            if (IsEmpty(value)) return 0;
            double d;
            // Text that does not parse gives 0, the same as a real zero.
            return double.TryParse(value.ToString().Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        public static bool ToBool(object value)
        {
            if (IsEmpty(value)) return false;
            if (value is bool) return (bool)value;
            string s = value.ToString().Trim();
            bool b;
            if (bool.TryParse(s, out b)) return b;
            // Numbers count as true when non-zero after truncation ("0.5" is false), as do y and
            // yes in any case. Everything else is false.
            return ToLong(s) != 0 || s.Equals("y", StringComparison.OrdinalIgnoreCase) || s.Equals("yes", StringComparison.OrdinalIgnoreCase);
        }

        public static DateTime? ToNullableDateTime(object value)
        {
            if (IsEmpty(value)) return null;
            if (value is DateTime) return (DateTime)value;
            IConvertible conv = value as IConvertible;
            if (conv != null && conv.GetTypeCode() == TypeCode.DateTime) return conv.ToDateTime(CultureInfo.InvariantCulture);
            DateTime dt;
            // The invariant culture is tried first (month before day), then the machine's. Text
            // the invariant reading accepts is never read the local way.
            if (DateTime.TryParse(value.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)) return dt;
            if (DateTime.TryParse(value.ToString(), out dt)) return dt;
            return null;
        }
    }
}
