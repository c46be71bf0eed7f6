namespace ClinicOffice
{
    // How the contact editor opens a quick transaction: for the contact, in the mode of its button.
    public partial class frmQuickTransaction
    {
        public enum FormMode { QuickTransaction, NewInvoice, NewPayment, NewCreditNote, NewQuote }

        /// <summary>The mode the form was opened in.</summary>
        public FormMode Mode { get; private set; }

        /// <summary>Prefills the client (and clinic, practitioner and room when given) for a mode.</summary>
        public void LoadForm(int Mode, long per_id, long clinic_id, long staff_id, long room_id, long app_id, string Values = "")
        {
            this.Mode = (FormMode)Mode;
            edClient.EditValue = per_id;
            if (clinic_id > 0) edClinic.EditValue = clinic_id;
            if (staff_id > 0) edStaff.EditValue = staff_id;
            if (room_id > 0) edRoom.EditValue = room_id;
        }
    }
}
