// Stand-in for DevExpress.XtraEditors.MarqueeProgressBarControl (DevExpress WinForms suite, not served
// here): a WinForms progress bar that runs as a marquee (work going on, of no known length).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl() { Style = ProgressBarStyle.Marquee; }
    }
}
