// Stand-in for DevExpress.XtraEditors.LabelControl (DevExpress WinForms suite, not served here):
// a WinForms Label with an Appearance. With AllowHtmlString, "<href=target>text</href>" and
// "<link>text</link>" parts of the text are shown as links (other tags are dropped) and a click on
// one raises HyperlinkClick (a <link>'s target is its text).
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum LineLocation { Default, Left, Center, Right, Top, Bottom }

    public class LabelControl : Label
    {
        private static readonly Regex s_link = new Regex("<(?:href=([^>]*)|link)>(.*?)</(?:href|link)>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// Formatting tags such as &lt;b&gt; are removed here, while DevExpress draws them.
        /// </summary>
        private static readonly Regex s_tag = new Regex("<[^>]+>");
        private const TextFormatFlags FLAGS = TextFormatFlags.NoPadding | TextFormatFlags.SingleLine;
        private LabelAutoSizeMode m_autoSizeMode = LabelAutoSizeMode.Default;
        private bool m_allowHtmlString;

        public event HyperlinkClickEventHandler HyperlinkClick;
        /// <summary>A line beside the text; the stand-in draws none.</summary>
        public LineLocation LineLocation { get; set; }
        public System.Drawing.Drawing2D.DashStyle LineStyle { get; set; }
        public bool LineVisible { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public SuperToolTip SuperTip { get; set; }

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) =>
            {
                if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor;
                if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
                if (Appearance.Options.UseFont && Appearance.Font != null) Font = Appearance.Font;
                Invalidate();
            };
        }

        public bool AllowHtmlString { get { return m_allowHtmlString; } set { m_allowHtmlString = value; Invalidate(); } }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return m_autoSizeMode; }
            // Horizontal and Vertical both give plain AutoSize here; in DevExpress, Vertical keeps
            // the width and wraps the text to grow in height.
            set { m_autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None; }
        }

        protected virtual void OnHyperlinkClick(HyperlinkClickEventArgs e)
        {
            HyperlinkClick?.Invoke(this, e);
        }

        private class Run
        {
            public string Text, Link;
            public Rectangle Bounds;
        }

        /// <summary>The shown text in runs left to right, each with its link target (null for plain text) and bounds.</summary>
        private List<Run> LayoutRuns()
        {
            var runs = new List<Run>();
            string text = Text ?? "";
            int pos = 0, x = Padding.Left;
            void Add(string part, string link)
            {
                part = s_tag.Replace(part, "");
                if (part.Length == 0) return;
                Size size = TextRenderer.MeasureText(part, Font, Size.Empty, FLAGS);
                runs.Add(new Run { Text = part, Link = link, Bounds = new Rectangle(new Point(x, Padding.Top), size) });
                x += size.Width;
            }
            foreach (Match m in s_link.Matches(text))
            {
                Add(text.Substring(pos, m.Index - pos), null);
                Add(m.Groups[2].Value, m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
                pos = m.Index + m.Length;
            }
            Add(text.Substring(pos), null);
            return runs;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!m_allowHtmlString)
            {
                base.OnPaint(e);
                return;
            }
            using (Font linkFont = new Font(Font, Font.Style | FontStyle.Underline))
            {
                foreach (Run run in LayoutRuns())
                {
                    TextRenderer.DrawText(e.Graphics, run.Text, run.Link != null ? linkFont : Font, run.Bounds.Location, run.Link != null ? Color.Blue : ForeColor, FLAGS);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (!m_allowHtmlString) return;
            foreach (Run run in LayoutRuns())
            {
                if (run.Link != null && run.Bounds.Contains(e.Location))
                {
                    OnHyperlinkClick(new HyperlinkClickEventArgs { Link = run.Link, Text = run.Text, MouseArgs = e });
                    return;
                }
            }
        }
    }
}
