using System;
using System.Windows.Forms;
using ClinicOffice;
using CO_DB;
using DevExpress.XtraScheduler;
using Xunit;
namespace Tests
{
    public class ZzShot
    {
        [Fact]
        public void Shot()
        {
            using (var main = AdminToolsTests.LogOn())
            {
                main.WindowState = FormWindowState.Maximized;
                ((Button)main.FindRibbonItem("bbiNavDiary").LinkControls[0]).PerformClick();
                var diary = main.GetDiaryFrame();
                var sc = (SchedulerControl)ClinicOfficeDbTests.Field(diary, "schedulerControl1");
                DateTime day = DateTime.Today.AddDays(1);
                sc.Start = day;
                for (int i = 0; i < 30; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                foreach (Control c in ((Control)ClinicOfficeDbTests.Field(diary, "pnlLeftPane")).Controls) Console.WriteLine("CTL " + c.Name + " " + c.Bounds + " vis=" + c.Visible + " " + (c is ListBox lb ? lb.Items.Count.ToString() : ""));
                Console.WriteLine("CTL sc " + sc.Bounds + " diary " + diary.Bounds);
                System.Diagnostics.Process.Start("import", "-window root /tmp/diary.png").WaitForExit();
                COLib.CO.LoggedOn = false;
            }
        }
    }
}
