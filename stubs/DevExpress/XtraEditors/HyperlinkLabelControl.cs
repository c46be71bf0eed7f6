// Stand-in for DevExpress.XtraEditors.HyperlinkLabelControl (DevExpress WinForms suite, not served here):
// a LabelControl shown as a link (blue, underlined, hand cursor); a click raises Click as usual.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class HyperlinkLabelControl : LabelControl
    {
        public HyperlinkLabelControl()
        {
            ForeColor = Color.Blue;
            Cursor = Cursors.Hand;
            Font = new Font(Font, FontStyle.Underline);
        }
    }
}
