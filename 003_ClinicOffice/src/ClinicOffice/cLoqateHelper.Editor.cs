namespace ClinicOffice
{
    /// <summary>The members of the postcode lookup helper that the person editors call.</summary>
    public partial class cLoqateHelper
    {
        private string m_lastError = "";

        /// <summary>True when the last lookup failed (the editor then keeps the user on the address).</summary>
        public bool IsError() { return m_lastError != ""; }

        /// <summary>The lookup's state for the record shown.</summary>
        public void Update() { UpdateLoqateState(); }

        /// <summary>Tells the user why the lookup failed; the failure is then cleared.</summary>
        public void AskAuthenticateAndGoToTabIfFailed(bool GoToTab, object Tab)
        {
            if (IsError()) cError.ShowWarning(m_lastError, "Postcode lookup");
            m_lastError = "";
        }
    }
}
