namespace ZenleVo.Forms
{
    /// <summary>Nothing in ZenleVo.Forms is used yet; 003's frmLegendPopup names the namespace in a `using` line.</summary>
    internal static class NamespaceMarker { }
}
