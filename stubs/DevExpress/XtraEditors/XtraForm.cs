// Stand-in for DevExpress.XtraEditors.XtraForm (DevExpress WinForms suite, not served here): a
// WinForms Form.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        /// <summary>The base size a designer recorded for scaling (kept only).</summary>
        public System.Drawing.Size AutoScaleSize { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
    }
}
