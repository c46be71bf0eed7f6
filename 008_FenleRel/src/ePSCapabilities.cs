/*
 * Enumerates capability values for transactions, reports and terminal status queries.
 */
namespace FenleRel
{
    public enum ePSCapabilities
    {
        /// <summary>
        /// Values number from 0 in declaration order, so reordering members changes them.
        /// </summary>
        SALE,
        REFUND,
        DUPLICATE,
        CANCEL_TRANSACTION,
        REPORT_END_OF_DAY,
        REPORT_BANKING,
        REPORT_X_BALANCE,
        REPORT_Z_BALANCE,
        TERMINAL_STATUS,
    }
}
