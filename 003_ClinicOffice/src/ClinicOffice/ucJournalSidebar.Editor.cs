namespace ClinicOffice
{
    // The members of the journal sidebar the person editors call (its own file, ucJournalSidebar.cs, is
    // not in the build yet; see the README).
    public partial class ucJournalSidebar : ucDockSidebar
    {
        /// <summary>A command of the editor the sidebar sits in (start a journal entry...).</summary>
        public void ExecuteCommand(object CommandObj) { RefreshView(); }
    }
}
