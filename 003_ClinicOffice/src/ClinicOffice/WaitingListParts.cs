using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using COLib;

// What the treatment-plan waiting list (ClinicOffice.ucWaitingList) calls beside the overlay's parts
// (TreatPlanOverlayParts.cs): the user's staff, the filter list of their names, the settings it keeps
// per staff member (table staff_setting) and the plans waiting for a booking.
namespace ClinicOffice
{
    /// <summary>The user logged on: the staff member of the session.</summary>
    public class User
    {
        static readonly User m_instance = new User();
        public static User instance() { return m_instance; }
        public long id() { return MainForm.GetCOUser(); }

        /// <summary>The staff whose plans the user works with: the staff of the user's clinic, by name.</summary>
        public static List<long> GetUserLinkedStaff(long UserID)
        {
            DataTable t = CO_DB.SQL.Table("select id from staff where clinic_id = coalesce((select clinic_id from staff where id = {0}), clinic_id) order by name, id",
                CO_DB.CommandFlags.Parameters, UserID);
            return t.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["id"])).ToList();
        }

        public static List<long> GetUserLinkedStaffIDs(long UserID) { return GetUserLinkedStaff(UserID); }
    }

    /// <summary>The names of a staff filter: "All" first, then each staff member in the order given.</summary>
    public class StaffCheckedComboBoxController
    {
        public List<string> NamesList { get; } = new List<string> { "All" };

        public StaffCheckedComboBoxController(List<long> StaffIDs)
        {
            foreach (long id in StaffIDs)
                NamesList.Add(CO_DB.SQL.Str("select name from staff where id = {0}", CO_DB.CommandFlags.Parameters, id));
        }
    }

    public static partial class Globals
    {
        /// <summary>The screens' settings of the staff member logged on (table staff_setting).</summary>
        public static readonly cUiRegistry UiRegistry = new cUiRegistry();

        public class cUiRegistry
        {
            /// <summary>The setting Name, Default when it is not stored (or nobody is logged on).</summary>
            public long this[string Name, long Default]
            {
                get
                {
                    long value;
                    return Staff.Current != null && long.TryParse(Staff.Current.GetUserSetting(Name), out value) ? value : Default;
                }
            }

            public long this[string Name]
            {
                set
                {
                    if (Staff.Current != null)
                        Staff.Current.SetUserSetting(Name, value.ToString(), eSettingType.ST_STRING);
                }
            }
        }
    }

    public static partial class TreatmentPlan
    {
        /// <summary>The plans waiting for a booking, of the staff member given (all with 0), keyed by id.
        /// A plan has no start of service of its own, so start_fservice is empty.</summary>
        public static DataTable GetWaitingIntevalls(long StaffID)
        {
            DataTable t = CO_DB.SQL.Table("select a.id, a.apptype_id, a.patient_id, a.notes, a.isinterval, coalesce(t.name, '') as apptype, " +
                "coalesce(" + COLib.CDBMisc.FullNameSqlFrag("p") + ", '') as patient, coalesce(s.name, '') as staff, '' as room, coalesce(t.length, 0) as duration, " +
                "coalesce(p.telephone, '') as telephone, coalesce(p.worktel, '') as worktel, coalesce(p.mobile, '') as mobile, null::timestamp as start_fservice " +
                "from apps a left join per p on p.id = a.patient_id left join staff s on s.id = a.staff_id left join apptype t on t.id = a.apptype_id " +
                "where {0} = 0 or a.staff_id = {0} order by a.id", CO_DB.CommandFlags.Parameters, StaffID);
            t.PrimaryKey = new[] { t.Columns["id"] };
            return t;
        }
    }

    public static partial class MainForm
    {
        /// <summary>The SQL database in use (the program always has one).</summary>
        public static object TheDB_SQL { get { return TheDB; } }

        /// <summary>The date written in Format, as the database's text compares it.</summary>
        public static string FillGaps(DateTime Date, string Format) { return Date.ToString(Format); }
    }

    public static class UnscheduledIntervalTypes
    {
        /// <summary>A waiting-list plan dropped on the diary is booked with its type's length.</summary>
        public const string WaitlistInterval = "AppointmentType";
    }

    public partial class ucWaitingList
    {
        /// <summary>The program runs on desktops, where a card is dragged with the mouse.</summary>
        bool IsOnMobileDevice { get { return false; } }
    }
}
