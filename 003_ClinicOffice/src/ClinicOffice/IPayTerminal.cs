namespace ClinicOffice
{
    /// <summary>
    /// How a caller sets up a card terminal screen (frmPaydooTerminal, frmDOJOCardTerminal,
    /// frmWorldpayTerminal) and reads its outcome: the members those screens share. The older
    /// IPaymentTerminal (IPaymentTerminal.cs, out of the build) names the log entry DBTransactionLogID.
    /// </summary>
    public interface IPayTerminal
    {
        eTerminalTransactionType PerTransType { get; set; }
        long? ClinicID { get; set; }
        long? PerID { get; set; }
        bool FixedPerID { get; set; }
        long? PayID { get; set; }
        long? PayMethodID { get; }
        long? PaylogID { get; }
        bool TriedTransaction { get; }
        decimal AmountTaken { get; }
        decimal? MaxAmount { get; set; }
        decimal? FixedAmount { get; set; }
        bool DisableRefund { get; set; }
        bool DisablePreAuth { get; set; }
        bool RefundOnly { get; set; }
    }
}
