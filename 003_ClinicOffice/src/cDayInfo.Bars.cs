using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraScheduler;

namespace ClinicOffice
{
	/// <summary>The day's bars: bar 0 holds the appointments with no staff member, bar i + 1 those of the range control's i-th resource.</summary>
	internal partial class cDayInfo
	{
		/// <summary>Adds the appointment to the bar of its staff member, or to bar 0 when none has it.</summary>
		internal void AddAppointment(cAppInfo App)
		{
			(FindBarFromResourceId(App.ResourceID) ?? m_barGraphs[0]).AddAppointment(App);
		}

		/// <summary>Adds a staff member's working hours to their bar.</summary>
		internal void AddWorkingHours(object ResourceId, TimeInterval Interval)
		{
			FindBarFromResourceId(ResourceId)?.AddWorkingHours(Interval);
		}

		private void processbar(Rectangle BarRect, cBarGraph Bar, IGraphicsCache gc)
		{
			Bar.DrawSelf(gc, BarRect);
		}
	}
}
