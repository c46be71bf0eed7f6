namespace CO_Plugin
{
    /// <summary>Layout measures the screens share.</summary>
    public static class DEV_GLOBALS
    {
        /// <summary>The gap in pixels between two buttons side by side.</summary>
        public const int SEPARATOR = 6;
    }
}
