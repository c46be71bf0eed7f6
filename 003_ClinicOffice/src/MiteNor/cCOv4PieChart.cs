namespace MiteNor
{
    /// <summary>
    /// Holds the product that the licence server's calls name (LicenseServer.ILicenseServer): only the
    /// enum, which is all that the program uses of this class.
    /// </summary>
    public class cCOv4PieChart
    {
        public enum eProduct
        {
            ClinicOffice = 0,
        }
    }
}
