using ClinicOffice;

namespace FenleRel
{
    /// <summary>A refund as the refund editor asks Worldpay for it: through the Worldpay terminal screen.</summary>
    public partial class cWorldpay
    {
        public string StatusMessage { get; private set; } = "";

        /// <summary>Shows the terminal set up to refund the refund's amount to its person; 0 when it was done.</summary>
        public int ProcessRefund(cRefund Refund)
        {
            var terminal = new frmWorldpayTerminal { ClinicID = Refund.ClinicID, PerID = long.Parse(Refund.RefundTo) };
            terminal.SetupAsRefund(Refund.ID, "", long.Parse(Refund.RefundTo), Refund.Amount);
            int result = TerminalRefunds.ShowRefundTerminal(terminal, Refund);
            StatusMessage = result == 0 ? "The refund was made." : "The refund was not made.";
            return result;
        }

        public void RefreshDataset() { TerminalRefunds.ReportPaylogChanged(); }
    }
}
