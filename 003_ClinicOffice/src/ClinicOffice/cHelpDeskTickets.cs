namespace ClinicOffice
{
    /// <summary>
    /// Help-desk tickets in the task centre. As with e-mails, cTasks lists none, so no row carries
    /// MockTicketID and the flag is never set from there.
    /// </summary>
    public static class cHelpDeskTickets
    {
        /// <summary>The id a task-centre row has when it stands for the selected ticket (above every task id).</summary>
        public const long MockTicketID = 100000000000002;

        public static object SelectedTicket;

        public static void SetFlagForTicket(object Ticket, eImportance Importance)
        {
        }
    }
}
