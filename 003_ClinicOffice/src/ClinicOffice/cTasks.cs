using System;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>The staff tasks in table task: the logged-on staff member's, and the global ones.</summary>
    public static class cTasks
    {
        /// <summary>
        /// The logged-on staff member's tasks (theirs, or those sent to them; id, name, notes, reminder_time, completed, importance
        /// and condition, the importance's name), with the global tasks when ShowGlobal is set and
        /// the done ones when ShowCompleted is set; those due first.
        /// </summary>
        public static DataTable GetAllTasks(bool ShowGlobal, bool ShowCompleted, bool IncludeGlobal)
        {
            DataTable tbl = SQL.Table("SELECT id, text AS name, notes, reminder_time, done AS completed, importance, " +
                "CASE importance WHEN 3 THEN 'High' WHEN 1 THEN 'Low' WHEN 0 THEN 'None' ELSE 'Normal' END AS condition " +
                "FROM task WHERE (staff = {0} OR (global AND {1}) OR id IN (SELECT ts.task_id FROM task_staff ts JOIN staff s ON s.id = ts.staff_id WHERE s.username = {0})) AND (NOT done OR {2}) ORDER BY reminder_time NULLS FIRST, id",
                CommandFlags.Parameters, Username, ShowGlobal || IncludeGlobal, ShowCompleted);
            tbl.Columns["importance"].ColumnName = "importance_value";
            tbl.Columns.Add("importance", typeof(eImportance));
            foreach (DataRow row in tbl.Rows)
                row["importance"] = (eImportance)Convert.ToInt32(row["importance_value"]);
            return tbl;
        }

        private static string Username => COLib.Staff.Current == null ? "" : Convert.ToString(COLib.Staff.Current["username"]);

        /// <summary>A new task, not stored until its editor saves it.</summary>
        public static cTask NewTask(bool Global)
        {
            return new cTask { Global = Global };
        }

        public static cTask GetByID(long id)
        {
            DataTable tbl = SQL.Table("SELECT id, text AS name, notes, reminder_time, done AS completed, importance, global FROM task WHERE id = {0}",
                CommandFlags.Parameters, id);
            if (tbl.Rows.Count == 0)
                throw new ArgumentException("There is no task " + id + ".");
            cTask task = CreateTask(tbl.Rows[0]);
            task.Global = (bool)tbl.Rows[0]["global"];
            return task;
        }

        /// <summary>The task a row of GetAllTasks (or GetByID) stands for.</summary>
        public static cTask CreateTask(DataRow Row)
        {
            return new cTask
            {
                ID = Convert.ToInt64(Row["id"]),
                Name = Convert.ToString(Row["name"]),
                Notes = Convert.ToString(Row["notes"]),
                Reminder_Time = Row["reminder_time"] == DBNull.Value ? (DateTime?)null : (DateTime)Row["reminder_time"],
                Completed = (bool)Row["completed"],
                Importance = Row["importance"] is eImportance imp ? imp : (eImportance)Convert.ToInt32(Row["importance"]),
            };
        }
    }
}
