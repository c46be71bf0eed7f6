namespace CO_Plugin
{
    /// <summary>
    /// Names of the mail-merge fields that hold links.
    /// </summary>
    public static class csMailMergeFields
    {
        public const string c_fnAppAcceptLink = "AppAcceptLink";
        public const string c_fnFormUrl = "FormUrl";
    }
}
