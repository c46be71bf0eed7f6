using System;

namespace ObvaNex
{
    public static class cDateManager
    {
        /// <summary>A date in words, e.g. "Tuesday 3 March 2026".</summary>
        public const string fmtLongDateInWords = "dddd d MMMM yyyy";

        public static string DateToString(DateTime Date, string Format)
        {
            return Date.ToString(Format);
        }
    }
}
