using System;
using System.Collections.Generic;

namespace COLib
{
    /// <summary>Small helpers for the program's data lists.</summary>
    public static class DBC
    {
        /// <summary>Empties the list; a null list is left alone.</summary>
        public static void ClearList<T>(List<T> List)
        {
            if (List != null)
                List.Clear();
        }

        /// <summary>The time rounded to the nearest 5 minutes (seconds dropped).</summary>
        public static DateTime Round5Minutes(DateTime Time)
        {
            long five = TimeSpan.FromMinutes(5).Ticks;
            return new DateTime((Time.Ticks + five / 2) / five * five, Time.Kind);
        }
    }
}
