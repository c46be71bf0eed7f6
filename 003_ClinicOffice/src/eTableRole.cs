namespace ClinicOffice
{
    /// <summary>
    /// The columns of the access table (systabs) that name what a row is about: a screen, an editor, another
    /// right, and the restrictions that go with them.
    /// </summary>
    public enum eTableRole
    {
        LookUpResource,
        LookUpFrameType,
        LookUpEditorType,
        LookUpExAccess,
        LookUpExStaff,
        LookUpExFinance,
        LookUpExPei
    }
}
