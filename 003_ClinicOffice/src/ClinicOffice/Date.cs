using System;

namespace ClinicOffice
{
    /// <summary>
    /// Dates read from the database: MinValue stands for no date, and a date before 1900 is taken as none.
    /// </summary>
    public static class Date
    {
        public static readonly DateTime MinValue = DateTime.MinValue;

        /// <summary>True for a date that stands for none (before 1900).</summary>
        public static bool IsTolerable(this DateTime Value)
        {
            return Value.Year < 1900;
        }

        public static DateTime ToDate(this object Value)
        {
            return Number.NzDate(Value, MinValue);
        }

        /// <summary>The date as the screens show it (short date).</summary>
        public static string DateFormat(this DateTime Value)
        {
            return Value.ToShortDateString();
        }
    }
}
