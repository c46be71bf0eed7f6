// Stand-in for DevExpress.XtraScheduler.SchedulerDragData (DevExpress WinForms suite, not served
// here): what is dragged onto a scheduler: an appointment for a person, with its subject, notes,
// length, staff member and room; the scheduler that it is dropped on adds it at the cell under the
// mouse and then calls the callback with where it went.
using System;

namespace DevExpress.XtraScheduler
{
    public delegate bool SchedulerDropCallback(DateTime start, long staff_id, long room_id);

    public class SchedulerDragData
    {
        /// <summary>
        /// An appointment for the person PersonID; a staff member or room of -1 is none, and
        /// the cell it is dropped on gives the staff member.
        /// </summary>
        /// <summary>An appointment of a type (the caller's row) for a treatment plan, of the type's length.</summary>
        public SchedulerDragData(object AppointmentType, TimeSpan Duration, long TreatmentPlanID)
            : this(-1, "", "", "", Duration, -1, -1, null)
        {
            this.AppointmentType = AppointmentType;
            this.TreatmentPlanID = TreatmentPlanID;
        }

        public object AppointmentType { get; }
        public long TreatmentPlanID { get; }
        /// <summary>The scheduler it is dragged to; null: the one shown.</summary>
        public SchedulerControl SchedulerControl { get; set; }

        public SchedulerDragData(long PersonID, string Name, string Subject, string Notes, TimeSpan Duration, long StaffID, long RoomID, SchedulerDropCallback Callback)
        {
            PrimaryAppointment = new Appointment { Subject = Subject ?? "", Description = Notes ?? "", ResourceId = StaffID == -1 ? null : (object)StaffID };
            PrimaryAppointment.End = PrimaryAppointment.Start + Duration;
            PrimaryAppointment.CustomFields["PatientID"] = PersonID;
            if (RoomID != -1)
                PrimaryAppointment.CustomFields["RoomID"] = RoomID;
            this.Name = Name;
            this.Callback = Callback;
        }

        /// <summary>An appointment made ready by the caller, named by its visual adapter (what the drag shows).</summary>
        public SchedulerDragData(Appointment PrimaryAppointment, object VisualAdapter)
        {
            this.PrimaryAppointment = PrimaryAppointment;
            Name = Convert.ToString(VisualAdapter);
        }

        public Appointment PrimaryAppointment { get; }
        public string Name { get; }
        /// <summary>Told where the appointment went once it is dropped and added.</summary>
        public SchedulerDropCallback Callback { get; set; }
    }
}
