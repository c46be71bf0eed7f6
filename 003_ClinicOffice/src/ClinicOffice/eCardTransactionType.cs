namespace ClinicOffice
{
    /// <summary>The kind of card transaction a terminal screen runs and logs.</summary>
    public enum eCardTransactionType
    {
        UNDEFINED,
        Sale,
        PreAuth,
        CollectPreAuth,
        Refund
    }
}
