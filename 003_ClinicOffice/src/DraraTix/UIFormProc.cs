using System;
using System.Drawing;
using System.Windows.Forms;
using ClinicOffice;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DraraTix.DevExUtils
{
    /// <summary>The mini editors' form helpers: their colours by view mode, and the reminder edit's rules.</summary>
    public static class UIFormProc
    {
        /// <summary>What setting up the reminder did: nothing, or the reminder wants a snooze time.</summary>
        public enum ReminderState { None, Snoozed }

        /// <summary>An editor that is only viewed (or locked) is shown on the read-only colour.</summary>
        public static void Mini_Editors_ModeColors(Form Editor, ViewModeEnum Mode)
        {
            Editor.BackColor = Mode == ViewModeEnum.Edit ? SystemColors.Control : SystemColors.ControlLight;
        }

        /// <summary>A date with its weekday, as the reminder edit reads it back.</summary>
        public static string FormatDateAndWeekday(DateTime When)
        {
            return When.ToString("dddd dd MMMM yyyy HH:mm");
        }

        /// <summary>The time Minutes after When, to the minute.</summary>
        public static DateTime ShortTimeWithMins(DateTime When, int Minutes)
        {
            DateTime t = When.AddMinutes(Minutes);
            return new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0);
        }

        /// <summary>
        /// Completing a task turns its reminder off; taking the completion back turns the reminder on
        /// again and asks for a snooze time.
        /// </summary>
        public static ReminderState SetupReminder(ref bool Loading, bool Completed, DateEdit Reminder)
        {
            Reminder.Enabled = !Completed;
            return Completed ? ReminderState.None : ReminderState.Snoozed;
        }

        /// <summary>A reminder is set only on a task that is not completed.</summary>
        public static void SetupReminderEnable(ref bool Loading, bool Completed, object Reminder)
        {
            ((Control)Reminder).Enabled = !Completed;
        }

        /// <summary>
        /// The reminder edit's drop button shows the snooze menu (once built); any other button is left
        /// to the editor (Ignore).
        /// </summary>
        public static DialogResult ReminderButtonClicked_Alert(EditorButton Button, ref PopupMenu Snooze)
        {
            if (Button.Kind == ButtonPredefines.Combo && Snooze != null)
            {
                Snooze.ShowPopup(Cursor.Position);
                return DialogResult.OK;
            }
            return DialogResult.Ignore;
        }
    }
}
