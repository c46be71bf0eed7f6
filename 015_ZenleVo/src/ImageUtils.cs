using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZenleVo
{
    /// <summary>Image helpers (ZenleVo.Image in the caller; a type of that name would clash with System.Drawing.Image in every file that uses both namespaces).</summary>
    public static class ImageUtils
    {
        /// <summary>A copy of the image fitted inside Width x Height, keeping its proportions (never enlarged).</summary>
        public static Bitmap ScaleImage(System.Drawing.Image Source, int Width, int Height)
        {
            double scale = System.Math.Min(1.0, System.Math.Min((double)Width / Source.Width, (double)Height / Source.Height));
            Bitmap bmp = new Bitmap(System.Math.Max(1, (int)(Source.Width * scale)), System.Math.Max(1, (int)(Source.Height * scale)));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(Source, 0, 0, bmp.Width, bmp.Height);
            }
            return bmp;
        }
    }
}
