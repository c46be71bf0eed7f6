/*
 * Static helpers that the appointment diary calls around booking, editing and deleting
 * appointments: a confirmation before deletion, warnings when a booking falls outside a
 * practitioner's working hours or clashes with other bookings, one-line descriptions of
 * appointments, and lookups of cancelled and default statuses. Most checks come as overloads
 * taking a cApp, a DataRow or a DevExpress Appointment. The DataRow overloads that do work wrap
 * the row in a new cApp, and most paths end in an overload that takes plain ids and times. Clash
 * searches read the open diary's loaded appointments when there is one and the database otherwise,
 * and each clash is turned into text by GetAppDesc. Several members return fixed answers (true,
 * null or 0) or have empty bodies, so callers that consult them go ahead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using DevExpress.XtraScheduler;
using System.Windows.Forms;
using CO_DB;
using ZenleVo;

namespace ClinicOffice
{
    public static class cDiaryFuncs
    {
        private static Dictionary<string, string> m_customCaptionCache = new Dictionary<string, string>();


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptDeleteOrCancelApp(cApp App)
        {
            // A null App gives true without a prompt and deletes nothing.
            if (App != null)
                return PromptDeleteOrCancelApp(App.ID, App.per_id);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptDeleteOrCancelApp(Appointment App)
        {
            // Convert.ToInt64 turns a missing BookingID into 0 and throws on one that is not
            // numeric; PatientID passes through only when it is boxed as a long, otherwise it
            // becomes null.
            if (App != null)
                return PromptDeleteOrCancelApp(Convert.ToInt64(App.CustomFields["BookingID"]), App.CustomFields["PatientID"] as long?);
            return true;
        }

        /// <summary>
        /// Asks before the appointment is deleted; true only when it is. per_id is not read here,
        /// so passing null gives the same result as any id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptDeleteOrCancelApp(long app_id, long? per_id)
        {
            // Any answer but Yes returns false before the DELETE runs, leaving the row in place.
            if (MessageBox.Show("Are you sure you want to delete this appointment?", "",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;
            // The id is sent as a parameter value; an id that matches no row deletes nothing, yet
            // the method still returns true.
            SQL.Execute("DELETE FROM appointment WHERE id = {0}", CommandFlags.Parameters, app_id);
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckPractitionerAppType(cApp App, out bool AppChanged)
        {
            // AppChanged is set false before returning, so callers using this overload never see a
            // changed appointment.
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
        /// The room of the staff member's working hours over the interval; null when the hours name
        /// no room, so callers must handle the no-room case before using the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long? GetStaffRoom(long StaffID, TimeInterval Interval)
        {
            // A new cStaffHoursCalc is built for the current clinic, COLib.CO.ClinicID, on each
            // call.
            return new cStaffHoursCalc(COLib.CO.ClinicID).GetRoom(StaffID, Interval);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptCheckStaffWorkingHours(cApp App)
        {
            bool bRet = true;

            // With no staff or no licence the result stays true and no message is shown;
            // CheckStaffWorkingHours(cApp) repeats both tests itself.
            if (App.appstaffid != null && IsApptNotificationLicensed()) {
                if (!CheckStaffWorkingHours(App)) {
                    // hh with tt gives a 12-hour clock with an AM/PM marker, unlike the 24-hour HH
                    // used by GetAppDesc.
                    string msg = "The " + App.start.ToString("ddd dd-MM-yyyy hh:mm tt") + " start time for the new appointment you're making is outside the working hours of practitioner " + GetStaffName(App.appstaffid.Value) + ".";
                    // Only an explicit No turns the result false; Yes keeps it true, so saving
                    // goes on.
                    if (MessageBox.Show(msg + Environment.NewLine + Environment.NewLine + "Continue saving the appointment?", "Booking Appointment",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        bRet = false;
                }
            }

            return bRet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptCheckStaffWorkingHours(DataRow row)
        {
            return PromptCheckStaffWorkingHours(new cApp(row));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptCheckStaffWorkingHours(long StaffID, long ClinicID, TimeInterval Interval)
        {
            // The licence test comes first, so an unlicensed setup never queries working hours.
            if (IsApptNotificationLicensed() && !CheckStaffWorkingHours(StaffID, ClinicID, Interval)) {
                if (MessageBox.Show("The start time for the new appointment you're making is outside the working hours of practitioner " + GetStaffName(StaffID) + ".", "Warning",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    return false;
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckStaffWorkingHours(cApp App)
        {
            // The whole start-to-finish span is checked in the appointment's own clinic, not the
            // current one.
            if (App.appstaffid != null && IsApptNotificationLicensed())
                return CheckStaffWorkingHours(App.appstaffid.Value, App.clinic_id, new TimeInterval(App.start, App.finish));
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckStaffWorkingHours(DataRow row)
        {
            return CheckStaffWorkingHours(new cApp(row));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckStaffWorkingHours(long StaffID, long ClinicID, TimeInterval Interval)
        {
            // Each call builds a new cStaffHoursCalc for the given clinic and passes it the full
            // interval.
            return new cStaffHoursCalc(ClinicID).IsWorking(StaffID, Interval);
        }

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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime? CheckSyncInvDateWithAppt(DateTime AppStart)
        {
            return null;
        }

        /// <summary>
        /// The patient's name or the own description when there is one; else type, staff, status,
        /// time, room and all-day flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppDesc(DateTime st, DateTime fin, long staff_id, long room_id, long apptype_id, long appstatus_id, bool allday, bool autodesc, string desc, string patientname)
        {
            // The length is cut to whole minutes: 09:00 to 09:45 gives "09:00 for 45 mins", while
            // a finish at or before the start, or less than a minute after it, gives the "until"
            // form, e.g. "09:00 - until 09:00".
            int mins;
            string st_str;
            if ((mins = (int)(fin - st).TotalMinutes) > 0)
                st_str = st.ToString("HH:mm") + " for " + mins + " mins";
            else
                st_str = st.ToString("HH:mm") + " - until " + fin.ToString("HH:mm");

            // autodesc picks the patient name instead of desc; when the chosen text is empty the
            // other one is not tried, and the built line below is returned.
            string tmp_desc = autodesc ? patientname : desc;
            if (!string.IsNullOrEmpty(tmp_desc))
                return tmp_desc;

            // Type, status and room each run their own query and GetStaffName a fourth, giving
            // "type; staff; status; time; room; All day" or "Partial day".
            return SQL.Str("SELECT name FROM apptype WHERE id = {0}", CommandFlags.Parameters, apptype_id) + "; " + GetStaffName(staff_id) + "; " +
                SQL.Str("SELECT name FROM appstatus WHERE id = {0}", CommandFlags.Parameters, appstatus_id) + "; " + st_str + "; " +
                SQL.Str("SELECT name FROM room WHERE id = {0}", CommandFlags.Parameters, room_id) + "; " + (allday ? "All day" : "Partial day");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppDesc(long app_id)
        {
            // A null row, meaning no match, gives an empty string.
            DataRow row = cApp.LastRecordSelectByID(app_id);
            return row == null ? "" : GetAppDesc(row);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppDesc(cApp App)
        {
            if (App == null)
                return "";
            // Missing staff, room, type or status ids become 0. autodesc is true, so the patient's
            // name replaces the stored description whenever a name is found. The start is appended
            // as dd/MM/yyyy HH:mm.
            return GetAppDesc(App.start, App.finish, App.appstaffid ?? 0, App.approomid ?? 0, App.aptid ?? 0, App.appstatusid ?? 0, App.allday,
                              true, App.description, GetPatientName(App.per_id)) + " " + App.start.ToString("dd/MM/yyyy HH:mm");
        }

        /// <summary>
        /// Gives the same result as GetAppDesc(DataRow); both build a cApp from the row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppDescFromRow(DataRow row)
        {
            return GetAppDesc(new cApp(row));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppDesc(DataRow row)
        {
            return GetAppDesc(new cApp(row));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppDesc(Appointment app)
        {
            // autodesc is on only when PatientID is a boxed long; otherwise Subject serves as the
            // description. ToLong turns missing ids into 0.
            long? per_id = app.CustomFields["PatientID"] as long?;
            return GetAppDesc(app.Start, app.End, ToLong(app.ResourceId), ToLong(app.CustomFields["RoomID"]), ToLong(app.CustomFields["AppTypeID"]),
                              ToLong(app.CustomFields["AppStatusID"]), app.AllDay, per_id != null, app.Subject, GetPatientName(per_id)) + " " + app.Start.ToString("dd/MM/yyyy HH:mm");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptCheckAppConflicts(Appointment SrcApp, long new_resource_id, bool resource_is_staff)
        {
            // The new resource is either a staff member or a room, and the other side is -1, which
            // matches any. A staff move is therefore checked against all of that staff member's
            // bookings in every room, and a room move against all bookings in that room.
            return PromptCheckAppConflicts(ToLong(SrcApp.CustomFields["BookingID"]), SrcApp.Start, SrcApp.End,
                                           resource_is_staff ? new_resource_id : -1, resource_is_staff ? -1 : new_resource_id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptCheckAppConflicts(cApp App)
        {
            // An appointment with no room is checked against the staff member's other appointments.
            return PromptCheckAppConflicts(App.ID, App.start, App.finish, App.appstaffid ?? -1, App.approomid ?? -1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PromptCheckAppConflicts(DataRow row)
        {
            return PromptCheckAppConflicts(new cApp(row));
        }

        /// <summary>
        /// Private, so it is reached only through the three public overloads above. A clash asks
        /// whether to go on; No gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool PromptCheckAppConflicts(long app_id, DateTime start, DateTime end, long staff_id, long room_id)
        {
            // Staff and room are matched together, so when both are set only bookings with the
            // same staff in the same room count.
            List<string> Conflicts = GetClashingAppDescs(app_id, start, end, staff_id, room_id);

            if (Conflicts.Count != 0) {
                // The room is named whenever room_id is set, even if the staff also matched; with
                // no room, the staff member is named.
                string who = room_id >= 0 ? "Room " + SQL.Str("SELECT name FROM room WHERE id = {0}", CommandFlags.Parameters, room_id) : GetStaffName(staff_id);
                // Two clashes give "Conflicting appointments:" followed by one description per
                // line; one clash drops the "s".
                string conflicts = "Conflicting appointment" + ((Conflicts.Count > 1) ? "s" : "") + ":" + Environment.NewLine + string.Join(Environment.NewLine, Conflicts);

                if (MessageBox.Show(who + " is already booked at this time." + Environment.NewLine + Environment.NewLine + conflicts +
                                    Environment.NewLine + Environment.NewLine + "Continue booking?",
                                    "Booking Appointment", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// ForceUseDB defaults to false: the diary's loaded appointments are searched when the diary
        /// is open, else the database. -1 as StaffID or RoomID matches any.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetClashingAppDescs(long ignoreAppID, DateTime Start, DateTime End, long StaffID, long RoomID, bool ForceUseDB = false)
        {
            // A null MainForm or no open diary frame leads to the database search.
            ucDiaryFrame Diary = cGlobals.MainForm?.FindDiaryFrame();
            if (Diary != null && !ForceUseDB)
                return GetClashingAppDescsFromDiaryStorage(Diary.Storage, ignoreAppID, Start, End, StaffID, RoomID);
            return GetClashingAppDescsFromDB(ignoreAppID, Start, End, StaffID, RoomID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<string> GetClashingAppDescsFromDiaryStorage(ISchedulerStorage AStorage, long ignoreAppID, DateTime Start, DateTime End, long StaffID, long RoomID)
        {
            List<string> clashes = new List<string>();
            // GetAppointments is asked for the Start–End span, and the strict overlap test below
            // is applied again. A booking from 09:00 to 10:00 does not clash with one from 10:00
            // to 10:30.
            foreach (Appointment app in AStorage.GetAppointments(Start, End)) {
                // The appointment being checked is skipped so it never clashes with itself; a
                // cancelled one or an all-day entry is no clash.
                if (ToLong(app.CustomFields["BookingID"]) == ignoreAppID || app.AllDay || !(app.Start < End && app.End > Start) ||
                    AppStatusIsCancelled(app.CustomFields["AppStatusID"] as long?))
                    continue;
                // A negative StaffID or RoomID skips that side of the match. A missing RoomID
                // reads as 0 through ToLong, so it matches only RoomID 0.
                if ((StaffID < 0 || ToLong(app.ResourceId) == StaffID) && (RoomID < 0 || ToLong(app.CustomFields["RoomID"]) == RoomID))
                    clashes.Add(GetAppDesc(app));
            }

            return clashes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<string> GetClashingAppDescsFromDB(long ignoreAppID, DateTime Start, DateTime End, long StaffID, long RoomID)
        {
            List<string> clashes = new List<string>();
            // Applies the same rules in SQL. {1} and {2} are Start and End in a strict overlap. A
            // status id with no appstatus row counts as not cancelled through the LEFT JOIN and
            // coalesce. A negative {3} or {4} turns that filter off. Rows come back ordered by
            // start, while the diary path keeps the order GetAppointments returns.
            DataTable dt = SQL.Table("SELECT a.* FROM appointment a LEFT JOIN appstatus s ON s.id = a.appstatus_id " +
                                     "WHERE a.id <> {0} AND a.start < {2} AND a.finish > {1} AND NOT a.allday AND NOT coalesce(s.cancelled, false) " +
                                     "AND ({3} < 0 OR a.staff_id = {3}) AND ({4} < 0 OR a.room_id = {4}) ORDER BY a.start",
                                     CommandFlags.Parameters, ignoreAppID, Start, End, StaffID, RoomID);
            // Each row goes through GetAppDesc(DataRow), so every clash runs its own name lookups.
            foreach (DataRow R in dt.Rows)
                clashes.Add(GetAppDesc(R));

            return clashes;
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
            // Only fills a missing status, with the first status that is not a cancellation.
            if (App.appstatusid == null)
                App.appstatusid = DefaultAppStatus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FixAppBeforeSaving(DataRow row)
        {
            // If no status exists that is not cancelled, the column stays DBNull. The cast to
            // object lets both branches of the conditional share a type.
            if (row["appstatus_id"] == DBNull.Value) {
                long? st = DefaultAppStatus();
                row["appstatus_id"] = st.HasValue ? (object)st.Value : DBNull.Value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long? GetPossibleApptsForInv(long per_id, DateTime InvDate)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AppStatusIsCancelled(long? appstatus_id)
        {
            // A null id means no status, which never counts as cancelled.
            return appstatus_id != null && AppStatusIsCancelled(appstatus_id.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AppStatusIsCancelled(long appstatus_id)
        {
            // A missing row or a NULL cancelled value reads as not cancelled: "as bool?" gives
            // null for anything that is not a bool, and ?? turns that into false.
            return SQL.Scalar("SELECT cancelled FROM appstatus WHERE id = {0}", CommandFlags.Parameters, appstatus_id) as bool? ?? false;
        }

        /// <summary>
        /// False for an id that matches no appointment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AppIsCancelled(long app_id)
        {
            DataRow row = cApp.LastRecordSelectByID(app_id);
            return row != null && AppStatusIsCancelled(new cApp(row).appstatusid);
        }

        /// <summary>
        /// This member and the caption, row, marker, time-zone and PC time-zone members below it
        /// return at once or return null.
        /// </summary>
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

        /// <summary>
        /// The working-hours checks run only where the appointment notification module is licensed
        /// and activated, as the program's licence layer says. No licence grants it here (the licence
        /// server refuses every call), so the checks answer as unlicensed and a booking is not held
        /// back by working hours.
        /// </summary>
        private static bool IsApptNotificationLicensed()
        {
            // Only an explicit Yes counts; any other tri-state answer is treated as unlicensed.
            return PSApp.TheApp.GetSecurityLayer().IsModuleLicensedAndActivated(eLicFeature.eLicFeature_PatientApptNotification) == eTriState.eTriState_Yes;
        }

        private static long? DefaultAppStatus()
        {
            // ORDER BY id with LIMIT 1 picks the lowest matching id; a null result gives null, and
            // Convert.ToInt64 accepts whichever integer type comes back.
            object id = SQL.Scalar("SELECT id FROM appstatus WHERE NOT cancelled ORDER BY id LIMIT 1");
            return id == null ? (long?)null : Convert.ToInt64(id);
        }

        private static string GetStaffName(long staff_id)
        {
            return SQL.Str("SELECT name FROM staff WHERE id = {0}", CommandFlags.Parameters, staff_id);
        }

        public static string GetPatientName(long? per_id)
        {
            if (per_id == null)
                return "";
            // nullif drops an empty title and concat_ws skips nulls, so title T, forenames F and
            // surname S give "T F S", and a blank title gives "F S"; trim then strips spaces at
            // the edges.
            return SQL.Str("SELECT trim(concat_ws(' ', nullif(title, ''), forenames, surname)) FROM patient WHERE id = {0}", CommandFlags.Parameters, per_id.Value);
        }

        private static long ToLong(object Value)
        {
            // Null and DBNull give 0; any other value goes through Convert.ToInt64, which throws
            // for text that is not a number.
            return Value == null || Value is DBNull ? 0 : Convert.ToInt64(Value);
        }
    }
}
