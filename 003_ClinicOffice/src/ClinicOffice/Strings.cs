namespace ClinicOffice
{
    /// <summary>
    /// Messages the screens show.
    /// </summary>
    public static class Strings
    {
        public const string ce_deleted_form = "The form has been deleted.";
    }
}
