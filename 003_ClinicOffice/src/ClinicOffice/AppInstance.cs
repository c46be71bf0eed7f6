using DevExpress.XtraGrid;

namespace ClinicOffice
{
    /// <summary>Controls that screens create for their look-up lists.</summary>
    public static class AppInstance
    {
        /// <summary>A grid that holds a look-up list's rows; it is not shown.</summary>
        public static GridControl NewGridControlForLookupEdit()
        {
            return new GridControl();
        }
    }
}
