using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using DevExpress.XtraScheduler;
using ZenleVo;

namespace ClinicOffice
{
    /// <summary>
    /// Static class, so every diary view shares its state, including the caption cache below, for
    /// the life of the process.
    /// </summary>
    public static class cDiaryFuncs
    {
        /// <summary>
        /// Keyed by string and held in a static field, so entries added from any caller are seen by
        /// all later callers.
        /// </summary>
        private static Dictionary<string, string> m_customCaptionCache = new Dictionary<string, string>();


        /// <summary>
        /// NoInlining keeps each helper as a separate call and stack frame rather than letting the
        /// JIT fold it into the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptDeleteOrCancelApp(cApp App)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptDeleteOrCancelApp(Appointment App)
        {
            return true;
        }

        /// <summary>
        /// per_id is nullable and is not read here, so passing null gives the same result as any
        /// id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptDeleteOrCancelApp(long app_id, long? per_id)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CleanupZoomMeeting(long app_id, bool UpdateDB)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckGoogleSyncOnStaffChange(cApp App, long? prev_staff_id)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckGoogleSyncOnStaffChange(DataRow row, long? prev_staff_id)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptChangeAppStaff(cApp App)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptChangeAppStaff(DataRow row)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptChangeAppRoom(cApp App)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptChangeAppRoom(DataRow row)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckPractitionerAppType(cApp App)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckPractitionerAppType(DataRow row)
        {
            return true;
        }

        /// <summary>
        /// An out parameter must be assigned on every path, so callers can rely on AppChanged being
        /// false whenever this returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckPractitionerAppType(cApp App, out bool AppChanged)
        {
            AppChanged = false;

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckPractitionerAppType(DataRow row, out bool AppChanged)
        {
            AppChanged = false;

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckPractitionerAppType(Appointment SrcApp, long new_resource_id, bool resource_is_staff)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckSendAppStatusMsg(DataRow row, long? prev_appstatus_id)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptCheckAppTypeLength(cApp App)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptCheckAppTypeLength(DataRow row)
        {
            return true;
        }

        /// <summary>
        /// Returns long? and is null as written, so callers must handle the no-room case before
        /// using the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long? GetStaffRoom(long StaffID, TimeInterval Interval)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptCheckStaffWorkingHours(cApp App)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptCheckStaffWorkingHours(DataRow row)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptCheckStaffWorkingHours(long StaffID, long ClinicID, TimeInterval Interval)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckStaffWorkingHours(cApp App)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckStaffWorkingHours(DataRow row)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckStaffWorkingHours(long StaffID, long ClinicID, TimeInterval Interval)
        {
            return true;
        }

        /// <summary>
        /// Returns 0 whatever the six candidate person ids are, so a caller that picks a recipient
        /// from the result always gets 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long CheckInvRecipient(long per_id, long insurance_per_id, long invrecip_per_id, long resp_per_id, long familyhead_per_id, long company_primary_per_id)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long CheckInvRecipient(long per_id, long insurance_per_id, long invrecip_per_id, long resp_per_id, long familyhead_per_id, long company_primary_per_id, string action)
        {
            return 0;
        }

        /// <summary>
        /// Nullable result, null here; a caller that copies it into an invoice date must keep the
        /// existing date on null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime? CheckSyncInvDateWithAppt(DateTime AppStart)
        {
            return null;
        }

        /// <summary>
        /// Every GetAppDesc overload returns null, not an empty string. Code that calls methods on
        /// the result, such as Length or Trim, needs a null check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppDesc(DateTime st, DateTime fin, long staff_id, long room_id, long apptype_id, long appstatus_id, bool allday, bool autodesc, string desc, string patientname)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppDesc(long app_id)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppDesc(cApp App)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppDescFromRow(DataRow row)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppDesc(DataRow row)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppDesc(Appointment app)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptCheckAppConflicts(Appointment SrcApp, long new_resource_id, bool resource_is_staff)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptCheckAppConflicts(cApp App)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptCheckAppConflicts(DataRow row)
        {
            return true;
        }

        /// <summary>
        /// Private, so it is reached only through the three public overloads above, which all
        /// return true without calling it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool PromptCheckAppConflicts(long app_id, DateTime start, DateTime end, long staff_id, long room_id)
        {
            return true;
        }

        /// <summary>
        /// ForceUseDB defaults to false. The result is null rather than an empty list, and a
        /// foreach over it throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetClashingAppDescs(long ignoreAppID, DateTime Start, DateTime End, long StaffID, long RoomID, bool ForceUseDB = false)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<string> GetClashingAppDescsFromDiaryStorage(ISchedulerStorage AStorage, long ignoreAppID, DateTime Start, DateTime End, long StaffID, long RoomID)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<string> GetClashingAppDescsFromDB(long ignoreAppID, DateTime Start, DateTime End, long StaffID, long RoomID)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SendAppReminder(long app_id)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SendRecallReminder(long recall_id)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FixAppBeforeSaving(cApp App)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FixAppBeforeSaving(DataRow row)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long? GetPossibleApptsForInv(long per_id, DateTime InvDate)
        {
            return null;
        }

        /// <summary>
        /// Returns true even when appstatus_id is null, so a row with no status counts as
        /// cancelled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AppStatusIsCancelled(long? appstatus_id)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AppStatusIsCancelled(long appstatus_id)
        {
            return true;
        }

        /// <summary>
        /// True for any app_id, including ids that match no appointment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AppIsCancelled(long app_id)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ProcessDiaryCaption(DataRow AppRow, string CaptionFormat, cString.eNameFormat NameFormat)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCalcedDiaryCaption(DataRow AppRow, string CaptionFormat, cString.eNameFormat NameFormat)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearCustomCaptionCache()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PerformCustomCaptionLookup(string LookupDef, DataRow AppRow)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ProcessRow(DataRow row, ucDiaryFrame DiaryFrame, bool ResolveDescription)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveGoogleDELETEDMarker(DataRow AppRow, ucDiaryFrame DiaryFrame)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetupSchedulerAndStorageTimeZones(DevExpress.XtraScheduler.SchedulerControl Control, ISchedulerStorage Storage)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTimeZoneOfPC()
        {
            return null;
        }
    }
}
