// Stand-in for DevExpress.Utils.AppearanceObject (DevExpress WinForms suite, not served here):
// the colours, font and text options a control draws with. Setting a value raises Changed, and the
// owning control applies it to its WinForms properties.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum WordWrap { Default, Wrap, NoWrap }

    public class AppearanceObject
    {
        private Color m_foreColor = Color.Empty, m_backColor = Color.Empty;
        private Font m_font;

        public event EventHandler Changed;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; }

        public AppearanceObject() { TextOptions = new TextOptions(this); }
        /// <summary>A brush of the text colour (black when none is set).</summary>
        public Brush GetForeBrush(Drawing.GraphicsCache Cache) { return new SolidBrush(ForeColor.IsEmpty ? Color.Black : ForeColor); }

        public Color ForeColor { get { return m_foreColor; } set { m_foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Color BackColor { get { return m_backColor; } set { m_backColor = value; Options.UseBackColor = true; OnChanged(); } }
        /// <summary>
        /// Setting BorderColor neither turns Options.UseBorderColor on nor raises Changed here,
        /// whereas in DevExpress assigning it turns UseBorderColor on.
        /// </summary>
        public Color BorderColor { get; set; }
        public Font Font { get { return m_font; } set { m_font = value; Options.UseFont = true; OnChanged(); } }
        public int ImageIndex { get; set; } = -1;
        /// <summary>
        /// This stub only stores it, so drawing and FontHeight ignore it, unlike DevExpress, where
        /// it changes the font size.
        /// </summary>
        public int FontSizeDelta { get; set; }
        public FontStyle FontStyleDelta { get; set; }
        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            using (var brush = new SolidBrush(m_foreColor.IsEmpty ? SystemColors.WindowText : m_foreColor))
                cache.Graphics.DrawString(text, m_font ?? System.Windows.Forms.Control.DefaultFont, brush, bounds);
        }
        public void FillRectangle(Drawing.GraphicsCache cache, Rectangle bounds) { cache.FillRectangle(GetBackBrush(cache), bounds); }
        /// <summary>The second colour of a gradient; drawn as BackColor.</summary>
        public Color BackColor2 { get; set; } = Color.Empty;
        /// <summary>The direction of the gradient from BackColor to BackColor2.</summary>
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }

        public int FontHeight { get { return (m_font ?? System.Windows.Forms.Control.DefaultFont).Height; } }
        public Brush GetBackBrush(Drawing.GraphicsCache cache) { return new SolidBrush(m_backColor.IsEmpty ? SystemColors.Window : m_backColor); }

        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class AppearanceOptions
    {
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
    }

    public class TextOptions
    {
        private readonly AppearanceObject m_owner;
        private HorzAlignment m_hAlignment;
        private VertAlignment m_vAlignment;
        private Trimming m_trimming;
        private WordWrap m_wordWrap;

        public TextOptions(AppearanceObject owner) { m_owner = owner; }

        public HorzAlignment HAlignment { get { return m_hAlignment; } set { m_hAlignment = value; m_owner.OnChanged(); } }
        public VertAlignment VAlignment { get { return m_vAlignment; } set { m_vAlignment = value; m_owner.OnChanged(); } }
        public Trimming Trimming { get { return m_trimming; } set { m_trimming = value; m_owner.OnChanged(); } }
        public WordWrap WordWrap { get { return m_wordWrap; } set { m_wordWrap = value; m_owner.OnChanged(); } }
    }
}
