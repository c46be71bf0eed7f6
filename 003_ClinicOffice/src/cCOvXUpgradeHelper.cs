/*
 * Runs the license and data checks for an upgrade between the versions From and To. Both checks
 * report success for any From and To, the data folder lookup gives null and the license copy does
 * nothing.
 */
namespace ClinicOffice
{
    public static class cCOvXUpgradeHelper
    {
        public static string GetCOvXDataFolder(int Ver)
        {
            return null;
        }

        public static void CopyOldLicense2()
        {
        }

        public static bool CheckLocalLicense_Upgrade(int From, int To)
        {
            return true;
        }

        public static bool CheckPGSQL_License_Upgrade(int From, int To)
        {
            return true;
        }

        private static bool PerformUpgrade(int From, int To, string pcdesc, int license_id)
        {
            return true;
        }
    }
}
