// Stand-in for DevExpress.XtraEditors.PanelControl (DevExpress WinForms suite, not served here): a
// WinForms Panel.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class PanelControl : Panel, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}
