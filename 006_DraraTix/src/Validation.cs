namespace DraraTix.Validation
{
    /// <summary>Nothing in DraraTix.Validation is used yet; 003's frmCardSaveTerminal names the namespace in a `using` line.</summary>
    internal static class NamespaceMarker { }
}
