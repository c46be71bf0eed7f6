using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DraraTix
{
    public enum HyperlinkTarget
    {
        InternalLink,
        ExternalURL
    }

    /// <summary>
    /// A label whose whole text is one link. A click raises Click and HyperlinkClick; the link value
    /// is LinkArgument, or the text when no argument is set.
    /// </summary>
    public class HyperlinkLabel : LabelControl, System.ComponentModel.ISupportInitialize
    {
        /// <summary>Designers bracket the label's set-up with these; it needs nothing done.</summary>
        public void BeginInit() { }
        public void EndInit() { }

        private FontStyle m_textDecoration = FontStyle.Underline;
        private bool m_buttonMode;
        private string m_toolTip, m_forceToolTipText;
        private bool m_showToolTips;
        private ToolTip m_tip;

        public HyperlinkLabel()
        {
            this.ForeColor = Color.Blue;
            this.Cursor = Cursors.Hand;
            this.Font = new Font(this.Font, m_textDecoration);
        }

        public HyperlinkTarget Target { get; set; }

        public string LinkArgument { get; set; }

        public FontStyle TextDecoration
        {
            get { return m_textDecoration; }
            set { m_textDecoration = value; this.Font = new Font(this.Font, value); }
        }

        public ContentAlignment ImageAlignment { get { return this.ImageAlign; } set { this.ImageAlign = value; } }

        public BorderStyle LinkBorderStyle { get { return this.BorderStyle; } set { this.BorderStyle = value; } }

        /// <summary>Shows the link with a raised border, like a button.</summary>
        public bool ButtonMode
        {
            get { return m_buttonMode; }
            set { m_buttonMode = value; this.BorderStyle = value ? BorderStyle.Fixed3D : BorderStyle.None; }
        }

        public bool ShowToolTips { get { return m_showToolTips; } set { m_showToolTips = value; UpdateTip(); } }
        public string ToolTip { get { return m_toolTip; } set { m_toolTip = value; UpdateTip(); } }
        /// <summary>When set, shown as the tooltip in place of ToolTip.</summary>
        public string ForceToolTipText { get { return m_forceToolTipText; } set { m_forceToolTipText = value; UpdateTip(); } }

        void UpdateTip()
        {
            string tip = !string.IsNullOrEmpty(m_forceToolTipText) ? m_forceToolTipText : (m_showToolTips ? m_toolTip : null);
            if (m_tip == null && string.IsNullOrEmpty(tip)) return;
            if (m_tip == null) m_tip = new ToolTip();
            m_tip.SetToolTip(this, tip);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            OnHyperlinkClick(new HyperlinkClickEventArgs { Link = LinkArgument ?? Text, Text = Text, MouseArgs = e as MouseEventArgs });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_tip != null) m_tip.Dispose();
            base.Dispose(disposing);
        }
    }
}
