// Stand-in for DevExpress.XtraPrinting.Preview.PrintBarManager (DevExpress WinForms suite, not served
// here): the preview's toolbars, bound to a print control.
namespace DevExpress.XtraPrinting.Preview
{
    public class PrintBarManager : DevExpress.XtraBars.BarManager
    {
        public DevExpress.XtraPrinting.Control.PrintControl PrintControl { get; set; }
    }
}
