using System.Collections.Generic;
using System.Drawing;
using System.IO;
using JalteLix;
using Xunit;

namespace Tests
{
    public class JalteLixTests
    {
        [Fact]
        public void ImagesToPdfAndBackKeepsPageCount()
        {
            List<Image> pages = new List<Image>();
            foreach (Color c in new[] { Color.Red, Color.Green, Color.Blue })
            {
                Bitmap b = new Bitmap(60, 80);
                using (Graphics g = Graphics.FromImage(b)) g.Clear(c);
                pages.Add(b);
            }
            string pdf = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
            try
            {
                cPDFUtils.CreatePDFFromImages(pdf, pages);
                // Each of the three 60×80 images becomes one page, read back at 20 dpi.
                List<Image> back = cPDFUtils.ConvertPDFToImages(pdf, 20);
                Assert.Equal(3, back.Count);
                // A4 at 20 dpi, and the third page is still blue.
                Assert.InRange(back[2].Width, 160, 170);
                Color px = ((Bitmap)back[2]).GetPixel(back[2].Width / 2, back[2].Height / 2);
                Assert.True(px.B > 200 && px.R < 60 && px.G < 60, px.ToString());
            }
            finally
            {
                File.Delete(pdf);
            }
        }
    }
}
