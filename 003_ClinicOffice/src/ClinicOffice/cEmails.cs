namespace ClinicOffice
{
    /// <summary>
    /// Flagged e-mails in the task centre. The task centre's rows come from cTasks, which lists no
    /// e-mails, so no row carries MockEmailID and the flag is never set from there.
    /// </summary>
    public static class cEmails
    {
        /// <summary>The id a task-centre row has when it stands for the selected e-mail (above every task id).</summary>
        public const long MockEmailID = 100000000000001;

        public static object SelectedEmail;

        public static void SetFlagForEmail(object Email, eImportance Importance, bool Completed = false)
        {
        }
    }
}
