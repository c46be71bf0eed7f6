// Stand-in for DevExpress.XtraEditors.Popup.SimplePopupBaseForm (DevExpress WinForms suite, not
// served here): the base of editor pop-up windows.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    public class SimplePopupBaseForm : Form
    {
        public static bool ForceRemotingCompatibilityMode { get; set; }
    }
}
