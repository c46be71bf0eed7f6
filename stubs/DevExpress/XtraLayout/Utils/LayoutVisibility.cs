// Stand-in for DevExpress.XtraLayout.Utils.LayoutVisibility (DevExpress WinForms suite, not served
// here): the callers that name it here get the values of DevExpress.XtraLayout.LayoutVisibility,
// which the stand-in's layout items take.
namespace DevExpress.XtraLayout.Utils
{
    public static class LayoutVisibility
    {
        public const DevExpress.XtraLayout.LayoutVisibility Always = DevExpress.XtraLayout.LayoutVisibility.Always;
        public const DevExpress.XtraLayout.LayoutVisibility Never = DevExpress.XtraLayout.LayoutVisibility.Never;
    }
}
