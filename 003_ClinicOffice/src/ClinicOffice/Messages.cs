namespace ClinicOffice
{
    /// <summary>Message texts the screens format with their values.</summary>
    public static class Messages
    {
        /// <summary>A card gateway (CardSave) could not be reached; {0} is the error.</summary>
        public const string MSG_CRITERROR_ACCCRD = "A critical error occurred when accessing CardSave:\n\nError message is {0}";
    }
}
