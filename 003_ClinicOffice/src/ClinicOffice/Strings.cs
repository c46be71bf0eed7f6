namespace ClinicOffice
{
    /// <summary>
    /// Messages the screens show.
    /// </summary>
    public static class Strings
    {
        public const string ce_deleted_form = "The form has been deleted.";
        // The custom lists editor's (language.GetText gives the clinic's word for each).
        public const string str_notavailablefromthisscreen = "Not available from this screen";
        public const string str_explainrequired = "A text is required";
        // The task editor's links panel.
        public const string strCaptionLink = "Linked to";
        public const string str_No_Linked_Item = "No linked item";
        // The promotions page (frmPromo).
        public const string str_promopopup = "Open this page in your web browser?";
        // The abbreviations lookup's Edit abbreviations.
        public const string Process_LetsTryA = "Opening the abbreviations file";
        public const string Error_Preparing_F = "Error preparing the file";
        // The treatment-plan overlay.
        public const string DeleteRecord = "Delete the selected record?";
        public const string ConfirmDeletion = "Confirm Deletion";
        public const string New = "New";
        public const string Open = "Open";
        public const string OpenPatient = "Open Patient";
        public const string Delete = "Delete";
        public const string Print = "Print";
        public const string SetAsActivePatient = "Set As Active Patient";
        public const string DragAppoinmentText = "Drop the appointment on a time in the diary";
    }
}
