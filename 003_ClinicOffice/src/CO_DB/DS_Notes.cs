namespace CO_DB
{
    /// <summary>The notes data set: the charges (table charge), whose changes the charges screen reloads on.</summary>
    public static class DS_Notes
    {
        public const string dataset = "charge";
    }
}
