using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// Raising invoices from an account's charges, as the charges screen starts it: the Raise Invoices
    /// window (frmRaiseInvoices) kept to the account.
    /// </summary>
    class ufmGenerateInvoice : frmRaiseInvoices
    {
        public long? m_InvoiceFor_iv_id;
        public long m_InvoiceFor_per_id;
        public long m_clinID, m_pat_per_id, m_staffID;
        public bool ApplyToAllAppts = true;

        /// <summary>Shows the window for the account until it is closed; OK when an invoice was raised.</summary>
        public DialogResult ShowWorkflow()
        {
            Hide();
            PerID = m_InvoiceFor_per_id;
            ShowDialog();
            return Modified ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
