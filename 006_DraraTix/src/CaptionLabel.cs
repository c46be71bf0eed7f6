using System.Drawing;
using System.Windows.Forms;

namespace DraraTix
{
    /// <summary>
    /// A heading label: its text in bold, on the left and centred vertically.
    /// </summary>
    public class CaptionLabel : Label
    {
        public CaptionLabel()
        {
            Font = new Font(Font, FontStyle.Bold);
            TextAlign = ContentAlignment.MiddleLeft;
        }
    }
}
