using System.Drawing;
using System.Windows.Forms;

namespace ZenleVo.UI
{
    /// <summary>Draws the eye to a control (or a grid view's control) by flashing its background.</summary>
    public static class Flash
    {
        public static void Them(object Target, Color Colour)
        {
            Control ctrl = Target as Control ?? Target?.GetType().GetProperty("GridControl")?.GetValue(Target) as Control;
            if (ctrl == null)
                return;
            Color old = ctrl.BackColor;
            ctrl.BackColor = Colour;
            Timer timer = new Timer { Interval = 400 };
            timer.Tick += (s, e) => { timer.Dispose(); ctrl.BackColor = old; };
            timer.Start();
        }
    }
}
