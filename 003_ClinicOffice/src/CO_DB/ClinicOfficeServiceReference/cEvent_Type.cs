namespace CO_DB.ClinicOfficeServiceReference
{
    /// <summary>
    /// The event types of a staff group, as the mail service reads them for frmEmailIMAPFolders'
    /// group dialogs (ReadEventTypesAlt); the schema keeps no groups, so none are read.
    /// </summary>
    public class cEvent_Type
    {
    }

    /// <summary>A WHERE condition and an ORDER BY for ReadEventTypesAlt.</summary>
    public class cEvent_Type_Filter
    {
        public cEvent_Type_Filter(string Where, string OrderBy)
        {
            this.Where = Where;
            this.OrderBy = OrderBy;
        }

        public string Where { get; }
        public string OrderBy { get; }
    }
}
