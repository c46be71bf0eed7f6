namespace CO_Plugin
{
    /// <summary>
    /// Shared host helpers that callers name through the alias eShared.
    /// </summary>
    public static class eShared
    {
        /// <summary>Writes the line to the debug output (listeners of System.Diagnostics.Trace).</summary>
        public static void WriteDebugLog(string Text)
        {
            System.Diagnostics.Trace.WriteLine(Text);
        }
    }
}
