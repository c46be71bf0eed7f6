using System.Drawing;

namespace ObvaNex
{
    /// <summary>A clinical image: the picture a clinical image control (ucClinicalImage) shows.</summary>
    public class cImg
    {
        public Image Picture;
    }
}
