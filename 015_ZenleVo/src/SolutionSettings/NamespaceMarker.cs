namespace ZenleVo.SolutionSettings
{
    /// <summary>Nothing in ZenleVo.SolutionSettings is used yet; 008_FenleRel names the namespace in a `using` line.</summary>
    internal static class NamespaceMarker { }
}
