using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// Small pop-up window at the bottom right of the screen: a title, two lines of text and a close
    /// button. CloseTimerSeconds closes it after the given time.
    /// </summary>
    public class frmToastBase : Form
    {
        protected IContainer components;
        protected Label LabelProgTitle = new Label { Dock = DockStyle.Top, Height = 22, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        protected Label LabelText1 = new Label { Dock = DockStyle.Top, Height = 36 };
        protected Label LabelText2 = new Label { Dock = DockStyle.Fill };
        protected Button ButtonClose = new Button { Text = "Close", Dock = DockStyle.Bottom };
        private readonly Timer closeTimer = new Timer();

        public frmToastBase()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(300, 140);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width, area.Bottom - Height);
            Controls.AddRange(new Control[] { LabelText2, LabelText1, LabelProgTitle, ButtonClose });
            ButtonClose.Click += (s, e) => Close();
            closeTimer.Tick += (s, e) => { closeTimer.Stop(); Close(); };
        }

        /// <summary>What kind of message the window shows: its caption.</summary>
        public string Description { get { return Text; } set { Text = value; } }

        /// <summary>The name under which a user turns this kind of message off (a cRegistryBase.ctDblFunctionID).</summary>
        public string DisableAction { get; set; }

        /// <summary>Closes the window after the given number of seconds.</summary>
        protected void CloseTimerSeconds(int seconds)
        {
            closeTimer.Interval = seconds * 1000;
            closeTimer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) closeTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
