// Stand-in for DevExpress.XtraGauges.Core.Drawing.SolidBrushObject (DevExpress WinForms suite,
// not served here): a plain object holding a colour.
namespace DevExpress.XtraGauges.Core.Drawing
{
    public class SolidBrushObject
    {
        public SolidBrushObject() { }
        public SolidBrushObject(System.Drawing.Color Color) { this.Color = Color; }
        public System.Drawing.Color Color { get; set; }
    }
}
