namespace CO_DB
{
    /// <summary>The form designer's names: the record's id, and opening a record of its type in its editor.</summary>
    public partial class cDBBaseRec
    {
        public long RecID { get { return ID; } }

        public void EditRec(long ID)
        {
            ((ClinicOffice.cController)ClinicOffice.cGlobals.MainForm.Controller).ShowEditor(RecordType, ID);
        }
    }
}
