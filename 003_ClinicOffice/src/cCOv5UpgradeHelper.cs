/*
 * Static v4-to-v5 upgrade helpers with fixed bodies: the folder lookup returns null, the copy does
 * nothing, and both checks and the upgrade step return true.
 */
namespace ClinicOffice
{
  public static class cCOv5UpgradeHelper
  {
    public static string GetCOv4DataFolder()
    {
      return null;
    }

    public static void CopyLocalCOv4License2ToCOv5()
    {
    }

    public static bool CheckLocalLicense_v4_to_v5_Upgrade()
    {
      return true;
    }

    public static bool CheckPGSQLLicense_v4_to_v5_Upgrade()
    {
      return true;
    }

    private static bool DoCOv4_To_COv5_Upgrade(string pcdesc, int license_id)
    {
      return true;
    }
  }
}
