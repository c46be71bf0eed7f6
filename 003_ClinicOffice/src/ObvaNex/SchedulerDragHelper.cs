using System.Windows.Forms;
using DevExpress.XtraScheduler;

namespace ObvaNex
{
    /// <summary>
    /// Drags appointment data (a waiting-list entry) onto a scheduler, which books it where it is
    /// dropped (SchedulerDragData).
    /// </summary>
    public static class SchedulerDragHelper
    {
        /// <summary>Starts the drag; it ends when the mouse button is let go, over the scheduler or elsewhere.</summary>
        public static DragDropEffects DoDragDrop(SchedulerControl Scheduler, SchedulerDragData Data, MouseButtons Button)
        {
            return Scheduler.DoDragDrop(new DataObject(Data), DragDropEffects.Move);
        }

        /// <summary>The appointment data being dragged; null when the drag carries none.</summary>
        public static SchedulerDragData GetDragData(IDataObject Data)
        {
            return Data.GetData(typeof(SchedulerDragData)) as SchedulerDragData;
        }

        /// <summary>Whether the drag carries appointment data, and the effect a drop would have.</summary>
        public static bool CanDrop(DragEventArgs e, out DragDropEffects Effect)
        {
            Effect = GetDragData(e.Data) != null ? DragDropEffects.Move : DragDropEffects.None;
            return Effect != DragDropEffects.None;
        }

        /// <summary>
        /// A drop on the list the data came from: only a scheduler books appointment data, so the drag
        /// ends with nothing moved.
        /// </summary>
        public static DragDropEffects DoDragDrop(DragEventArgs e)
        {
            return DragDropEffects.None;
        }
    }

    /// <summary>
    /// A window that holds the program's panels on a desktop page; a panel hosted in one brings the
    /// desktop forward before a drag onto its scheduler.
    /// </summary>
    public class DesktopForm : Form
    {
        public void ShowDesktop()
        {
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }
    }
}
