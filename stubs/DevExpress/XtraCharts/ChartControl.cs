// Stand-in for DevExpress.XtraCharts.ChartControl and its series (DevExpress WinForms suite, not served
// here): a control that draws its series plainly: bars, points, lines or a pie, one colour a series,
// with its title and legend; it exports and prints that drawing. It is a renderer, not rebuilt further.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    /// <summary>The kinds of chart view.</summary>
    public enum ViewType { Bar, Point, Line, Pie, Financial }

    /// <summary>How a series is drawn: its kind, colour and labels; Reset gives the defaults back.</summary>
    public class SeriesViewBase
    {
        public SeriesViewBase(ViewType Type) { this.Type = Type; }
        [System.ComponentModel.Browsable(false)]
        public ViewType Type { get; }
        public Color Color { get; set; } = Color.Empty;
        public bool ShowLabels { get; set; }
        public int LineMarkerOptions { get; set; } = 6;

        public void Reset()
        {
            Color = Color.Empty;
            ShowLabels = false;
            LineMarkerOptions = 6;
        }
    }

    public class SeriesPoint
    {
        public SeriesPoint(string Argument, double Value) { this.Argument = Argument; this.Value = Value; }
        public string Argument { get; }
        public double Value { get; }
    }

    public class Series
    {
        public Series(string Name, SeriesViewBase View) { this.Name = Name; this.View = View; }
        public string Name { get; set; }
        public SeriesViewBase View { get; set; }
        public List<SeriesPoint> Points { get; } = new List<SeriesPoint>();
    }

    public class Legend
    {
        public bool Visible { get; set; } = true;
    }

    public class ChartTitle
    {
        public string Text { get; set; } = "";
    }

    public class ChartControl : Control, System.ComponentModel.ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.DarkOrange, Color.MediumPurple, Color.Goldenrod, Color.Teal, Color.SlateGray };

        public ChartControl() { DoubleBuffered = true; BackColor = Color.White; }

        public List<Series> Series { get; } = new List<Series>();
        public Legend Legend { get; } = new Legend();
        /// <summary>
        /// Titles is built anew from Title on each read, so a title added to it is lost; DevExpress
        /// keeps its titles in a lasting collection.
        /// </summary>
        public string Title { get; set; } = "";
        /// <summary>The chart's titles: its Title, when it has one.</summary>
        public List<ChartTitle> Titles => string.IsNullOrEmpty(Title) ? new List<ChartTitle>() : new List<ChartTitle> { new ChartTitle { Text = Title } };

        /// <summary>
        /// These do nothing here; in DevExpress, BeginInit holds off updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Draws again after the series, title or legend changed.</summary>
        public void RefreshData() { Invalidate(); }

        public void ExportToImage(string FileName, System.Drawing.Imaging.ImageFormat Format)
        {
            using (var bmp = new Bitmap(Math.Max(Width, 400), Math.Max(Height, 300)))
            {
                using (Graphics g = Graphics.FromImage(bmp)) Draw(g, new Rectangle(0, 0, bmp.Width, bmp.Height));
                bmp.Save(FileName, Format);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        private Color ColorOf(int i) { return Series[i].View.Color.IsEmpty ? Palette[i % Palette.Length] : Series[i].View.Color; }

        private void Draw(Graphics g, Rectangle area)
        {
            g.FillRectangle(Brushes.White, area);
            Font font = Font ?? SystemFonts.DefaultFont;
            int top = area.Top + 4;
            if (!string.IsNullOrEmpty(Title))
            {
                using (var bold = new Font(font.FontFamily, font.Size + 2, FontStyle.Bold))
                    g.DrawString(Title, bold, Brushes.Black, area.Left + 4, top);
                top += font.Height + 8;
            }
            if (Series.Count == 0) return;
            int legendWidth = Legend.Visible ? 120 : 0;
            var plot = new Rectangle(area.Left + 40, top, area.Width - 50 - legendWidth, area.Bottom - top - font.Height - 10);
            if (plot.Width < 20 || plot.Height < 20) return;
            if (Legend.Visible)
                for (int i = 0; i < Series.Count; i++)
                {
                    using (var b = new SolidBrush(ColorOf(i))) g.FillRectangle(b, plot.Right + 10, top + i * (font.Height + 2), 10, 10);
                    g.DrawString(Series[i].Name, font, Brushes.Black, plot.Right + 24, top + i * (font.Height + 2) - 2);
                }

            if (Series[0].View.Type == ViewType.Pie)
            {
                var points = Series[0].Points.Where(p => p.Value > 0).ToList();
                double total = points.Sum(p => p.Value);
                float start = 0;
                int side = Math.Min(plot.Width, plot.Height);
                for (int i = 0; i < points.Count && total > 0; i++)
                {
                    float sweep = (float)(points[i].Value / total * 360);
                    using (var b = new SolidBrush(Palette[i % Palette.Length])) g.FillPie(b, plot.Left, plot.Top, side, side, start, sweep);
                    start += sweep;
                }
                return;
            }

            List<string> args = Series.SelectMany(s => s.Points.Select(p => p.Argument)).Distinct().ToList();
            double max = Math.Max(1, Series.SelectMany(s => s.Points).Select(p => p.Value).DefaultIfEmpty(0).Max());
            g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
            g.DrawString(max.ToString("0.##"), font, Brushes.Black, area.Left, plot.Top);
            float slot = args.Count == 0 ? plot.Width : (float)plot.Width / args.Count;
            for (int a = 0; a < args.Count; a++)
                g.DrawString(args[a], font, Brushes.Black, new RectangleF(plot.Left + a * slot, plot.Bottom + 2, slot, font.Height));
            for (int i = 0; i < Series.Count; i++)
            {
                Series s = Series[i];
                float barWidth = slot / (Series.Count + 1);
                var centres = new List<PointF>();
                foreach (SeriesPoint p in s.Points)
                {
                    int a = args.IndexOf(p.Argument);
                    float h = (float)(p.Value / max * plot.Height);
                    if (s.View.Type == ViewType.Bar)
                        using (var b = new SolidBrush(ColorOf(i))) g.FillRectangle(b, plot.Left + a * slot + (i + 0.5f) * barWidth, plot.Bottom - h, barWidth, h);
                    centres.Add(new PointF(plot.Left + (a + 0.5f) * slot, plot.Bottom - h));
                    if (s.View.ShowLabels) g.DrawString(p.Value.ToString("0.##"), font, Brushes.Black, plot.Left + a * slot, plot.Bottom - h - font.Height);
                }
                using (var pen = new Pen(ColorOf(i), 2))
                using (var b = new SolidBrush(ColorOf(i)))
                {
                    if (s.View.Type != ViewType.Bar && s.View.Type != ViewType.Point && centres.Count > 1) g.DrawLines(pen, centres.ToArray());
                    if (s.View.Type != ViewType.Bar)
                        foreach (PointF c in centres) g.FillEllipse(b, c.X - s.View.LineMarkerOptions / 2f, c.Y - s.View.LineMarkerOptions / 2f, s.View.LineMarkerOptions, s.View.LineMarkerOptions);
                }
            }
        }
    }
}
