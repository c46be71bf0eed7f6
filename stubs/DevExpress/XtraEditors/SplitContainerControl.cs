// Stand-in for DevExpress SplitContainerControl: a WinForms SplitContainer. Horizontal puts the panels side
// by side; SplitterPosition is the size of the fixed panel (Panel1 unless FixedPanel is Panel2).
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public enum SplitFixedPanel { None, Panel1, Panel2 }

    public class SplitContainerControl : SplitContainer
    {
        private int m_position = -1;
        private SplitFixedPanel m_fixedPanel = SplitFixedPanel.Panel1;

        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; ApplyPosition(); }
        }

        public new SplitFixedPanel FixedPanel
        {
            get { return m_fixedPanel; }
            set
            {
                m_fixedPanel = value;
                base.FixedPanel = value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : System.Windows.Forms.FixedPanel.None;
                ApplyPosition();
            }
        }

        public int SplitterPosition
        {
            get { return m_position; }
            set { m_position = value; ApplyPosition(); }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplyPosition();
        }

        /// <summary>
        /// Sets the splitter once the control is large enough to hold the position asked for.
        /// </summary>
        private void ApplyPosition()
        {
            if (m_position < 0)
                return;
            int total = Orientation == Orientation.Vertical ? Width : Height;
            int distance = m_fixedPanel == SplitFixedPanel.Panel2 ? total - m_position - SplitterWidth : m_position;
            if (distance >= Panel1MinSize && distance <= total - Panel2MinSize - SplitterWidth)
                SplitterDistance = distance;
        }
    }
}
