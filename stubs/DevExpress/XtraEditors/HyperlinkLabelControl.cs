// Stand-in for DevExpress.XtraEditors.HyperlinkLabelControl (DevExpress WinForms suite, not served here):
// a label shown as a link (blue, underlined, hand cursor) that raises Click.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class HyperlinkLabelControl : LabelControl
    {
        public HyperlinkLabelControl()
        {
            ForeColor = Color.Blue;
            Font = new Font(Font, FontStyle.Underline);
            Cursor = Cursors.Hand;
        }
    }
}
