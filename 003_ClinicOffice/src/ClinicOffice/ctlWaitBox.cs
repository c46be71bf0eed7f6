using System.Drawing;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>A small borderless box with a message, shown while an editor loads.</summary>
    public class ctlWaitBox : Form
    {
        public ctlWaitBox(string Text)
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(220, 60);
            Controls.Add(new Label { Text = Text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        /// <summary>Centres the box on the active form, or on the screen.</summary>
        public void SetPosition()
        {
            Rectangle r = Form.ActiveForm != null ? Form.ActiveForm.Bounds : Screen.PrimaryScreen.WorkingArea;
            Location = new Point(r.Left + (r.Width - Width) / 2, r.Top + (r.Height - Height) / 2);
        }
    }

    /// <summary>The theme colour of the window in front.</summary>
    public static class SystemColor
    {
        public static Color Active { get; private set; } = SystemColors.ActiveCaption;
        public static void SetActive() { Active = Form.ActiveForm != null ? Form.ActiveForm.BackColor : SystemColors.ActiveCaption; }
    }

    /// <summary>A record in the recent-records list.</summary>
    public class cMRUInfo
    {
        public eRecordType RecordType;
        public long RecordID;
    }

    /// <summary>A label whose text reads bottom to top, as on the editors' left edge.</summary>
    public class VerticalLabel : Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            e.Graphics.TranslateTransform(0, Height);
            e.Graphics.RotateTransform(-90);
            using (Brush b = new SolidBrush(ForeColor))
                e.Graphics.DrawString(Text, Font, b, 4, 2);
        }
    }
}
