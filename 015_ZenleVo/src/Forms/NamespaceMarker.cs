namespace ZenleVo.Forms
{
    /// <summary>ZenleVo.Forms holds Settings, whose pictures 003's frmCardSaveTerminal reads; 003's frmLegendPopup names the namespace in a `using` line.</summary>
    internal static class NamespaceMarker { }
}
