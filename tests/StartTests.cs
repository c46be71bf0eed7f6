using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClinicOffice;
using CO_Plugin;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        /// <summary>
        /// Runs Program.Main on its own UI thread and calls into the shown main form there.
        /// </summary>
        [Fact]
        public void MainShowsRibbonFormAndRibbonClicksReachHandlers()
        {
            var main = typeof(frmMain).Assembly.GetType("ClinicOffice.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            var ui = new Thread(() => main.Invoke(null, null));
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            DateTime until = DateTime.Now.AddSeconds(30);
            while ((cGlobals.MainForm == null || !cGlobals.MainForm.IsHandleCreated || !cGlobals.MainForm.Visible) && DateTime.Now < until)
                Thread.Sleep(100);
            frmMain form = cGlobals.MainForm;
            Assert.NotNull(form);
            while (frmSplash.SplashForm != null && DateTime.Now < until)
                Thread.Sleep(100);

            form.Invoke((Action)(() =>
            {
                Assert.True(form.ribbonControl1.Visible);
                Assert.Equal(new[] { "Home", "View", "Tools", "Help" }, form.ribbonControl1.Pages.Select(p => p.Text));
                Assert.Null(frmSplash.SplashForm);   // closed once the main form is shown

                // A frame of the Home type is mounted by its ribbon button; Back returns to the one before.
                HostedFrame before = form.CurrentFrame;
                var home = new HostedFrame { FrameID = (int)eFrameType.Home };
                form.Frames.Add(home);
                ((Button)form.FindRibbonItem("bbiNavHome").LinkControls[0]).PerformClick();
                Assert.Same(home, form.CurrentFrame);
                ((Button)form.FindRibbonItem("bbiNavBack").LinkControls[0]).PerformClick();
                Assert.Same(before ?? home, form.CurrentFrame);

                // Hiding a page by its caption (IHostApp) takes its tab away.
                form.HideRibbonPage("Tools");
                Assert.False(form.FindRibbonPage("Tools").Visible);

                form.FindRibbonItem("bbiExit").PerformClick();   // in the application menu
            }));
            Assert.True(ui.Join(10000));
        }
    }
}
