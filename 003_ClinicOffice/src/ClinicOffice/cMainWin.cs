using CO_DB;
using DevExpress.LookAndFeel;

namespace ClinicOffice
{
    /// <summary>
    /// The main window as the person editors reach it (mainWin): the staff member's special access,
    /// the notices of changed records, and the skin.
    /// </summary>
    public class cMainWin
    {
        public static readonly cMainWin Current = new cMainWin();

        /// <summary>The program keeps no roles: a logged-on staff member has every special access.</summary>
        public bool SpecialAccessEnabled(cDBRoleInfo.cSpecialAccess Access) { return COLib.Staff.Current != null; }

        /// <summary>Tells the open windows of the changed records (cChangeInfo items of Data).</summary>
        public void AfterSpecificDocEvent(int DocEvent, object[] Data)
        {
            if (DocEvent == cDocEvents.kQUERY_CHANGED_NOTIFICATION)
                cDBase.Default.ReportChangedInfo(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OfType<cChangeInfo>(Data)), "mainWin");
        }

        public UserLookAndFeel DefaultLookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}
