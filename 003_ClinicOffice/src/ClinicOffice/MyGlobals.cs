using System.Drawing;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>The program's colour scheme and appearance, as the fee calculator applies them.</summary>
    public static class MyGlobals
    {
        public static Color BackgroundColor { get { return SystemColors.Control; } }
        public static Color ForegroundColor { get { return SystemColors.ControlText; } }
        public static Color CaptionColor { get { return SystemColors.ActiveCaption; } }
        public static Padding StdBorder { get { return new Padding(4); } }
        public static readonly cAppearance myAppearance = new cAppearance();

        public class cAppearance
        {
            /// <summary>Gives the control the program's font.</summary>
            public void SetControlAppearance(Control Control) { Control.Font = new Font("Tahoma", 8.25f); }
        }
    }
}
