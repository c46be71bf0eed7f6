namespace ClinicOffice
{
    // The members of the journal sidebar the person editors call that its own file, ucJournalSidebar.cs,
    // does not hold.
    public partial class ucJournalSidebar : ucDockSidebar
    {
        /// <summary>A command of the editor the sidebar sits in (start a journal entry...).</summary>
        public void ExecuteCommand(object CommandObj) { RefreshView(); }

        /// <summary>Lists the person's history again (the editor calls it as each record loads).</summary>
        public override void RefreshView() { RefreshData(); }
    }
}
