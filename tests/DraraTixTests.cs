using System;
using System.Reflection;
using System.Windows.Forms;
using DraraTix;
using Xunit;

namespace Tests
{
    public class DraraTixTests
    {
        /// <summary>
        /// Reads a private instance field by name through reflection. If the control renames the
        /// field, GetField returns null and the test fails only when it runs.
        /// </summary>
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Calls the protected On... method declared on Control, so the event fires without a
        /// window or real input. The method must take exactly one EventArgs argument.
        /// </summary>
        internal static void Raise(Control c, string method, EventArgs e) =>
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });

        [Fact]
        public void HelpPanel_LinkExpands_CloseCollapsesOrHides()
        {
            using (var hp = new HelpPanel())
            {
                int changes = 0;
                hp.OnStateChanged += (s, e) => changes++;
                Assert.Equal(HelpPanel.ePanelState.Collapsed, hp.PanelState);
                int collapsedHeight = hp.Height;

                Raise(Field<HyperlinkLabel>(hp, "lbShow"), "OnClick", EventArgs.Empty);
                Assert.Equal(HelpPanel.ePanelState.Expanded, hp.PanelState);
                Assert.True(Field<Control>(hp, "pnlBig").Visible);
                Assert.False(Field<Control>(hp, "pnlSmall").Visible);

                Raise(Field<PictureBox>(hp, "pbClose"), "OnClick", EventArgs.Empty);
                Assert.Equal(HelpPanel.ePanelState.Collapsed, hp.PanelState);
                Assert.Equal(collapsedHeight, hp.Height);
                // Expanding through the link and collapsing through the close button each raise
                // OnStateChanged once.
                Assert.Equal(2, changes);

                hp.HideOnCollapse = true;
                hp.PanelState = HelpPanel.ePanelState.Expanded;
                Raise(Field<PictureBox>(hp, "pbClose"), "OnClick", EventArgs.Empty);
                Assert.False(hp.Visible);
                // With HideOnCollapse set, the close button hides the panel and leaves PanelState
                // at Expanded.
                Assert.Equal(HelpPanel.ePanelState.Expanded, hp.PanelState);
            }
        }

        [Fact]
        public void HelpPanel_ExpandsToItsExpandedHeight()
        {
            using (var hp = new HelpPanel())
            {
                hp.ExpandedHeight = 90;
                hp.PanelState = HelpPanel.ePanelState.Expanded;
                Assert.Equal(90, hp.Height);
            }
        }

        [Fact]
        public void HelpPanel_HintLinkRaisesOnLinkClicked_OnceWithinTwoSeconds()
        {
            using (var hp = new HelpPanel())
            {
                var links = new System.Collections.Generic.List<string>();
                hp.OnLinkClicked += (s, link) => links.Add(link);
                hp.TextMain = "<href=www.example.org>Read more</href> about this screen";
                var label = Field<Control>(hp, "label1");
                var click = new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0);
                // Both clicks are raised at once at point (3,3) on the link text, so the second
                // one falls within the two seconds and raises nothing.
                Raise(label, "OnMouseClick", click);
                Raise(label, "OnMouseClick", click);
                Assert.Equal(new[] { "www.example.org" }, links);
            }
        }
    }
}
