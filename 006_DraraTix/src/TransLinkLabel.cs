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

        /// <summary>The link's colour, and its colour while it is pressed.</summary>
        public Color Color { get { return ForeColor; } set { ForeColor = value; } }
        public Color ActiveLinkColor { get; set; }
    }
}
