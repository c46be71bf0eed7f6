namespace ClinicOffice
{
    /// <summary>
    /// Where patient documents are kept (frmDocStoreSetup's two choices, rbDatabase and rbFolder).
    /// </summary>
    public enum eDocStoreMode
    {
        Database,
        Folder
    }
}
