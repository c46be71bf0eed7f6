using System;
using System.Collections.Generic;
using DevExpress.XtraScheduler;

namespace ClinicOffice
{
    public delegate cWorkingDay del_OnRequestWorkingHours(object sender, DateTime Date, object ResourceId);
    public delegate List<cAppInfo> del_OnRequestAppsForDate(object sender, DateTime Date);

    /// <summary>The bars of each day: one for appointments with no staff member, then one a resource of the diary.</summary>
    public partial class MySchedulerRangeControlClient
    {
        private List<object> m_resourceIds = new List<object>();
        private bool m_syncAfterRefresh = true;

        /// <summary>How many days the strip shows.</summary>
        public const int DaysShown = 28;

        internal int BarGraphCount { get { return m_resourceIds.Count + 1; } }
        internal int BarGraphCountMax { get { return BarGraphCount; } }
        /// <summary>Whether the appointments with no staff member get a bar of their own.</summary>
        internal bool ShowUnassignedResource { get; set; }

        /// <summary>The days the strip shows, each with its bars.</summary>
        internal List<cDayInfo> Days { get { return m_data; } }

        /// <summary>Where a date lies along the strip, from 0 (its first day) to 1 (after its last).</summary>
        private double GetNormalized(object value)
        {
            return DayCount == 0 ? 0 : (Convert.ToDateTime(value) - m_dates[0]).TotalDays / DayCount;
        }

        /// <summary>The indexes of the resources whose columns the diary shows.</summary>
        private List<int> VisibleBarIndexes()
        {
            var visible = new List<int>();
            for (int i = 0; i < m_resourceIds.Count; i++)
                if (m_scheduler.Storage?.Resources.GetResourceById(m_resourceIds[i])?.Visible ?? true)
                    visible.Add(i);
            return visible;
        }
    }
}
