using System.Drawing;

namespace DraraTix.LookAndFeel
{
    /// <summary>The program's common look for its controls.</summary>
    public static class DevExGlobals
    {
        /// <summary>Gives a panel's caption bar the title look: its caption in bold on the window's title colours.</summary>
        public static void SetTitle(CaptionBar Bar)
        {
            Bar.CaptionFont = new Font(Bar.Font, FontStyle.Bold);
            Bar.BackColor = SystemColors.ActiveCaption;
            Bar.CaptionForeColor = SystemColors.ActiveCaptionText;
        }
    }
}
