using System;
using System.Collections.Generic;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>Appointment helpers of the block copy (frmBlockCopyAppt) over the appointment record cApp.</summary>
    public static class CApp
    {
        /// <summary>The appointment's day and its description (the diary's); LongDate spells the day out.</summary>
        public static string FormatAppText(cApp App, bool LongDate)
        {
            return App.start.ToString(LongDate ? "dddd d MMMM yyyy" : "ddd d MMM yyyy") + ", " + cDiaryFuncs.GetAppDesc(App.ID);
        }

        /// <summary>
        /// Copies the appointment to the same time on each date, once for each staff member with the first of
        /// that staff member's rooms (the appointment's own room when none is given), booked whatever else is
        /// booked then. IgnoreAppStatus gives the copies the status a new booking gets rather than the
        /// appointment's. Returns the copies' ids.
        /// </summary>
        public static List<long> CopyAppointmentsAlways(cApp App, List<DateTime> Dates, Dictionary<long, List<long>> StaffRooms, bool IgnoreAppStatus)
        {
            var ids = new List<long>();
            foreach (DateTime date in Dates)
                foreach (KeyValuePair<long, List<long>> staff in StaffRooms)
                {
                    cApp copy = new cApp
                    {
                        clinic_id = App.clinic_id, per_id = App.per_id, aptid = App.aptid, allday = App.allday,
                        description = App.description, appstaffid = staff.Key,
                        approomid = staff.Value.Count > 0 ? staff.Value[0] : App.approomid,
                        appstatusid = IgnoreAppStatus ? null : App.appstatusid,
                        start = date.Date + App.start.TimeOfDay, finish = date.Date + App.start.TimeOfDay + (App.finish - App.start),
                    };
                    cDiaryFuncs.FixAppBeforeSaving(copy);
                    copy.Save();
                    ids.Add(copy.ID);
                }
            return ids;
        }
    }

    /// <summary>A staff member and the rooms of the staff member's working hours at the clinic (staff_hours).</summary>
    public class CStaff
    {
        public long ID { get; private set; }
        public List<long> RoomIDList { get; } = new List<long>();

        /// <summary>The staff member, null when there is none of the id.</summary>
        public static CStaff GetStaff(long ID)
        {
            if (SQL.Scalar("SELECT id FROM staff WHERE id = {0}", CommandFlags.Parameters, ID) == null)
                return null;
            CStaff staff = new CStaff { ID = ID };
            foreach (System.Data.DataRow r in SQL.Table("SELECT DISTINCT room_id FROM staff_hours WHERE staff_id = {0} AND clinic_id = {1} AND room_id IS NOT NULL ORDER BY room_id",
                CommandFlags.Parameters, ID, COLib.CO.ClinicID).Rows)
                staff.RoomIDList.Add(Convert.ToInt64(r[0]));
            return staff;
        }
    }

    /// <summary>The rooms the staff members work in.</summary>
    public static class CStaffRoomCache
    {
        /// <summary>The ids among RoomIDs that are rooms, in their order.</summary>
        public static List<long> GetStaffIdsForRooms(List<long> RoomIDs)
        {
            return RoomIDs.FindAll(id => SQL.Scalar("SELECT id FROM room WHERE id = {0}", CommandFlags.Parameters, id) != null);
        }
    }

    /// <summary>The database work of a form: it is saved as it runs, with no transaction open.</summary>
    public static class ctDatabase
    {
        /// <summary>Nothing is pending: the program opens no transaction around a form's work.</summary>
        public static void Rollback() { }
    }

    public static class DecimalExtensions
    {
        public static int GetInt32(this decimal Value) { return decimal.ToInt32(Value); }
    }
}
