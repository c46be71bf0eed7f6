namespace ZenleVo.Net
{
    /// <summary>Nothing in ZenleVo.Net is used yet; 008_FenleRel names the namespace in a `using` line.</summary>
    internal static class NamespaceMarker { }
}
