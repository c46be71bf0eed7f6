using System.Drawing;
using DevExpress.Utils;

namespace ZalvaDor
{
    /// <summary>
    /// The pictures of the country selector's list: one a country, in the selector's order after
    /// a blank first picture for no country. No flag images ship with the program, so each picture
    /// shows the country's two-letter code.
    /// </summary>
    public static class FlagSelectorDataProvider
    {
        public static ImageCollection BuildCountryList()
        {
            var images = new ImageCollection();
            images.Images.Add(new Bitmap(images.ImageSize.Width, images.ImageSize.Height));
            try
            {
                // The selector's list ends where an index past it is refused.
                for (int i = 1; ; i++)
                {
                    string code = ClinicOffice.frmCountrySelector.LookupCountryCodeFromFlagIndex(i);
                    var bmp = new Bitmap(images.ImageSize.Width, images.ImageSize.Height);
                    using (Graphics g = Graphics.FromImage(bmp))
                    using (var font = new Font(FontFamily.GenericSansSerif, 6f))
                        g.DrawString(code, font, Brushes.Black, 0, 2);
                    images.Images.Add(bmp);
                }
            }
            catch (System.ArgumentOutOfRangeException) { }
            return images;
        }
    }
}
