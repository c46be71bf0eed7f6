namespace ClinicOffice
{
    /// <summary>What a caller opens a card terminal screen for (PerTransType).</summary>
    public enum eTerminalTransactionType
    {
        Unspecified,
        Sale,
        Refund,
        ModePayIn,
        ModePayOut
    }
}
