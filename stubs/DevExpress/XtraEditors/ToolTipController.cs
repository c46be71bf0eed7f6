// Stand-in for the tool-tip controller as the card terminal screens name it,
// DevExpress.XtraEditors.ToolTipController (DevExpress WinForms suite, not served here): the
// DevExpress.Utils one, with a tip set on a control (HTML tags are shown as typed).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class ToolTipController : DevExpress.Utils.ToolTipController
    {
        private readonly ToolTip m_tip = new ToolTip();
        public DevExpress.Utils.ToolTipLocation ToolTipLocation { get; set; }
        public bool AllowHtmlText { get; set; }
        public void SetToolTip(Control Ctrl, string Text) { m_tip.SetToolTip(Ctrl, Text); }
        protected override void Dispose(bool disposing) { if (disposing) m_tip.Dispose(); base.Dispose(disposing); }
    }
}
