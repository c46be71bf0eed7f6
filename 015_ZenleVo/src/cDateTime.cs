using System;
using System.Globalization;

namespace ZenleVo
{
    /// <summary>Date helpers: universal (culture-free) date strings and elapsed time.</summary>
    public static class cDateTime
    {
        /// <summary>Days of the week as flags, so that a set of days is one value.</summary>
        [Flags]
        public enum eDaysOfWeek { None = 0, Monday = 1, Tuesday = 2, Wednesday = 4, Thursday = 8, Friday = 16, Saturday = 32, Sunday = 64 }

        public const string UNI_DATE_FORMAT = "yyyy-MM-dd";
        public const string UNI_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public static string ToUniDateString(DateTime value)
        {
            return value.ToString(UNI_DATE_FORMAT, CultureInfo.InvariantCulture);
        }

        public static DateTime FromUniDateString(string value)
        {
            return DateTime.ParseExact(value.Trim(), UNI_DATE_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>Reads a universal date and time ("yyyy-MM-dd HH:mm:ss", or ISO 8601 with a T).</summary>
        public static DateTime FromUniString(string value)
        {
            return DateTime.ParseExact(value.Trim(), new[] { UNI_DATETIME_FORMAT, "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm", UNI_DATE_FORMAT },
                CultureInfo.InvariantCulture, DateTimeStyles.None);
        }

        public static double GetSecsElapsed(DateTime since)
        {
            return (DateTime.Now - since).TotalSeconds;
        }
    
        /// <summary>The last moment of yesterday (the start of today).</summary>
        public static DateTime EndOfYesterday { get { return DateTime.Today; } }
    }
}
