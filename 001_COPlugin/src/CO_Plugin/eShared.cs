namespace CO_Plugin
{
    /// <summary>
    /// Shared host helpers that callers name through the alias eShared; no member is called by a built file yet.
    /// </summary>
    public static class eShared
    {
    }
}
