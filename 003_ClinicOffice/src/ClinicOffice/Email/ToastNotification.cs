using System.Drawing;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>A short note shown at the bottom of a form that goes by itself after a while.</summary>
    public static class ToastNotification
    {
        public static void Show(Form Owner, string Text, Image Icon, int Milliseconds)
        {
            var toast = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Size = new Size(360, 48), Text = Text };
            toast.Controls.Add(new Label { Text = Text, Dock = DockStyle.Fill, Image = Icon, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleCenter });
            // Without an owner the toast stays at the screen's top-left corner, since the start
            // position is manual.
            if (Owner != null)
                toast.Location = new Point(Owner.Left + (Owner.Width - toast.Width) / 2, Owner.Bottom - toast.Height - 40);
            // Milliseconds must be at least 1, or the timer throws.
            var timer = new Timer { Interval = Milliseconds };
            // The timer fires once: its first tick disposes it and closes the toast.
            timer.Tick += (s, e) => { timer.Dispose(); toast.Close(); };
            toast.Show(Owner);
            timer.Start();
        }
    }
}
