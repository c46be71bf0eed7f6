using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.Utils.Drawing;

namespace ClinicOffice
{
    //Summary:
    //    This class draw busy time bar in calendar as horizontal bar time graph.
    internal class cBarGraph
    {
        /// <summary>
        /// Each bar belongs to one cDayInfo day and one resource key, the two values the
        /// constructor takes.
        /// </summary>
        private cDayInfo m_parent;
        /// <summary>
        /// Object-typed like cAppInfo.ResourceID. A boxed value-type key compares by reference
        /// under ==, so match it with Equals.
        /// </summary>
        internal object ResourceId;

        /// <summary>
        /// Both lists are null until created, because reference fields default to null and neither
        /// has an initializer.
        /// </summary>
        private List<TimeInterval> m_apps;
        private List<TimeInterval> m_workhours;

        #region "Internal"

        //Summary:
        //    Initializes a new instance of the cBarGraph class with the specified parent and resource
        //    identifier.
        //
        //Parameters:
        //  aParent:
        //    A cDayInfo object that is a parent day information class.
        //
        //  aResourceId:
        //    An System.Object representing the resource identifier.
        internal cBarGraph(cDayInfo aParent, object aResourceId)
        {
            m_parent = aParent;
            ResourceId = aResourceId;
            m_apps = new List<TimeInterval>();
            m_workhours = new List<TimeInterval>();
        }

        //Summary:
        //    Adds the specified appointment to the internal collection of the appointments.
        //
        //Parameters:
        //  app:
        //    A cAppInfo object that represents an appointment.
        internal void AddAppointment(cAppInfo app)
        {
            m_apps.Add(app.AllDay ? new TimeInterval(m_parent.DayStartTime, m_parent.DayEndTime) : new TimeInterval(app.Start, app.End));
        }

        /// <summary>The booked time of the bar (its appointments).</summary>
        internal List<TimeInterval> Appointments { get { return m_apps; } }

        //Summary:
        //    Adds the specified availability time interval to the internal collection of
        //    the working hours.
        //
        //Parameters:
        //  ti:
        //    A DevExpress.XtraScheduler.TimeInterval object to add.
        internal void AddWorkingHours(TimeInterval ti)
        {
            m_workhours.Add(ti);
        }

        //Summary:
        //    Draws the bar graph in the time cell area.
        //
        //Parameters:
        //  gc:
        //    A DevExpress.Utils.Drawing.IGraphicsCache object representing the graphic cache
        //    to be used for drawing.
        //
        //  ContentRect:
        //    A System.Drawing.Rectangle object specifying the rectangle for the time cell
        //    area.
        internal void DrawSelf(
            IGraphicsCache gc, Rectangle ContentRect)
        {
            // Free time grey, working hours white, booked time blue, along the day's shown hours.
            gc.Graphics.FillRectangle(Brushes.Gray, ContentRect);
            foreach (TimeInterval ti in m_workhours)
                gc.Graphics.FillRectangle(Brushes.White, Span(ti, ContentRect));
            foreach (TimeInterval ti in m_apps)
                gc.Graphics.FillRectangle(Brushes.RoyalBlue, Span(ti, ContentRect));
        }

        /// <summary>The part of the bar's rectangle that the interval takes within the day's shown hours.</summary>
        private Rectangle Span(TimeInterval ti, Rectangle r)
        {
            double minutes = Math.Max(1, m_parent.DayDuration);
            double from = Math.Max(0, (ti.Start - m_parent.DayStartTime).TotalMinutes) / minutes;
            double to = Math.Min(minutes, (ti.End - m_parent.DayStartTime).TotalMinutes) / minutes;
            return to <= from ? Rectangle.Empty : new Rectangle(r.Left + (int)(from * r.Width), r.Top, Math.Max(1, (int)((to - from) * r.Width)), r.Height);
        }
        #endregion


    }
}
