using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice.Tasks;
using CO_DB;
using DraraTix.AppServices;
using JalveLor.DBSchema;

namespace ClinicOffice
{
    /// <summary>
    /// One staff task (a row of table task): its name, notes, reminder, importance, whether it is
    /// done, and whether every staff member sees it (global); as the task editor (frmMiniEditorTask)
    /// opens it, also its due date, who it is from and for (one user, or several in task_staff), and its
    /// clinic and patient.
    /// </summary>
    public class cTask : IDisposable
    {
        public long ID;
        public string Name = "";
        public string Notes = "";
        public DateTime? Reminder_Time;
        public eImportance Importance = eImportance.Normal;
        public bool Completed;
        public bool Global;

        public short Assignment;
        public DateTime DueDate = DateTime.Today;
        public long FromStaff_Id;
        public long PerID;
        public long Clinic_ID;
        public DbTable PerTable;
        public DbTable ClinicTable;
        private DataTable m_toStaff;

        public cTask() { }
        public cTask(object ConObj) { }

        public string Title { get { return Name; } set { Name = value; } }
        public eTaskPriority Priority { get { return (eTaskPriority)Importance; } set { Importance = (eImportance)value; } }
        public DateTime? ReminderDateTime { get { return Reminder_Time; } set { Reminder_Time = value; } }

        /// <summary>True from Open until Dispose.</summary>
        public bool IsOpen { get; private set; }

        /// <summary>The task's row as last read (none for a new task).</summary>
        public DataTable Pool { get; private set; }

        /// <summary>Opens the stored task of that id, or (New, or no id) a new one that Save stores.</summary>
        public void Open(long ID, bool New = false)
        {
            if (New || ID <= 0)
                this.ID = 0;
            else
            {
                Pool = SQL.Table("SELECT * FROM task WHERE id = {0}", CommandFlags.Parameters, ID);
                if (Pool.Rows.Count == 0)
                    throw new ArgumentException("There is no task " + ID + ".");
                DataRow r = Pool.Rows[0];
                this.ID = ID;
                Name = (string)r["text"];
                Notes = (string)r["notes"];
                Reminder_Time = r["reminder_time"] as DateTime?;
                Importance = (eImportance)(int)r["importance"];
                Completed = (bool)r["done"];
                Global = (bool)r["global"];
                Assignment = (short)(int)r["assignment"];
                DueDate = r["due_date"] as DateTime? ?? DateTime.Today;
                FromStaff_Id = (long)r["from_staff_id"];
                PerID = (long)r["per_id"];
                Clinic_ID = (long)r["clinic_id"];
            }
            IsOpen = true;
            UIAppProc.Task.Opened(this);
        }

        /// <summary>The recipients to store with the task at its next Save (columns tostaff_id).</summary>
        public void SetTaskToStaffList(DataTable ToStaff) { m_toStaff = ToStaff; }

        /// <summary>Fills the table with the task's recipients (tostaff_id, name).</summary>
        public void GetPopulatedClinicUsersList(DataTable List)
        {
            List.Merge(SQL.Table("SELECT s.id AS tostaff_id, s.name FROM task_staff ts JOIN staff s ON s.id = ts.staff_id WHERE ts.task_id = {0} ORDER BY s.name",
                CommandFlags.Parameters, ID));
        }

        /// <summary>
        /// Stores the task (a new one gets its id), for the staff member it is from (or the one logged on),
        /// with its recipients when they were set.
        /// </summary>
        public void Save()
        {
            string staff = FromStaff_Id != 0 ? SQL.Str("SELECT username FROM staff WHERE id = {0}", CommandFlags.Parameters, FromStaff_Id)
                : COLib.Staff.Current == null ? "" : Convert.ToString(COLib.Staff.Current["username"]);
            object[] values = { Name, Notes, (object)Reminder_Time ?? DBNull.Value, (int)Importance, Completed, Global, (int)Assignment, DueDate,
                FromStaff_Id, PerID, Clinic_ID, staff, ID };
            const string fields = "text = {0}, notes = {1}, reminder_time = {2}, importance = {3}, done = {4}, global = {5}, assignment = {6}, " +
                "due_date = {7}, from_staff_id = {8}, per_id = {9}, clinic_id = {10}, staff = {11}";
            if (ID == 0)
            {
                UIAppProc.Task.Closed(this);
                ID = Convert.ToInt64(SQL.Scalar("INSERT INTO task (record_type, record_id) VALUES (0, 0) RETURNING id"));
                values[values.Length - 1] = ID;
                UIAppProc.Task.Opened(this);
            }
            SQL.Execute("UPDATE task SET " + fields + " WHERE id = {12}", CommandFlags.Parameters, values);
            if (m_toStaff != null)
            {
                SQL.Execute("DELETE FROM task_staff WHERE task_id = {0}", CommandFlags.Parameters, ID);
                foreach (long staffId in m_toStaff.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[DbTables.Task.ToStaff_Id])).Distinct())
                    SQL.Execute("INSERT INTO task_staff (task_id, staff_id) VALUES ({0}, {1})", CommandFlags.Parameters, ID, staffId);
            }
        }

        public void Dispose()
        {
            UIAppProc.Task.Closed(this);
            IsOpen = false;
        }

        /// <summary>
        /// Opens the task in the task editor (a new task as new); OK when the editor stored it.
        /// </summary>
        public DialogResult Edit()
        {
            using (frmMiniEditorTask editor = new frmMiniEditorTask())
            {
                editor.OpenType = ID == 0 ? OpenTypeEnum.NewRecord : OpenTypeEnum.OpenRecord;
                // The editor takes this task from the open tasks (a new one as id 0).
                Open(ID, ID == 0);
                editor.MipRecord = new[] { frmMiniEditorTask.Tasks_NewTask(editor) };
                editor.LoadRecord(ID);
                return editor.ShowDialog();
            }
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
