using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClinicOffice;

namespace DraraTix.AppServices
{
    /// <summary>The program's records as the mini editors reach them: the open tasks by id.</summary>
    public static class UIAppProc
    {
        /// <summary>The connection the records are read through (the program's database, CO_DB.SQL).</summary>
        public static object ConObj => PostgreSQLDB.SystemUtils.dbConnectionString;

        /// <summary>The tasks open in the editors, by id (0 is a new task not yet saved).</summary>
        public static cTaskPool Task { get; } = new cTaskPool();
    }

    /// <summary>The open tasks: each id has one task object while it is open.</summary>
    public class cTaskPool
    {
        private readonly Dictionary<long, cTask> m_tasks = new Dictionary<long, cTask>();

        /// <summary>The open task of that id, opened from the database when it is not open yet.</summary>
        public cTask this[long ID]
        {
            get
            {
                if (!m_tasks.TryGetValue(ID, out cTask task) || !task.IsOpen)
                {
                    task = new cTask(UIAppProc.ConObj);
                    task.Open(ID, ID <= 0);
                }
                return task;
            }
        }

        internal void Opened(cTask Task) { m_tasks[Task.ID] = Task; }

        internal void Closed(cTask Task)
        {
            if (m_tasks.TryGetValue(Task.ID, out cTask open) && open == Task) m_tasks.Remove(Task.ID);
        }
    }

    /// <summary>The program's main window as the mini editors use it: its images and connection.</summary>
    public class MasterForm
    {
        public static MasterForm FormInstance { get; } = new MasterForm();

        /// <summary>The 16-pixel images of the editors' links.</summary>
        public ImageList imagesC16_Flat { get; } = new ImageList { ImageSize = new System.Drawing.Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };

        public object SharedConnection => UIAppProc.ConObj;
    }

    /// <summary>Code the mini editors share.</summary>
    public static class StandardSharedCode
    {
        /// <summary>The editor shows its lock: a record locked by another user (ViewMode Locked) shows the lock panel, any other its OK and Delete.</summary>
        public static void UpdateRecordLockStatus(frmMiniEditorBase Editor)
        {
            Editor.ShowLockStatus();
        }
    }
}
