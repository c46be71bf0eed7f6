// Stand-in for DevExpress.XtraGauges.Core.Drawing.SolidBrushObject (DevExpress WinForms suite,
// not served here): a plain object.
namespace DevExpress.XtraGauges.Core.Drawing
{
    public class SolidBrushObject
    {
    }
}
