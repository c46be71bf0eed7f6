using System.Data;
using JalveLor.DBSchema;

namespace ClinicOffice
{
    /// <summary>The task editor's record row and its recipients, as the editor reads them.</summary>
    public partial class frmMiniEditorTask
    {
        /// <summary>The editor's row for a new task: its id (0 until saved) and the table the task is kept in.</summary>
        internal static DataRow Tasks_NewTask(frmMiniEditorBase Editor)
        {
            DataTable tbl = new DataTable(DbTables.Task.TableName);
            tbl.Columns.Add(DbTables.Task.ID, typeof(long));
            tbl.Columns.Add(DbTables.Task.TableName, typeof(string));
            DataRow row = tbl.NewRow();
            row[DbTables.Task.ID] = 0L;
            row[DbTables.Task.TableName] = DbTables.Task.TableName;
            tbl.Rows.Add(row);
            return row;
        }

        /// <summary>The recipients of the editor's task as stored.</summary>
        private DataTable refresh_tasktonotify_from_database()
        {
            DataTable dtt = new DataTable();
            DraraTix.AppServices.UIAppProc.Task[Let(MipRecord[0][DbTables.Task.ID])].GetPopulatedClinicUsersList(dtt);
            return dtt;
        }

        /// <summary>The recipients of the open task.</summary>
        private DataTable GetPopulatedClinicUsersList()
        {
            DataTable dtt = new DataTable();
            m_task.GetPopulatedClinicUsersList(dtt);
            return dtt;
        }
    }
}
