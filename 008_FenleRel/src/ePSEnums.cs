namespace FenleRel
{
    /// <summary>Sent by name as the cloud terminal's currency; the values are the ISO 4217 numbers.</summary>
    public enum ePSCurrency
    {
        GBP = 826,
        EUR = 978,
        USD = 840
    }

    /// <summary>Sent by name as the cloud terminal's transactionType.</summary>
    public enum ePSTransactionType
    {
        SALE,
        REFUND
    }

    public enum ePSSignatureStatus
    {
        NotRequired,
        Awaiting,
        Accepted,
        Declined
    }
}
