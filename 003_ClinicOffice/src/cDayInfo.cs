using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Utils.Drawing;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.XtraScheduler.UI;

namespace ClinicOffice
{
	internal partial class cDayInfo
	{
		private MySchedulerRangeControlClient m_parent;
		private DateTime m_date;
		private DateTime m_dayStartTime;
		private DateTime m_dayEndTime;
		private int m_dayDuration;
		private List<cBarGraph> m_barGraphs;
		private SchedulerControl Scheduler
		{
			get
			{
				return m_parent.Scheduler;
			}
		}
		private ISchedulerStorage Storage
		{
			get
			{
				return m_parent.Storage;
			}
		}
		internal List<cBarGraph> BarGraph
		{
			get
			{
				return m_barGraphs;
			}
		}
		internal int BarGraphCount
		{
			get
			{
				return m_barGraphs.Count;
			}
		}
		internal DateTime Date
		{
			get
			{
				return m_date;
			}
			set
			{
				m_date = value;
			}
		}
		internal DateTime DayStartTime
		{
			get
			{
				return m_dayStartTime;
			}
			set
			{
				m_dayStartTime = value;
			}
		}
		internal DateTime DayEndTime
		{
			get
			{
				return m_dayEndTime;
			}
			set
			{
				m_dayEndTime = value;
			}
		}
		internal int DayDuration
		{
			get
			{
				return m_dayDuration;
			}
			set
			{
				m_dayDuration = value;
			}
		}

		internal cDayInfo(MySchedulerRangeControlClient aParent, DateTime aDate)
		{
			m_parent = aParent;
			m_date = aDate;
			// Start and end both begin at midnight of the given date, so the day has zero length
			// until they are set.
			m_dayStartTime = new DateTime(aDate.Year, aDate.Month, aDate.Day, 0, 0, 0);
			m_dayEndTime = new DateTime(aDate.Year, aDate.Month, aDate.Day, 0, 0, 0);
			m_dayDuration = 0;
			// Capacity is the maximum count, but only the parent's current count of empty bars is
			// created.
			m_barGraphs = new List<cBarGraph>(m_parent.BarGraphCountMax);
			int barGraphCount = m_parent.BarGraphCount;
			for (int i = 0; i < barGraphCount; i++)
			{
				m_barGraphs.Add(new cBarGraph(this, null));
			}
		}
		private cBarGraph FindBarFromResourceId(object ResourceId)
		{
			int barGraphCount = m_parent.BarGraphCount;
			for (int i = 0; i < barGraphCount; i++)
			{
				if (Equals(m_barGraphs[i].ResourceId, ResourceId))
				{
					return m_barGraphs[i];
				}
			}
			return null;
		}

        internal void DrawSelf(IGraphicsCache gc, Rectangle r, List<int> VisibleBarIndexes)
		{
            Int32 visibleBarCount = VisibleBarIndexes.Count();
            // When unassigned bookings are shown, they take one slot of their own above the
            // resource bars.
            Int32 resourceCount = m_parent.ShowUnassignedResource ? visibleBarCount + 1 : visibleBarCount;

            // Each slot gets an equal integer share, e.g. a height of 50 over 3 slots gives 16
            // pixels each, leaving 2 unused. With no slot (every staff column hidden) no bar is drawn.
            int barHeight = resourceCount == 0 ? 0 : r.Height / resourceCount;
            int barNumber = 0;

            // start by shrinking the dayInfo rectangle by one pixel in the Y direction
            // because this rectangle does not overlap the neighboring ones
            r.Height--;
            r.Y++;

            //draw BackGround
            gc.Graphics.FillRectangle(Brushes.Black, r);

            // first draw the unassigned resource, if it is visible
            if (m_parent.ShowUnassignedResource && m_barGraphs.Count > 0)
            {
                // Each bar is inset one pixel from its slot's left and top edges, so the black
                // background shows as a separator line.
                Rectangle barRect = new Rectangle(r.Left + 1, r.Top + barHeight * barNumber + 1, r.Width - 1, barHeight - 1);
                if (barNumber < resourceCount)
                   processbar(barRect, m_barGraphs[0], gc);
                barNumber++;
            }

            // draw the Resource bars
            foreach (Int32 index in VisibleBarIndexes)
            {
                Rectangle barRect = new Rectangle(r.Left + 1, r.Top + barHeight * barNumber + 1, r.Width - 1, barHeight - 1);
                if (barNumber < resourceCount)
                   processbar(barRect, m_barGraphs[index+1], gc);
                barNumber++;
            }
		}
	}
}
