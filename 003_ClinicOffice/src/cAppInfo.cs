using System;

namespace ClinicOffice
{
    //Summary:
    //    Represents the appointment displayed on the time graph.
    public class cAppInfo
    {
        /// <summary>
        /// Until assigned, both DateTime fields hold DateTime.MinValue and m_allDay holds false.
        /// </summary>
        private DateTime m_start;
        private DateTime m_end;
        private bool m_allDay;
        /// <summary>
        /// Typed as object so any resource key type fits. A value-type key is boxed, and boxed keys
        /// compare by reference under ==, so match them with Equals.
        /// </summary>
        private object m_resourceID;

        //Summary:
        //    Gets or sets the start time of the appointment.
        public DateTime Start
        {
            get
            {
                return m_start;
            }

            set
            {
                m_start = value;
            }
        }

        //Summary:
        //    Gets or sets the end time of the appointment.
        public DateTime End
        {
            get
            {
                return m_end;
            }

            set
            {
                m_end = value;
            }
        }

        //Summary:
        //    Gets or sets a value that indicates whether the appointment is an All-day appointment.
        public bool AllDay
        {
            get
            {
                return m_allDay;
            }

            set
            {
                m_allDay = value;
            }
        }

        //Summary:
        //    Gets or sets the unique identifier of the resource associated with the current
        //    appointment.
        public object ResourceID
        {
            get
            {
                return m_resourceID;
            }

            set
            {
                m_resourceID = value;
            }
        }

        //Summary:
        //    Initializes a new instance of the cAppInfo class.
        public cAppInfo(
            DateTime aStart, DateTime aEnd, bool aAllDay, object aResourceID)
        {
            m_start = aStart;
            m_end = aEnd;
            m_allDay = aAllDay;
            m_resourceID = aResourceID;
        }
    }
}
