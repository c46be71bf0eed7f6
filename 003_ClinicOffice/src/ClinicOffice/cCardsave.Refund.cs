namespace ClinicOffice
{
    /// <summary>A refund as the refund editor asks CardSave for it: through the CardSave terminal screen.</summary>
    public partial class cCardsave
    {
        public cCardsave() : this(null) { }

        public string StatusMessage { get; private set; } = "";

        /// <summary>Shows the terminal for the refund's person, where its Refund is taken; 0 when it was done.</summary>
        public int ProcessRefund(cRefund Refund)
        {
            int result = TerminalRefunds.ShowRefundTerminal(new frmCardSaveTerminal { PerID = long.Parse(Refund.RefundTo) }, Refund);
            StatusMessage = result == 0 ? "The refund was made." : "The refund was not made.";
            return result;
        }

        public void RefreshDataset() { TerminalRefunds.ReportPaylogChanged(); }
    }
}
