using System;

namespace ClinicOffice
{
    /// <summary>A date as a search compares it: YMD is the number yyyymmdd.</summary>
    public class DevDate
    {
        public DevDate(DateTime Date) { this.Date = Date.Date; }
        public DateTime Date { get; }
        public int YMD { get { return Date.Year * 10000 + Date.Month * 100 + Date.Day; } }
    }

    /// <summary>Date limits of the searches.</summary>
    public static class time
    {
        public const int MAX_YEAR = 9999;
    }
}
