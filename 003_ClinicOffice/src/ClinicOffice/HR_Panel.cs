using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// The home page's top panel: its widget groups (HR_Control) stand one under another. While
    /// highlighting is on (design mode) the panel is outlined and a group can be picked by a point.
    /// </summary>
    public class HR_Panel : FlowLayoutPanel
    {
        public HR_Panel()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
        }

        public bool DoEnableHighlighting
        {
            get { return BorderStyle == BorderStyle.FixedSingle; }
            set { BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }

        public HR_Control GetHeaderReaderFromPoint(Point Pt)
        {
            return Controls.OfType<HR_Control>().FirstOrDefault(c => c.Bounds.Contains(Pt));
        }
    }
}
