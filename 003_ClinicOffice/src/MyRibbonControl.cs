/*
 * A RibbonControl that creates its bar manager exactly as the base class does.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;

namespace ClinicOffice
{
    public class MyRibbonControl : RibbonControl
    {
        protected override RibbonBarManager CreateBarManager()
        {
            return base.CreateBarManager();
        }
    }
}
