using System;
using System.Collections.Generic;

namespace ClinicOffice
{
    /// <summary>The dashboard's date ranges, and their start and end dates as its captions show them.</summary>
    public static class cAdjustSQL
    {
        public enum eUIDateRangeType { DATERANGE_LASTFULLMONTH, DATERANGE_LAST30DAYS, DATERANGE_SECONDQUARTER }

        /// <summary>UI_STARTDATE and UI_ENDDATE of the range (short dates), as of today.</summary>
        public static Dictionary<string, string> TranslateUIDateRange(eUIDateRangeType Range)
        {
            DateTime today = DateTime.Today, start, end;
            switch (Range)
            {
                case eUIDateRangeType.DATERANGE_LAST30DAYS:
                    start = today.AddDays(-30); end = today; break;
                case eUIDateRangeType.DATERANGE_SECONDQUARTER:
                    start = new DateTime(today.Year, 4, 1); end = new DateTime(today.Year, 6, 30); break;
                default:
                    start = new DateTime(today.Year, today.Month, 1).AddMonths(-1); end = start.AddMonths(1).AddDays(-1); break;
            }
            return new Dictionary<string, string> { { "UI_STARTDATE", start.ToShortDateString() }, { "UI_ENDDATE", end.ToShortDateString() } };
        }
    }
}
