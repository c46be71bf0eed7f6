// Stand-in for DevExpress.Utils.ResourceImageHelper (DevExpress WinForms suite, not served here): cuts an
// image strip that an assembly embeds into an image collection of images of one size.
using System.Drawing;
using System.Reflection;

namespace DevExpress.Utils
{
    public static class ResourceImageHelper
    {
        /// <summary>The strip's images, left to right; none when the assembly does not embed the strip.</summary>
        public static ImageCollection CreateImageCollectionFromResources(string ResourceName, Assembly Asm, Size ImageSize, Color TransparentColor, bool UseTransparentColor)
        {
            var images = new ImageCollection { ImageSize = ImageSize, TransparentColor = TransparentColor };
            using (var stream = Asm.GetManifestResourceStream(ResourceName))
            {
                if (stream == null)
                    return images;
                using (var strip = new Bitmap(stream))
                    for (int x = 0; x + ImageSize.Width <= strip.Width; x += ImageSize.Width)
                    {
                        Bitmap image = strip.Clone(new Rectangle(x, 0, ImageSize.Width, ImageSize.Height), strip.PixelFormat);
                        if (UseTransparentColor)
                            image.MakeTransparent(TransparentColor);
                        images.Images.Add(image);
                    }
            }
            return images;
        }
    }
}
