namespace ClinicOffice
{
    /// <summary>The client's unallocated credits and payments, as the quick transaction shows them.</summary>
    public partial class MyLabelAccBalance
    {
        public decimal UnallocCredit { get; set; }
        public decimal UnallocPayment { get; set; }

        /// <summary>Shows the client's unallocated payments less credits.</summary>
        public void UpdateClientBalance() { UpdatePanel(UnallocPayment - UnallocCredit); }
    }
}
