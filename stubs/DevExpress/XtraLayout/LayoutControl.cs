// Stand-in for DevExpress.XtraLayout.LayoutControl (DevExpress WinForms suite, not served here): a
// panel that holds the screen's controls.
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Panel
    {
        /// <summary>The group at the top of the layout.</summary>
        public LayoutControlGroup Root { get; set; }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
    }
}
