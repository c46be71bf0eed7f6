namespace CO_DB.ClinicOfficeServiceReference
{
    /// <summary>The clinic mail service's contract (its WCF service reference): what the mail screens ask of it.</summary>
    public interface IEmailsystService
    {
        void UpdateEmailaccImap(long emailacc_id, byte[] imap_pic);
        void SetDirty_Folder_SubsSH(long emailacc_id);
        void SetDirty_RawFolder(long emailacc_id);
        cEvent_Type ReadEventTypesAlt(cEvent_Type_Filter Filter);
    }
}
