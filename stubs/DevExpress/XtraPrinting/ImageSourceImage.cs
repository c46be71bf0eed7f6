// Stand-in for DevExpress.XtraPrinting.ImageSource (DevExpress WinForms suite, not served here): an
// image read from its bytes.
using System.Drawing;
using System.IO;

namespace DevExpress.XtraPrinting
{
    public class ImageSourceImage
    {
        public Image Image { get; private set; }
        public float Dpi { get; set; } = 96;
        public void CreateSourceImage(byte[] data) { Image = Image.FromStream(new MemoryStream(data)); }
    }
}
