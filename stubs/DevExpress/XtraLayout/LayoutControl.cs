// Stand-in for DevExpress.XtraLayout.LayoutControl (DevExpress WinForms suite, not served here): a
// panel that holds the screen's controls. With a Root group, it lays the items' controls out one under
// the other, each with its caption on the left (a tabbed group shows its selected page); a memo takes
// the room left. Items that don't fit are scrolled to. Controls docked in it (a screen's own panels) leave
// the items a band at the bottom.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Panel, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private const int CaptionWidth = 100, Gap = 6;

        /// <summary>The group at the top of the layout.</summary>
        public LayoutControlGroup Root { get; set; }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();

        public LayoutControl() { AutoScroll = true; }

        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(true); }

        private List<LayoutControlItem> Shown()
        {
            var items = new List<LayoutControlItem>();
            if (Root != null) Collect(Root, items);
            return items;
        }

        private static void Collect(LayoutGroup group, List<LayoutControlItem> items)
        {
            IEnumerable<BaseLayoutItem> children = group is TabbedControlGroup tabs
                ? (tabs.SelectedTabPage != null ? new BaseLayoutItem[] { tabs.SelectedTabPage } : new BaseLayoutItem[0]) : group.Items;
            foreach (BaseLayoutItem i in children)
                if (i is LayoutControlItem lci && lci.Control != null && lci.Visible) items.Add(lci);
                else if (i is LayoutGroup g && g.Visible) Collect(g, items);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            List<LayoutControlItem> items = Shown();
            int y = Gap + AutoScrollPosition.Y, fixedHeight = 0, memos = 0;
            foreach (LayoutControlItem i in items)
                if (i.Control is TextBoxBase t && t.Multiline) memos++; else fixedHeight += i.Control.PreferredSize.Height + Gap;
            // Controls docked in the layout (a screen's own panels) leave its items a band at the bottom.
            bool docked = false;
            foreach (Control c in Controls) docked |= c.Dock != DockStyle.None;
            int band = docked && items.Count > 0 ? fixedHeight + memos * (60 + Gap) + Gap : 0;
            if (docked && Padding.Bottom != band) Padding = new Padding(Padding.Left, Padding.Top, Padding.Right, band);
            base.OnLayout(levent);
            if (band > 0) y = ClientSize.Height - band + Gap;
            int memoHeight = memos == 0 ? 0 : band > 0 ? 60 : System.Math.Max(60, (ClientSize.Height - Gap - fixedHeight) / memos - Gap);
            foreach (LayoutControlItem i in items)
            {
                int h = i.Control is TextBoxBase t && t.Multiline ? memoHeight : i.Control.PreferredSize.Height;
                int x = i.TextVisible ? CaptionWidth + Gap : Gap;
                i.Control.SetBounds(x, y, System.Math.Max(20, ClientSize.Width - x - Gap), h);
                y += h + Gap;
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (LayoutControlItem i in Shown())
                if (i.TextVisible && i.Control.Visible)
                    TextRenderer.DrawText(e.Graphics, i.Text, Font, new Point(Gap, i.Control.Top + 3), ForeColor);
        }
    }
}
