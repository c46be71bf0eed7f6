using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice;
using DevExpress.XtraGrid;
using Xunit;
using static Tests.ReportsTests;

namespace Tests
{
    /// <summary>The task centre as the ribbon's My Tasks shows it, logged on as ADM.</summary>
    public class TaskCentreTests
    {
        private static string[] Names(GridControl grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["name"].Value).ToArray();
        }

        [Fact]
        public void MyTasksShowsTheDueTasksAndMarksCompletesAndDeletesThem()
        {
            Sql("INSERT INTO task (record_type, record_id, text, staff, reminder_time) VALUES " +
                "(0, 0, 'Call the lab', 'ADM', now() - interval '1 hour'), (0, 0, 'Order gloves', 'ADM', NULL), " +
                "(0, 0, 'Next month', 'ADM', now() + interval '30 days'), (0, 0, 'Not mine', 'XYZ', NULL)");
            try
            {
                using (frmMain main = LogOn())
                {
                    main.FindRibbonItem("bbiShowMyTasks").PerformClick();
                    ucTaskCentre centre = main.TaskCentre;
                    Assert.True(centre.Parent.Parent.Visible);
                    var grid = (GridControl)Field(centre, "gridControl1");
                    Assert.Equal(new[] { "Order gloves", "Call the lab" }, Names(grid));

                    // Mark as Completed: the task is done and leaves the list (completed ones are hidden).
                    grid.CurrentCell = grid.Rows[1].Cells["name"];
                    ((ToolStripMenuItem)Field(centre, "miMarkTaskCompleted")).PerformClick();
                    Assert.Equal(true, Sql("SELECT done FROM task WHERE text = 'Call the lab'"));
                    Assert.Equal(new[] { "Order gloves" }, Names(grid));

                    // Delete asks first; No keeps the task, Yes deletes it.
                    grid.CurrentCell = grid.Rows[0].Cells["name"];
                    var boxes = WithWindows(((ToolStripMenuItem)Field(centre, "miDeleteTask")).PerformClick, box => box.DialogResult = DialogResult.No);
                    Assert.Equal(new[] { "Are you sure you want to delete this task?" }, boxes);
                    Assert.Equal(new[] { "Order gloves" }, Names(grid));
                    WithWindows(((ToolStripMenuItem)Field(centre, "miDeleteTask")).PerformClick, box => box.DialogResult = DialogResult.Yes);
                    Assert.Empty(Names(grid));
                    Assert.Equal(0L, Sql("SELECT count(*) FROM task WHERE text = 'Order gloves'"));

                    // Show Future and Show Completed bring the others back.
                    ((CheckBox)Field(centre, "cbShowFuture")).Checked = true;
                    ((CheckBox)Field(centre, "cbShowCompleted")).Checked = true;
                    Assert.Equal(new[] { "Call the lab", "Next month" }, Names(grid));
                }
            }
            finally
            {
                Sql("DELETE FROM task");
            }
        }
    }
}
