/*
 * Containers implement this so that child frames such as ucFrameBase can reach their
 * cDockHostHelper.
 */
namespace ClinicOffice
{
    public interface IDockableHost
    {
        cDockHostHelper DockHostHelper { get; }
    }
}
