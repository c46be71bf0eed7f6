/*
 * Gives ribbon split-button items their own view-info class: CreateItemViewInfo returns
 * RibbonCheckAndDropDownButtonLinkViewInfo for each RibbonSplitButtonItem and leaves all other
 * item types to the base manager.
 */
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;

namespace ClinicOffice
{
    public class MyRibbonBarManager : RibbonBarManager
    {
        public MyRibbonBarManager(RibbonControl ribbon) : base(ribbon)
        {
        }

        protected override RibbonItemViewInfo CreateItemViewInfo(BaseRibbonViewInfo viewInfo, IRibbonItem item)
        {
            // The type test runs before the base call, so split buttons never reach the default
            // view-info factory.
            if (item is RibbonSplitButtonItem) return new RibbonCheckAndDropDownButtonLinkViewInfo((BaseRibbonViewInfo)viewInfo, item);
            return base.CreateItemViewInfo(viewInfo, item);
        }
    }

    public class RibbonCheckAndDropDownButtonLinkViewInfo : RibbonSplitButtonItemViewInfo
    {
        public RibbonCheckAndDropDownButtonLinkViewInfo(BaseRibbonViewInfo viewInfo, IRibbonItem item) : base(viewInfo, item)
        {
        }

        /// <summary>
        /// Returning 0 whatever the ObjectState means normal, hot and pressed states all draw the
        /// same image index.
        /// </summary>
        protected override int CalcImageIndex(ObjectState state)
        {
            return 0;
        }

        public override DevExpress.Skins.SkinElementInfo GetItemInfo()
        {
            return base.GetItemInfo();
        }

    }
}
