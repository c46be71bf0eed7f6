namespace ClinicOffice
{
    /// <summary>How important a task, e-mail or ticket is; the descriptions are the words shown.</summary>
    public enum eImportance
    {
        [EnumDescription("unflagged")] None = 0,
        [EnumDescription("low importance")] Low = 1,
        [EnumDescription("normal")] Normal = 2,
        [EnumDescription("high importance")] High = 3
    }
}
