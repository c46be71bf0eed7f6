/*
 * Diary helpers that check, describe, delete and send messages about appointments. Most of them
 * ask the user through message boxes and return true to go on or false to stop. Most checks come
 * in overloads that take a cApp, a DataRow or a scheduler Appointment, turn it into a cApp or
 * plain IDs, and hand off to one core overload. The DataRow overloads that can change the
 * appointment type copy the type ID, type name and colour back into the row. Lookups read the
 * shared caches on PSApp.TheApp (staff, rooms, types, statuses, sections, working hours). Clash
 * searches use the loaded scheduler storage when there is one and the database otherwise.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

using ZenleVo;
using ZenleVo._ZenleVoApp;
using DevExpress.XtraScheduler;
using PelroVoAU;
using Elevate.ElevateDB.Data;
using DevExpress.XtraBars.Docking;

namespace ClinicOffice {
    /// <summary>
    /// Every member is static and reads shared application state through PSApp.TheApp, so the class
    /// holds no state of its own between calls.
    /// </summary>
    public static class cDiaryFuncs {
        /// <summary>
        /// Passes the record ID and person of a loaded appointment to the core overload. A null
        /// appointment returns true without prompting or deleting anything.
        /// </summary>
        public static bool PromptDeleteOrCancelApp(cApp App) {
            long? per_id = null;
            if (App != null) {
                long rec_id = App.ID;
                per_id = App.per_id;
                return PromptDeleteOrCancelApp(rec_id, per_id);
            }
            return true;
        }
        
        /// <summary>
        /// Scheduler form: the booking ID and the patient come from the BookingID and PatientObj
        /// custom fields. With no patient object, null is passed as the person.
        /// </summary>
        public static bool PromptDeleteOrCancelApp(DevExpress.XtraScheduler.Appointment App) {
            if (App != null) {
                Patient P = (Patient)App.CustomFields["PatientObj"];
                long rec_id = eLib.ToLong(App.CustomFields["BookingID"]);
                long? per_id = null;
                if (P != null)
                    per_id = P.ID;
                return PromptDeleteOrCancelApp(rec_id, per_id);
            }

            return true;
        }

        /// <summary>
        /// Returns true only when the diary row was really deleted. Otherwise the cancel notice
        /// prompt runs first, and the row is deleted and the change published only if that prompt
        /// returns true.
        /// </summary>
        public static bool PromptDeleteOrCancelApp(long app_id, long? per_id) {
            CDBMessageManager mm = CDBMessageManager.GetInstance();

            if (MessageBox.Show("Are you sure you want to delete this appointment?", "",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                // After the first Yes, a retained appointment is not removed. A second prompt lets
                // the user back out, and on Yes the row's type is switched to the reserved delete
                // type and a change is broadcast, yet false is still returned.
                if (RetentionFuncs.ShouldRetainApp(app_id)) {
                    if (MessageBox.Show(mm.GetMessageByNum(112746), mm.GetMessageTextByNum(112001), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return false;

                    DataRow R;
                    R = PSDBNavigator.LastRecordSelectByID("Diary", app_id);
                    PSExc.Assert(R != null);
                    R.BeginEdit();
                    R["appaptid"] = cApptUtils.GetAppointmentTypeIDByReserved(eResAppTypes.Reserved.ReservedForDel);
                    R.EndEdit();
                    // The notification is sent as Update when the edit left the row Modified and
                    // as NoAction otherwise; it goes out in both cases.
                    eDBUpdate UpdateAction = R.RowState == DataRowState.Modified ? eDBUpdate.DBUpdate_Update : eDBUpdate.DBUpdate_NoAction;
                    // explicit call to update
                    cChangeNotifier.NotifyDBRowUpdate(new cDBPacket("Diary", UpdateAction, R));
                    // False keeps callers such as the copy results list from reloading as if the
                    // row were gone.
                    return false;
                }

                cApp App = new cApp(cApp.LastRecordSelectByID(app_id));
                if (App != null) {
                    eNotifyAction action;
                    // The notice prompt can veto the delete by returning false. When it goes ahead
                    // with a Suppress choice, the shared suppress counter is bumped before the
                    // delete.
                    if (PatSendUtils.PromptAndSendAppChangeNotice(App, eAppChange.Cancelled, App.CustomCaption, per_id, false, out action)) {
                        if (action == eNotifyAction.Suppress)
                            cNotifyMessageFuncs.IncrementSuppressCounter();
                    }
                    else
                        return false;
                }
                else
                    return false;
                // Deletes through the navigator with the appointment's delete filter and
                // SupportSet.YesMainSupport, asserts success and then publishes the action result.
                var act = PSDBNavigator.Delete("Diary", cQueries.AppDelFilter(app_id), PSDBNavigator.SupportSet.YesMainSupport);
                PSExc.Assert(act.Result == eActionResult.Success);
                PSApp.TheApp.PublishRecordChanges(act, true);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shows the modal change-staff dialog on the given cApp, with the cached working hours,
        /// rooms, staff, cd_SSmallState and sections. Returns true only when the dialog closes with
        /// OK.
        /// </summary>
        public static bool PromptChangeAppStaff(cApp App) {
            bool ret = false;

            cChangeAppStaff D = new cChangeAppStaff();
            D.App = App;
            D.WorkingHours = PSApp.TheApp.cd_StaffWorkingHrs;
            D.Rooms = PSApp.TheApp.cd_Rooms;
            D.Staff = PSApp.TheApp.cd_Staff;
            D.SSmallState = PSApp.TheApp.cd_SSmallState;
            D.Sections = PSApp.TheApp.cd_Sections;

            if (D.ShowDialog() == DialogResult.OK) {
                ret = true;
            }

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // whatever the result.
            D.Dispose(); D = null;

            return ret;
        }

        /// <summary>
        /// Wraps the row in a cApp. After OK, only appaptid, appaptdesc and appcolour (stored as an
        /// ARGB int) are copied back into the row.
        /// </summary>
        public static bool PromptChangeAppStaff(DataRow row) {
            cApp App = new cApp(row);
            bool ret = PromptChangeAppStaff(App);

            if (ret) {
                row["appaptid"] = App.aptid;
                row["appaptdesc"] = App.AppType;
                row["appcolour"] = App.AppColourObj.ToArgb();
            }

            return ret;
        }

        /// <summary>
        /// Same flow as PromptChangeAppStaff but with the change-room dialog; returns true only on
        /// OK.
        /// </summary>
        public static bool PromptChangeAppRoom(cApp App) {
            bool ret = false;

            cChangeAppRoom D = new cChangeAppRoom();
            D.App = App;
            D.WorkingHours = PSApp.TheApp.cd_StaffWorkingHrs;
            D.Rooms = PSApp.TheApp.cd_Rooms;
            D.Staff = PSApp.TheApp.cd_Staff;
            D.SSmallState = PSApp.TheApp.cd_SSmallState;
            D.Sections = PSApp.TheApp.cd_Sections;

            if (D.ShowDialog() == DialogResult.OK) {
                ret = true;
            }

            D.Dispose(); D = null;
            return ret;
        }

        /// <summary>
        /// Row form of the room change. On OK, the same three type columns as the staff change are
        /// written back.
        /// </summary>
        public static bool PromptChangeAppRoom(DataRow row) {
            cApp App = new cApp(row);
            bool ret = PromptChangeAppRoom(App);

            if (ret) {
                row["appaptid"] = App.aptid;
                row["appaptdesc"] = App.AppType;
                row["appcolour"] = App.AppColourObj.ToArgb();
            }

            return ret;
        }

        /// <summary>
        /// Convenience overloads that drop the changed flag and return only the check result.
        /// </summary>
        public static bool CheckPractitionerAppType(cApp App) {
            bool bAppChanged;
            return CheckPractitionerAppType(App, out bAppChanged);
        }

        public static bool CheckPractitionerAppType(DataRow row) {
            bool bAppChanged;
            bool ret = CheckPractitionerAppType(row, out bAppChanged);
            return ret;
        }

        /// <summary>
        /// Runs the practitioner/type check in DiaryFuncs, which may replace App.aptid, and reports
        /// a change by comparing the type before and after. For example, 5 then 7 gives true, and
        /// null then null gives false.
        /// </summary>
        public static bool CheckPractitionerAppType(cApp App, out bool AppChanged) {
            long? prev_aptid = App.aptid;
            bool ret = DiaryFuncs.GetInstance().CheckPractitionerAppType(App);
            AppChanged = App.aptid != prev_aptid;
            return ret;
        }

        /// <summary>
        /// The three type columns are written back only when the type changed, so an unchanged row
        /// keeps its values and row state.
        /// </summary>
        public static bool CheckPractitionerAppType(DataRow row, out bool AppChanged) {
            cApp App = new cApp(row);
            bool ret = CheckPractitionerAppType(App, out AppChanged);
            if (AppChanged) {
                row["appaptid"] = App.aptid;
                row["appaptdesc"] = App.AppType;
                row["appcolour"] = App.AppColourObj.ToArgb();
            }
            return ret;
        }

        /// <summary>
        /// Drag-to-resource check: reloads the stored diary row by BookingID, puts the new staff or
        /// room on that in-memory cApp and runs the type check on it. A missing row returns true.
        /// </summary>
        public static bool CheckPractitionerAppType(DevExpress.XtraScheduler.Appointment SrcApp, long new_resource_id, bool resource_is_staff) {
            long app_id = eLib.ToLong(SrcApp.CustomFields["BookingID"]);
            DataRow R = cApp.LastRecordSelectByID(app_id);

            if (R != null) {
                cApp App = new cApp(R);
                if (resource_is_staff)
                    App.appstaffid = new_resource_id;
                else
                    App.approomid = new_resource_id;

                return CheckPractitionerAppType(App);
            }

            return true;
        }

        public static void CheckSendAppStatusMsg(DataRow row, long prev_appstatus_id) {
        }

        /// <summary>
        /// The NameFormat setting is stored as an int and cast straight to the enum.
        /// </summary>
        private static ZenleVo.cString.eNameFormat GetNameFormat() {
            int i = PSSettingsUtils.GetInt(PSApp.TheApp, "NameFormat");
            return (ZenleVo.cString.eNameFormat)i;
        }

        /// <summary>
        /// The duration is worked out first, and only for appointments that start and finish on the
        /// same date: 09:00 to 09:45 gives 45. A span over midnight throws, even when no type is
        /// set. With no type the method returns false. With a type, a duration other than the
        /// type's aptlen asks the user, and No gives false.
        /// </summary>
        public static bool PromptCheckAppTypeLength(cApp App) {
            int actual_dur = App.start.Date == App.finish.Date ? (int)(App.finish - App.start).TotalMinutes : throw PSExc.Excp(PSErrs.ERR_APPT_LONGER_THAN_ONE_DAY);

            if (!App.aptid.HasValue)
                return false;

            int def_dur = ZenleVo.cDataTypeUtils.ObjectToInt((cDBUtils.cDBSelectByID("AppointmentType", (long)App.aptid))["aptlen"]);

            if (actual_dur != def_dur) {
                CDBMessageManager CMM = CDBMessageManager.GetInstance();

                if (MessageBox.Show(CMM.GetMessageByNum(MsgIdx.Msg_Different_Default_Appt_Interval), CMM.GetMessageTextByNum(MsgIdx.Msg_Different_Default_Appt_Interval_Caption),
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return false;
            }

            return true;
        }

        public static bool PromptCheckAppTypeLength(DataRow row) {
            bool ret = PromptCheckAppTypeLength(new cApp(row));
            return ret;
        }

        /// <summary>
        /// Takes the staff member's primary room and asks the working-hours cache for a room for
        /// that interval. The staff row must exist and stfprimaryroom must hold a long, because it
        /// is unboxed directly.
        /// </summary>
        public static long? GetStaffRoom(long StaffID, TimeInterval Interval) {
            DataRow Staff = PSApp.TheApp.cd_Staff.FindByID(StaffID);

            return PSApp.TheApp.cd_StaffWorkingHrs.CurrentHoursContainRoomOnlyRoom(StaffID, Interval, (long)Staff["stfprimaryroom"]);
        }

        /// <summary>
        /// Checks only when the appointment has a practitioner and the licence check for the
        /// patient appointment notification feature says Yes; otherwise returns true. A missing
        /// room goes in as 0. Outside working hours, the user sees the start time on a 12-hour
        /// clock and the practitioner's name, and only No returns false.
        /// </summary>
        public static bool PromptCheckStaffWorkingHours(cApp App) {
            bool bRet = true;

#pragma warning disable 612, 618
            if (App.appstaffid != null && PSApp.TheApp.GetSecurityLayer().IsModuleLicensedAndActivated(eLicFeature.eLicFeature_PatientApptNotification) == eTriState.eTriState_Yes) {
#pragma warning restore 612, 618
                long room_id = (App.approomid != null) ? (long)App.approomid : 0;
                if (!DiaryFuncs.GetInstance().CheckAppInWorkingHours(App.ID, App.appstaffid.Value, room_id, App.start, App.finish)) {
                    string staff_name = cCommonFuncs.GetContactName((long)App.appstaffid, GetNameFormat());

                    string msg = "The " + App.start.ToString("ddd dd-MM-yyyy hh:mm tt") + " start time for the new appointment you're making is outside the working hours of practitioner " + staff_name + ".";
                    if (MessageBox.Show(msg + eLib.CrLf + eLib.CrLf + "Continue saving the appointment?", "Booking Appointment",
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        bRet = false;
                }
            }

            return bRet;
        }

        public static bool PromptCheckStaffWorkingHours(DataRow row) {
            bool ret = PromptCheckStaffWorkingHours(new cApp(row));
            return ret;
        }

        /// <summary>
        /// Interval form, where the buttons mean the opposite: Yes aborts. A non-negative room from
        /// GetStaffRoom means the booking is tied to that room, and the user is warned about it. A
        /// null or negative room is treated as outside working hours.
        /// </summary>
        public static bool PromptCheckStaffWorkingHours(long StaffID, TimeInterval Interval) {
#pragma warning disable 612, 618
            if (PSApp.TheApp.GetSecurityLayer().IsModuleLicensedAndActivated(eLicFeature.eLicFeature_PatientApptNotification) == eTriState.eTriState_Yes) {
#pragma warning restore 612, 618
                long? StaffRoom;

                if ((StaffRoom = cDiaryFuncs.GetStaffRoom(StaffID, Interval)) != null && StaffRoom >= 0) {
                    DataRow R = PSApp.TheApp.cd_Rooms.FindByID((long)StaffRoom);

                    if (MessageBox.Show("The new appointment should always be in room " + cDataTypeUtils.ObjectToString(R["rmname"]) + " and nowhere else. Do you want to abort?", "Warning",
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        return false;
                }
                else {
                    DataRow Staff = PSApp.TheApp.cd_Staff.FindByID(StaffID);

                    StringBuilder sb = new StringBuilder("The start time for the new appointment you're making is outside the working hours of practitioner " +
                                                                     cCommonFuncs.GetContactName(StaffID, PSApp.FormatToUserNameFormat(PSApp.TheApp.UserNameFormat)) + ".");
                    // When the staff row's stfbookingnoapprule is true the user gets no choice: an
                    // OK-only message, then false.
                    if ((bool)Staff["stfbookingnoapprule"]) {
                        sb.Append(" No appointments are permitted outside the above practitioner's working hours.");
                        MessageBox.Show(sb.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    if (MessageBox.Show(sb.ToString(), "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Silent form of PromptCheckStaffWorkingHours(cApp): same licence and practitioner
        /// conditions, room 0 when none, and false only when the hours check fails.
        /// </summary>
        public static bool CheckStaffWorkingHours(cApp App) {
            bool bRet = true;

#pragma warning disable 612, 618
            if (App.appstaffid != null && PSApp.TheApp.GetSecurityLayer().IsModuleLicensedAndActivated(eLicFeature.eLicFeature_PatientApptNotification) == eTriState.eTriState_Yes) {
#pragma warning restore 612, 618
                long room_id = (App.approomid != null) ? (long)App.approomid : 0;
                if (!DiaryFuncs.GetInstance().CheckAppInWorkingHours(App.ID, App.appstaffid.Value, room_id, App.start, App.finish))
                    bRet = false;
            }

            return bRet;
        }

        public static bool CheckStaffWorkingHours(DataRow row) {
            bool ret = CheckStaffWorkingHours(new cApp(row));
            return ret;
        }

        /// <summary>
        /// Silent interval form: uses the room from GetStaffRoom, or 0 when that is null or
        /// negative. It passes 0 as the appointment ID to the hours check.
        /// </summary>
        public static bool CheckStaffWorkingHours(long StaffID, TimeInterval Interval) {
#pragma warning disable 612, 618
            if (PSApp.TheApp.GetSecurityLayer().IsModuleLicensedAndActivated(eLicFeature.eLicFeature_PatientApptNotification) == eTriState.eTriState_Yes) {
#pragma warning restore 612, 618
                long? StaffRoom, room_id;
                DiaryFuncs DF = DiaryFuncs.GetInstance();
                room_id = ((StaffRoom = cDiaryFuncs.GetStaffRoom(StaffID, Interval)) != null && StaffRoom >= 0) ? StaffRoom : 0;
                if (!DF.CheckAppInWorkingHours(0, StaffID, (long)room_id, Interval.Start, Interval.End))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the chosen recipient's person ID. Returns 0 when there are no candidate contacts
        /// (after a stop message) or when the dialog is not closed with OK.
        /// </summary>
        public static long CheckInvRecipient(long per_id, long insurance_per_id, long invrecip_per_id, long company_primary_per_id) {
            CDBMessageManager mm = CDBMessageManager.GetInstance();
            DataTable AvailRecips;

            AvailRecips = PSApp.TheApp.cd_InvRecips.GetContactsForInvoice(per_id, insurance_per_id, invrecip_per_id, company_primary_per_id);
            if (AvailRecips.Rows.Count == 0) {
                MessageBox.Show(mm.GetMessageByNum(112780), mm.GetMessageTextByNum(112001), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return 0;
            }

            InvoiceRecipientSelectDlg D = new InvoiceRecipientSelectDlg();
            // The dialog gets the invoice person, the current recipient and the candidate table to
            // pick from.
            D.InvoicePerID = per_id;
            D.InvoiceRecipPerID = invrecip_per_id;
            D.AvailableRecipients = AvailRecips;
            DialogResult Ret = D.ShowDialog();
            return (Ret != DialogResult.OK) ? 0 : D.PerID;
        }

        public static long CheckInvRecipient(long per_id, long insurance_per_id, long invrecip_per_id, long company_primary_per_id, string action) {
            return CheckInvRecipient(per_id, insurance_per_id, invrecip_per_id, company_primary_per_id);
        }

        public static DateTime CheckInvBackDate(DateTime AppStart) {
            DateTime Now, EndOfDay;
            double nOffset = 0;
            string invbackdate;
            DateTime ret;

            Now = DateTime.Now;
            EndOfDay = cDateTime.EndOfDay(AppStart);

            if (EndOfDay < Now) {
                invbackdate = PSApp.TheApp.PSSettings.GetString(PSApp.TheApp, "InvBackDate");
                if (invbackdate != "")
                    nOffset = Convert.ToDouble(invbackdate);
                ret = Now.AddDays(nOffset);
            }
            else
                ret = EndOfDay;

            return ret;
        }

        /// <summary>
        /// With autodesc on the patient name is used, otherwise desc, and a non-empty result is
        /// returned as it is. Only an empty one falls back to type; staff title and occupation;
        /// status; time; room; All day or Partial day. The type, status and room IDs must exist in
        /// the caches, because their rows are indexed directly.
        /// </summary>
        public static string GetAppDesc(DateTime st, DateTime fin, long staff_id, long room_id, long apptype_id,
                                                        long appstatus_id, bool allday, bool autodesc, string desc, string patientname) {
            CDBMessageManager mm = CDBMessageManager.GetInstance();

            int mins;
            string st_str;
            // A positive length shows the start plus minutes, so 09:00 to 09:30 gives 30 mins. A
            // zero or negative length shows the start and the finish instead.
            if ((mins = (int)(fin - st).TotalMinutes) > 0)
                st_str = eLib.FormatTime(st) + " " + mm.GetMessageByNum(111965) + " " + mins + " mins";
            else
                st_str = eLib.FormatTime(st) + " - " + mm.GetMessageByNum(111970) + " " + eLib.FormatTime(fin);

            OwnerBasedOptions OBO = PSApp.TheApp.cd_SSmallState.FindStaff(staff_id);
            string staff_desc = cDataTypeUtils.ObjectToString(OBO.Title) + " " + cDataTypeUtils.ObjectToString(OBO.Occupation);

            DataRow R = PSApp.TheApp.cd_AppointmentType.FindByID(apptype_id);
            string apptype = cDataTypeUtils.ObjectToString(R["aptname"]);

            R = PSApp.TheApp.cd_AppointmentStatus.FindByID(appstatus_id);
            string status = cDataTypeUtils.ObjectToString(R["aptstdesc"]);

            R = PSApp.TheApp.cd_Rooms.FindByID(room_id);
            string rmname = cDataTypeUtils.ObjectToString(R["rmname"]);

            string tmp_desc, app_desc;
            if (autodesc)
                tmp_desc = patientname;
            else
                tmp_desc = desc;
            if (tmp_desc != "")
                app_desc = tmp_desc;
            else
                app_desc = apptype + "; " + staff_desc + "; " + status + "; " + st_str + "; " + rmname + "; " + (allday ? "All day" : "Partial day");

            return app_desc;
        }

        /// <summary>
        /// Builds three lines: start time, type and status; practitioner with section description;
        /// room. A null app or a missing type gives an empty string. Status, room and staff must be
        /// set, because they are cast from nullable.
        /// </summary>
        public static string GetAppDesc(cApp App) {
            if (App != null) {
                if (App.aptid != null) {
                    DataRow R = PSApp.TheApp.cd_AppointmentType.FindByID((long)App.aptid);
                    string apptype = cDataTypeUtils.ObjectToString(R["aptname"]);

                    R = PSApp.TheApp.cd_AppointmentStatus.FindByID((long)App.appstatusid);
                    string status = cDataTypeUtils.ObjectToString(R["aptstdesc"]);

                    R = PSApp.TheApp.cd_Rooms.FindByID((long)App.approomid);
                    string rmname = cDataTypeUtils.ObjectToString(R["rmname"]);
                    OwnerBasedOptions OBO = PSApp.TheApp.cd_SSmallState.FindStaff((long)App.appstaffid);
                    string staff = cDataTypeUtils.ObjectToString(OBO.Title) + " " + cDataTypeUtils.ObjectToString(OBO.Occupation);
                    DataRow Sec = PSApp.TheApp.cd_Sections.FindByID(OBO.Section);

                    string app_desc = eLib.FormatTime(App.start) + " " + apptype + " (" + status + ")" + eLib.CrLf +
                    staff + " (" + Sec["stfsctdesc"] + ")" + eLib.CrLf +
                    "Room " + rmname;

                    return app_desc;
                }
            }

            return "";
        }

        public static string GetAppDescFromRow(DataRow row) {
            return GetAppDesc(new cApp(row));
        }

        /// <summary>
        /// Row form: reads the same fields from the Diary columns, with appcapcn as the patient
        /// name.
        /// </summary>
        public static string GetAppDesc(DataRow row) {
            DateTime start_dt = cDataTypeUtils.ObjectToDateTime(row["appstart"]);
            DateTime finish_dt = cDataTypeUtils.ObjectToDateTime(row["appfinish"]);
            long staff_id = cDataTypeUtils.ObjectToLong(row["appstaffid"]);
            long room_id = cDataTypeUtils.ObjectToLong(row["approomid"]);
            long aptype_id = cDataTypeUtils.ObjectToLong(row["appaptid"]);
            long apptsts_id = cDataTypeUtils.ObjectToLong(row["appstatusid"]);
            bool allday = cDataTypeUtils.ObjectToBool(row["appallday"]);
            bool autodesc = cDataTypeUtils.ObjectToBool(row["appautodesc"]);
            string desc = cDataTypeUtils.ObjectToString(row["appdesc"]);
            string pat = cDataTypeUtils.ObjectToString(row["appcapcn"]);

            return GetAppDesc(start_dt, finish_dt, staff_id, room_id, aptype_id, apptsts_id, allday, autodesc, desc, pat);
        }

        /// <summary>
        /// Scheduler form: the staff ID comes from ResourceId and the other IDs from custom fields.
        /// A missing PatientObj gives an empty patient name.
        /// </summary>
        public static string GetAppDesc(Appointment app) {
            DateTime st, fin;
            long staff_id, room_id, apptype_id, appstatus_id;
            bool allday, autodesc;
            string desc, pat;

            st = app.Start;
            fin = app.End;
            staff_id = eLib.ToLong(app.ResourceId);
            apptype_id = eLib.ToLong(app.CustomFields["AppTypeID"]);
            appstatus_id = eLib.ToLong(app.CustomFields["AppStatusID"]);
            room_id = eLib.ToLong(app.CustomFields["RoomID"]);
            allday = eLib.ToBool(app.CustomFields["AllDayEvent"]);
            autodesc = eLib.ToBool(app.CustomFields["AutoDescribed"]);
            desc = (string)app.CustomFields["DescEditor"];
            Patient p = (Patient)app.CustomFields["PatientObj"];
            if (p != null)
                pat = p.NAME;
            else
                pat = "";

            return GetAppDesc(st, fin, staff_id, room_id, apptype_id, appstatus_id, allday, autodesc, desc, pat);
        }

        /// <summary>
        /// -1 means any for the resource not being changed. Dropping on staff 12 checks staff 12 in
        /// any room, and dropping on room 3 checks room 3 for any staff.
        /// </summary>
        public static bool PromptCheckAppConflicts(Appointment SrcApp, long new_resource_id, bool resource_is_staff) {
            return PromptCheckAppConflicts(eLib.ToLong(SrcApp.CustomFields["BookingID"]), SrcApp.Start, SrcApp.End,
                                                  resource_is_staff ? new_resource_id : -1, resource_is_staff ? -1 : new_resource_id);
        }

        /// <summary>
        /// Both appstaffid and approomid must be set, because .Value is read on each.
        /// </summary>
        public static bool PromptCheckAppConflicts(cApp App) {
            return PromptCheckAppConflicts(App.ID, App.start, App.finish, App.appstaffid.Value, App.approomid.Value);
        }

        public static bool PromptCheckAppConflicts(DataRow row) {
            bool ret = PromptCheckAppConflicts(new cApp(row));
            return ret;
        }

        /// <summary>
        /// Returns true when nothing clashes or the user chooses to go on. A non-negative room_id
        /// makes the message name the room, otherwise the staff member. Descriptions are joined one
        /// per line under a title that depends on the count: two clashes give "Conflicting
        /// appointments:".
        /// </summary>
        private static bool PromptCheckAppConflicts(long app_id, DateTime start, DateTime end, long staff_id, long room_id) {
            List<string> Conflicts = GetClashingAppDescs(app_id, start, end, staff_id, room_id);

            if (Conflicts.Count != 0) {
                bool bRoom = room_id >= 0;
                DataRow S = bRoom ? null : PSApp.TheApp.cd_Staff.FindByID(staff_id);
                DataRow R = bRoom ? PSApp.TheApp.cd_Rooms.FindByID(room_id) : null;
                string conflicts = "Conflicting appointment" + ((Conflicts.Count > 1) ? "s" : "") + ":" + eLib.CrLf;
                bool bFirst = true;

                foreach (string Desc in Conflicts) {
                    if (bFirst)
                        bFirst = false;
                    else
                        conflicts += eLib.CrLf;

                    conflicts += Desc;
                }

                if (MessageBox.Show(StaffResource.GetBookingContentionMessage(S,
                                                  R,
                                                  conflicts,
                                                  eLib.CrLf + eLib.CrLf + "Continue booking?"),
                                                  "Booking Appointment",
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Question) == DialogResult.No)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Picks the source: the loaded scheduler storage when PSDiaryStorage is a
        /// SchedulerStorage, otherwise a database query. The two apply different filters, so
        /// results can differ for the same span.
        /// </summary>
        public static List<string> GetClashingAppDescs(long ignoreAppID, DateTime Start, DateTime End, long StaffID, long RoomID) {
            SchedulerStorage Diary = PSApp.TheApp.PSDiaryStorage as SchedulerStorage;
            if (Diary != null)
                return GetClashingAppDescsFromDiaryStorage(Diary, ignoreAppID, Start, End, StaffID, RoomID);
            else
                return GetClashingAppDescsFromDB(ignoreAppID, Start, End, StaffID, RoomID);
        }

        /// <summary>
        /// Clashes from the loaded scheduler: any non-normal entry counts, else entries overlapping
        /// the span for the given staff and room (any staff or room when its ID is negative).
        /// </summary>
        private static List<string> GetClashingAppDescsFromDiaryStorage(SchedulerStorage AStorage, long ignoreAppID, DateTime Start, DateTime End, long StaffID, long RoomID) {
            List<string> clashes = new List<string>();
            // app1 only carries the requested span for the overlap test below.
            Appointment app1 = AStorage.CreateAppointment(DevExpress.XtraScheduler.AppointmentType.Normal);
            app1.Start = Start;
            app1.End = End;
            app1.ResourceId = StaffID;
            foreach (Appointment app in AStorage.GetAppointments(Start, End)) {
                // Entries are matched by BookingID, and the appointment being checked is skipped.
                long app_id = eLib.ToLong(app.CustomFields["BookingID"]);
                if (app_id != ignoreAppID) {
                    long this_room_id = eLib.ToLong(app.CustomFields["RoomID"]);
                    // && binds tighter than ||, so a non-normal entry is added without the staff,
                    // room or time tests. The overlap test is strict: 09:00–09:30 against
                    // 09:30–10:00 does not clash. When a room is given, an entry with the same
                    // start also counts, so a zero-length span still clashes with an entry
                    // starting at that time.
                    if (app.Type != DevExpress.XtraScheduler.AppointmentType.Normal ||
                                ((StaffID >= 0) ? eLib.ToLong(app.ResourceId) == StaffID : true) &&
                                ((RoomID >= 0) ? this_room_id == RoomID : true) &&
                                ((app.Start < app1.End && app.End > app1.Start) ||
                                RoomID >= 0 && app.Start == app1.Start)) {
                        clashes.Add(GetAppDesc(app));
                    }
                }
            }

            return clashes;
        }

        /// <summary>
        /// Database form: GetClashingAppRows supplies the candidate rows, which are then filtered
        /// here before their descriptions are collected.
        /// </summary>
        private static List<string> GetClashingAppDescsFromDB(long ignoreAppID, DateTime Start, DateTime End, long StaffID, long RoomID) {
            CDBMessageManager CMM = CDBMessageManager.GetInstance();
            List<string> clashes = new List<string>();
            DataTable dt;
            cErrorLog ErrorLog = new cErrorLog();

            try {
                dt = ApptBookFuncs.GetClashingAppRows(ignoreAppID, Start, End, StaffID, RoomID);

                if (dt.Rows.Count > 0) {
                    foreach (DataRow R in dt.Rows) {
                        long app_id = cDataTypeUtils.ObjectToLong(R["appid"]);
                        DateTime app_start = cDataTypeUtils.ObjectToDateTime(R["appstart"]);

                        long staff_id = cDataTypeUtils.ObjectToLong(R["appstaffid"]);
                        long room_id = cDataTypeUtils.ObjectToLong(R["approomid"]);
                        bool aptallday = cDataTypeUtils.ObjectToBool(R["appallday"]);
                        long type_id = cDataTypeUtils.ObjectToLong(R["appaptid"]);

                        // Only rows that are not all day and whose type is the reserved Normal,
                        // ReservedForInv or ReservedForPmtPlan type are kept. They must also match
                        // the staff and room, where a negative ID matches any.
                        if (!aptallday &&
                                (type_id == ApptBookFuncs.GetAppointmentReservedTypeID(eResAppTypes.Reserved.Normal) ||
                                 type_id == ApptBookFuncs.GetAppointmentReservedTypeID(eResAppTypes.Reserved.ReservedForInv) ||
                                 type_id == ApptBookFuncs.GetAppointmentReservedTypeID(eResAppTypes.Reserved.ReservedForPmtPlan))) {
                            if ((StaffID < 0) || (StaffID == staff_id)) {
                                if ((RoomID < 0) || (RoomID == room_id)) {
                                    BaseAppointmentDetails BAD = new BaseAppointmentDetails(R, "");
                                    clashes.Add(BAD.AppDescription);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception E) {
                // Any failure is logged, shown in a stop box, asserted and then rethrown to the
                // caller.
                ErrorLog.OnError(PSErrs.eErrors.ERR_DE_ADO_NET_EXCP);
                ErrorLog.OnErrorLastError("GetBlockerApps", E);
                MessageBox.Show(cErrorLog.GetErrorText(CMM.GetMessageTextByNum(MsgIdx.Msg_Diary), null), CMM.GetMessageTextByNum(MsgIdx.Msg_Diary),
                                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Trace.Assert(false);
                throw E;
            }

            return clashes;
        }

        /// <summary>
        /// Returns true once a transport was chosen and the reminder handed off. Returns false for
        /// a non-positive ID, a failed messaging check, a cancelled transport prompt or a plugin
        /// that aborts. A person ID of 0 skips the messaging check. App.msgoptid is passed by ref
        /// to both the check and the prompt, so either can change the option used.
        /// </summary>
        public static bool SendAppReminder(long app_id) {
            CDBMessageManager CMM = CDBMessageManager.GetInstance();
            if (app_id > 0) {
                cApp App = new cApp(cApp.LastRecordSelectByID(app_id));
                if (App != null) {
                    uint per_id;
                    if ((per_id = App.per_id) == 0 || cMessagingFuncs.MessagingSanityCheckEx(per_id, true, null, null, CMM.GetMessageTextByNum(MsgIdx.Msg_Send_Appointment_Reminder), ref App.msgoptid)) {
                        cMsgOptions MsgOptions = new cMsgOptions(App.msgoptid);
                        eMessageOption Transport = cMessagingFuncs.PromptForMessageTransport(null, App.fldFunc, per_id, MsgOptions.AppReminderLetter, false, ref App.msgoptid);

                        if (Transport != eMessageOption.Unknown) {
                            // The edit cycle stamps the current user as last user only if the
                            // record reports changes, such as a new msgoptid.
                            App.StartEdit();
                            if (App.IsModified())
                                App.LastUser(PSApp.TheApp.UserIdent);
                            App.EndEdit();
                            // Email goes to every plugin that implements the reminder interface,
                            // once the site and user check passes. The first Aborted result
                            // returns false. If that check fails, no plugin is called and true is
                            // still returned.
                            if (Transport == eMessageOption.Email) {
                                List<string> plughids = cPlugins.GetInstance().GetPluginIDsFromInterface(new _iSendAppReminder(null));
                                if (cMessagingFuncs.PluginSendSiteAndUserCheck(Transport, plughids)) {
                                    foreach (string plughid in plughids) {
                                        eMsgOptRet ret = cPlugins.GetInstance().cuCallPlugin(PSApp.TheApp, cPlugins.GetInstance().cuGetInterface(plughid, new iSendAppReminder()), App.ID);
                                        PSExc.Assert(ret == eMsgOptRet.Message_Success || ret == eMsgOptRet.Message_Aborted || ret == eMsgOptRet.Message_Error);
                                        if (ret == eMsgOptRet.Message_Aborted)
                                            return false;
                                    }
                                }
                            }
                            else if (Transport == eMessageOption.SMS)
                                PSApp.TheApp.VisibleSystemPlugins.CriticalSendAppPopup(App.ID, ePopupButtonType.eOK);

                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same shape as SendAppReminder but for a recall, starting from the default phone message
        /// option. Here a failed messaging check returns true, and a cancelled transport prompt
        /// returns false. The chosen phone type is stored, and the next contact date is set to now
        /// when the prompt asks for it.
        /// </summary>
        public static bool SendRecallReminder(long recall_id) {
            CDBMessageManager CMM = CDBMessageManager.GetInstance();

            if (recall_id > 0) {
                long? msgoptid = PSApp.TheApp.PSMessaging.DefPhoneMsgOptID;
                cRecall Recall = new cRecall(cRecall.LastRecordSelectByID(recall_id));
                if (Recall != null) {
                    uint per_id;
                    if ((per_id = Recall.per_id) == 0 ||
                            cMessagingFuncs.MessagingSanityCheckEx(per_id, true, null, null,
                                                        CMM.GetMessageTextByNum(MsgIdx.Msg_Send_Recall_Reminder),
                                                        ref msgoptid)) {
                        cMsgOptions MsgOptions = new cMsgOptions((long)msgoptid);
                        ePhoneContactType PhoneType = ePhoneContactType.Home;
                        bool bSetNextContactDate = false;

                        eMessageOption Transport = cMessagingFuncs.PromptForMessageTransport(null, Recall.fldFunc, per_id, MsgOptions.RecallLetter, false, ref msgoptid, ref PhoneType, ref bSetNextContactDate);

                        if (Transport != eMessageOption.Unknown) {
                            Recall.StartEdit();
                            Recall.PhoneType = PhoneType;
                            if (bSetNextContactDate)
                                Recall.NextContactDate = DateTime.Now;
                            if (Recall.IsModified())
                                Recall.LastUser(PSApp.TheApp.UserIdent);
                            Recall.EndEdit();
                            return true;
                        }
                    }
                    else
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fills in a missing status and never changes a set one. The status is the default for the
        /// type (-1 when there is no type), from DiaryFuncs. Inside this branch the current status
        /// is always -1, so the new one is assigned whenever it is not -1.
        /// </summary>
        public static void FixAppBeforeSaving(cApp App) {
            if (App.appstatusid == null) {
                long apt_type, new_st, curr_st;

                apt_type = App.aptid != null ? (long)App.aptid : -1;
                new_st = DiaryFuncs.GetInstance().GetNewTypesAppointmentStatusID((long)eResAppTypes.AppointmentStatus.Dflt, apt_type);

                if ((curr_st = App.appstatusid == null ? -1 : (long)App.appstatusid) !=
                                                                new_st) {
                    App.appstatusid = new_st;
                }
            }
        }

        /// <summary>
        /// Row form of the same rule, inside a BeginEdit/EndEdit pair. A returned status of -1
        /// leaves the row alone, one below -1 writes DBNull and any other is stored. appaptid, when
        /// present, must be a long, because it is unboxed directly.
        /// </summary>
        public static void FixAppBeforeSaving(DataRow row) {
            if (row["appstatusid"] == DBNull.Value) {
                long apt_type, new_st, curr_st;

                apt_type = row["appaptid"] == DBNull.Value ? -1 : (long)row["appaptid"];
                new_st = DiaryFuncs.GetInstance().GetNewTypesAppointmentStatusID((long)eResAppTypes.AppointmentStatus.Dflt, apt_type);

                if ((curr_st = row["appstatusid"] == DBNull.Value ? -1 : (long)row["appstatusid"]) !=
                                                                new_st) {
                    row.BeginEdit();
                    row["appstatusid"] = (new_st > -1) ? (object)new_st : DBNull.Value;
                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// Returns the appid of the first row the query gives for that person whose start and
        /// finish both fall within InvDate's day, excluding types -9, -8 and -6, or null when none
        /// match. The query has no ORDER BY, so with several matches any one may come back. The
        /// connection is locked for the query and unlocked after the result is read.
        /// </summary>
        public static long? GetPossibleApptsForInv(long per_id, DateTime InvDate) {
            string qry;
            DbConnection DBCon;
            long? ret = null;

            qry = cSQLUtils.cuGetSelectFrom(new string[] { "appid" }, "Diary") +
                           cSQLUtils.GetQueryFilter(" appperid=" + per_id +
                                                                                   " AND appaptid NOT IN(-9,-8,-6)" +
                                                " AND CONVERT(appstart, System.DateTime)>='" + cDateTime.BeginningOfDay(InvDate).ToString(cSQLUtils.GetDBDateFunction() +
                                         cSQLUtils.GetDBDateOrder()) + "' AND CONVERT(appfinish, System.DateTime)<='" + cDateTime.EndOfDay(InvDate).ToString(cSQLUtils.GetDBDateFunction() + cSQLUtils.GetDBDateOrder()) + "'");

            DataTable dt = ConnProps.DBCon_LockConnOpen(qry, out DBCon);
            if (dt.Rows.Count > 0)
                ret = cDataTypeUtils.ObjectToLong(dt.Rows[0]["appid"]);
            ConnProps.DBCon_UnlockConn(DBCon);
            return ret;
        }

        /// <summary>
        /// A null status counts as not cancelled. Otherwise the status row's aptstcancelled
        /// tri-state must be Yes; any other state means not cancelled.
        /// </summary>
        public static bool AppStatusIsCancelled(long? appstatus_id) {
            if (appstatus_id != null) {
                long st_id = (long)appstatus_id;
                DataRow R = PSApp.TheApp.cd_AppointmentStatus.FindByID(st_id);
                eAppGenericStatus status = cDataTypeUtils.ObjectToTriState(R["aptstcancelled"]) == eTriState.eTriState_Yes ? eAppGenericStatus.Cancelled : eAppGenericStatus.Scheduled;
                if (status == eAppGenericStatus.Cancelled)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Non-null form. The status ID must exist in the status cache, because its row is indexed
        /// directly.
        /// </summary>
        public static bool AppStatusIsCancelled(long appstatus_id) {
            DataRow R = PSApp.TheApp.cd_AppointmentStatus.FindByID(appstatus_id);
            eAppGenericStatus status = cDataTypeUtils.ObjectToTriState(R["aptstcancelled"]) == eTriState.eTriState_Yes ? eAppGenericStatus.Cancelled : eAppGenericStatus.Scheduled;
            if (status == eAppGenericStatus.Cancelled)
                return true;

            return false;
        }

        /// <summary>
        /// Reads appstatusid from the stored Diary row and tests it against the status cache.
        /// </summary>
        public static bool AppIsCancelled(long app_id) {
            return cDiaryFuncs.AppStatusIsCancelled(cDataTypeUtils.ObjectToLong((cDBUtils.cDBSelectByID("Diary", app_id))["appstatusid"]));
        }

        /// <summary>
        /// Sets appcapcn to the contact name for the row's appperid, in the given name format.
        /// </summary>
        public static void CalcDiaryCaption(DataRow AppRow, string CaptionFormat, ZenleVo.cString.eNameFormat NameFormat) {
            AppRow["appcapcn"] = cCommonFuncs.GetContactName(cDataTypeUtils.ObjectToLong(AppRow["appperid"]), NameFormat);
        }

        /// <summary>
        /// LookupDef is used twice. With every @ removed it names the AppRow column whose value
        /// becomes the clause, and as given it is the query run through the navigator. Returns
        /// col_0 of the record found, or an empty string.
        /// </summary>
        private static string PerformCustomCaptionLookup(string LookupDef, DataRow AppRow) {
            string clause;
            DataRow R;

            clause = cDataTypeUtils.ObjectToString(AppRow[LookupDef.Replace("@", "")]);

            if ((R = PSDBNavigator.LastRecordSelectByQry(LookupDef, clause)) != null)
                return cDataTypeUtils.ObjectToString(R["col_0"]);

            return "";
        }
    }
}
