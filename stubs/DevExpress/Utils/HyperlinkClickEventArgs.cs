// Stand-in for DevExpress.Utils.HyperlinkClickEventArgs (DevExpress WinForms suite, not served here):
// what a click on an HTML link in a label's text reports.
using System;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    public class HyperlinkClickEventArgs : EventArgs
    {
        /// <summary>The link's target, the value after "href=".</summary>
        public string Link { get; set; }
        /// <summary>The link's shown text.</summary>
        public string Text { get; set; }
        public MouseEventArgs MouseArgs { get; set; }
    }
}
