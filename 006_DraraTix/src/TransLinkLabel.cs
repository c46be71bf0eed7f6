using System.Drawing;

namespace DraraTix
{
    /// <summary>
    /// A HyperlinkLabel with a transparent background, for links laid over panels and caption bars.
    /// </summary>
    public class TransLinkLabel : HyperlinkLabel
    {
        public TransLinkLabel()
        {
            this.BackColor = Color.Transparent;
        }
    }
}
