using System;
using System.Collections.Generic;

namespace ClinicOffice
{
    /// <summary>
    /// The dates of a repeating pattern, as the block copy asks for them: each calculator gives the dates after
    /// Start (the copies go to other days), up to End and at most Count of them.
    /// </summary>
    public static partial class PSUtils
    {
        public static string AppTitle { get { return System.Windows.Forms.Application.ProductName; } }

        private static bool Add(List<DateTime> Dates, DateTime Date, DateTime Start, DateTime End, int Count)
        {
            if (Date > End || Dates.Count >= Count)
                return false;
            if (Date > Start.Date)
                Dates.Add(Date.Date);
            return true;
        }

        /// <summary>Every day whose weekday is ticked (Monday first, then Sunday; the last flag is not a day).</summary>
        public static List<DateTime> CalcDaysOfWeek(DateTime Start, DateTime End, bool Mon, bool Tue, bool Wed, bool Thu, bool Fri, bool Sat, bool Sun, bool Unused, int Count)
        {
            bool[] days = { Sun, Mon, Tue, Wed, Thu, Fri, Sat };
            var dates = new List<DateTime>();
            if (Array.IndexOf(days, true) < 0) return dates;
            for (DateTime d = Start.Date; !days[(int)d.DayOfWeek] || Add(dates, d, Start, End, Count); d = d.AddDays(1))
                if (d > End) break;
            return dates;
        }

        public static List<DateTime> CalcDailyDates(int Interval, DateTime Start, DateTime End, int Count)
        {
            var dates = new List<DateTime>();
            for (DateTime d = Start.Date; Interval > 0 && Add(dates, d, Start, End, Count); d = d.AddDays(Interval)) { }
            return dates;
        }

        /// <summary>The ticked weekdays (index 0 is Sunday) of every Interval-th week from Start's week.</summary>
        public static List<DateTime> CalcWeeklyDates(int Interval, bool[] WeekDays, DateTime Start, DateTime End, int Count)
        {
            var dates = new List<DateTime>();
            if (Interval <= 0 || Array.IndexOf(WeekDays, true) < 0) return dates;
            for (DateTime week = Start.Date.AddDays(-(int)Start.DayOfWeek); ; week = week.AddDays(7 * Interval))
                for (int i = 0; i < 7; i++)
                    if (WeekDays[i] && !Add(dates, week.AddDays(i), Start, End, Count))
                        return dates;
        }

        /// <summary>Day DayNumber of every Interval-th month (the month's last day where it is shorter).</summary>
        public static List<DateTime> CalcMonthlyDatesByDayNumber(int Interval, int DayNumber, DateTime Start, DateTime End, out int Months, out int Days, int Count)
        {
            var dates = new List<DateTime>();
            DateTime month = new DateTime(Start.Year, Start.Month, 1);
            while (Interval > 0 && DayNumber > 0 && Add(dates, month.AddDays(Math.Min(DayNumber, DateTime.DaysInMonth(month.Year, month.Month)) - 1), Start, End, Count))
                month = month.AddMonths(Interval);
            Months = Interval;
            Days = DayNumber;
            return dates;
        }

        /// <summary>The Ordinal-th (0 first ... 3 fourth, 4 last) DayOfWeek of every Interval-th month.</summary>
        public static List<DateTime> CalcMonthlyDatesByDayOfWeek(int Interval, DayOfWeek DayOfWeek, int Ordinal, DateTime Start, DateTime End, out int Months, out int Days, int Count)
        {
            var dates = new List<DateTime>();
            DateTime month = new DateTime(Start.Year, Start.Month, 1);
            while (Interval > 0 && Add(dates, NthDayOfWeek(month, DayOfWeek, Ordinal), Start, End, Count))
                month = month.AddMonths(Interval);
            Months = Interval;
            Days = (int)DayOfWeek;
            return dates;
        }

        /// <summary>Day DayNumber of Month (1-12) every year.</summary>
        public static List<DateTime> CalcYearlyDatesByDayNumber(int Month, int DayNumber, DateTime Start, DateTime End, int Count)
        {
            var dates = new List<DateTime>();
            for (int year = Start.Year; Month >= 1 && Month <= 12 && DayNumber > 0
                 && Add(dates, new DateTime(year, Month, Math.Min(DayNumber, DateTime.DaysInMonth(year, Month))), Start, End, Count); year++) { }
            return dates;
        }

        /// <summary>The Ordinal-th DayOfWeek of Month (1-12) every year.</summary>
        public static List<DateTime> CalcYearlyDatesByDayOfWeek(int Month, DayOfWeek DayOfWeek, int Ordinal, DateTime Start, DateTime End, int Count)
        {
            var dates = new List<DateTime>();
            for (int year = Start.Year; Month >= 1 && Month <= 12 && Add(dates, NthDayOfWeek(new DateTime(year, Month, 1), DayOfWeek, Ordinal), Start, End, Count); year++) { }
            return dates;
        }

        private static DateTime NthDayOfWeek(DateTime Month, DayOfWeek DayOfWeek, int Ordinal)
        {
            DateTime first = Month.AddDays(((int)DayOfWeek - (int)Month.DayOfWeek + 7) % 7);
            DateTime day = first.AddDays(7 * Math.Max(0, Math.Min(Ordinal, 4)));
            return day.Month == Month.Month ? day : day.AddDays(-7);
        }
    }
}
