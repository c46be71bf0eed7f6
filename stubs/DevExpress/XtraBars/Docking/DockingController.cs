// Stand-in for DevExpress.XtraBars.Docking.DockingController and DockingAnimationSpeed (DevExpress
// WinForms suite, not served here): how fast dock panels slide in and out.
namespace DevExpress.XtraBars.Docking
{
    public enum DockingAnimationSpeed { Default, Fast, Slow }

    public class DockingController
    {
        public DockingAnimationSpeed EnterAnimationSpeed { get; set; }
        public DockingAnimationSpeed LeaveAnimationSpeed { get; set; }
    }
}
