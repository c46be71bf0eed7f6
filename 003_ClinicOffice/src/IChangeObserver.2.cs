/*
 * Observers receive changes as one array of cChangeInfo records per callback.
 */
namespace ClinicOffice
{
    public interface IChangeObserver
    {
        void OnChangeNotification(cChangeInfo[] Infos);
    }
}
