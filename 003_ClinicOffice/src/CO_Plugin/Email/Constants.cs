namespace CO_Plugin.Email
{
    public static class Constants
    {
        /// <summary>The largest file, in whole MiB, that is attached to a message.</summary>
        public const int MAX_ATTACHMENT_SIZE_MB = 20;
    }
}
