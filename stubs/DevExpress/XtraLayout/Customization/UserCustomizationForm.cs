// Stand-in for DevExpress.XtraLayout.Customization.UserCustomizationForm (DevExpress WinForms suite,
// not served here): the layout's customization window, a plain form.
using System.Windows.Forms;

namespace DevExpress.XtraLayout.Customization
{
    public class UserCustomizationForm : Form
    {
    }
}
