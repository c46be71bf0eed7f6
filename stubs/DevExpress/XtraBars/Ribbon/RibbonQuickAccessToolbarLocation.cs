// Stand-in for DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation (DevExpress WinForms suite,
// not served here): above or below the ribbon.
namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
}
