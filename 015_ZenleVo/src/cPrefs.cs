using System;

namespace ZenleVo
{
    /// <summary>
    /// The user's preferences, which the main form hands to the screens: the logged-on staff
    /// member's name and clinic, whether message reminders show, and the height of a toolbar row.
    /// </summary>
    public class cPrefs
    {
        /// <summary>Set by the main form: gives the preferences of the session as it is now.</summary>
        public static Func<cPrefs> Provider;

        public static cPrefs CurrentPrefs => Provider?.Invoke() ?? new cPrefs();

        public string StaffName = "";
        public long ClinicID;
        public string ClinicName = "";
        public bool MsgShowReminders = true;
        public int ToolbarHeight = 24;
        /// <summary>The staff member's user level (0 the highest); the staff table keeps no levels, so each has 0.</summary>
        public int UserLevel;
        public bool IsClinicAdmin;
    }
}
