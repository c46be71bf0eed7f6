using System;
using System.Data;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// One staff task (a row of table task): its name, notes, reminder, importance, whether it is
    /// done, and whether every staff member sees it (global).
    /// </summary>
    public class cTask
    {
        public long ID;
        public string Name = "";
        public string Notes = "";
        public DateTime? Reminder_Time;
        public eImportance Importance = eImportance.Normal;
        public bool Completed;
        public bool Global;

        /// <summary>
        /// The task editor (frmMiniEditorTask) is not in the build yet, so the task is not edited:
        /// Cancel.
        /// </summary>
        public DialogResult Edit()
        {
            return DialogResult.Cancel;
        }

        public DialogResult Show(cLink Link)
        {
            return Edit();
        }

        public DialogResult Show(cMsg Msg)
        {
            return Edit();
        }

        public void Snooze(DateTime When)
        {
            Reminder_Time = When;
            SQL.Execute("UPDATE task SET reminder_time = {0} WHERE id = {1}", CommandFlags.Parameters, When, ID);
        }

        public void MarkAsCompleted()
        {
            SetCompleted(true);
        }

        public void MarkAsNotCompleted()
        {
            SetCompleted(false);
        }

        private void SetCompleted(bool Value)
        {
            Completed = Value;
            SQL.Execute("UPDATE task SET done = {0} WHERE id = {1}", CommandFlags.Parameters, Value, ID);
        }

        public void Delete()
        {
            SQL.Execute("DELETE FROM task WHERE id = {0}", CommandFlags.Parameters, ID);
        }
    }
}
