using System.Windows.Forms;

namespace PSAdvPictureBox
{
    /// <summary>
    /// The picture box a clinical image (ObvaNex.ucClinicalImage) is shown in: the picture scaled to fit, keeping its shape.
    /// </summary>
    public class AdvPictureBox : PictureBox
    {
        public AdvPictureBox()
        {
            SizeMode = PictureBoxSizeMode.Zoom;
        }
    }
}
