// Stand-in for DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider (DevExpress WinForms suite,
// not served here): the WinForms ErrorProvider.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : ErrorProvider
    {
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) : base(container) { }
    }
}
