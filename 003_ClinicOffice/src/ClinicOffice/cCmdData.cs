namespace ClinicOffice
{
    /// <summary>The commands an editor posts or is given (ExecuteCommand): each names the form that raised it.</summary>
    public class cCmdData
    {
        public object CallingForm;
    }

    public class cCmdData_CreateJournalEntry : cCmdData { }
    public class cCmdData_CreateNoteEntry : cCmdData { }
    public class cCmdData_StartEdit : cCmdData { }

    /// <summary>A person's invoice due days changed (from OldDays to NewDays).</summary>
    public class cCmdData_ChangedArrearsCycle : cCmdData
    {
        public long PerID;
        public int? OldDays, NewDays;
        public cCmdData_ChangedArrearsCycle(long PerID, object CallingForm, int? OldDays, int? NewDays)
        {
            this.PerID = PerID; this.CallingForm = CallingForm; this.OldDays = OldDays; this.NewDays = NewDays;
        }
    }
}
