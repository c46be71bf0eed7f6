namespace ClinicOffice
{
    /// <summary>What an import does with a report whose name is already stored.</summary>
    public enum eImportOperation
    {
        PromptIfExists,
        Overwrite,
        Ignore
    }
}
