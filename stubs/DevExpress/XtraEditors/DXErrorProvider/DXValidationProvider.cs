// Stand-in for DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider (DevExpress WinForms
// suite, not served here): a component.
using System.ComponentModel;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXValidationProvider : Component
    {
        public DXValidationProvider() { }
        public DXValidationProvider(IContainer container) { container.Add(this); }
    }
}
