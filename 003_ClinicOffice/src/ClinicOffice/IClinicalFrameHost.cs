namespace ClinicOffice
{
    /// <summary>
    /// What a clinical form asks of the frame that shows it: the contact it is for and the status line.
    /// </summary>
    public interface IClinicalFrameHost
    {
        string PerName { get; }
        long PerID { get; set; }
        void SetStatusText(string Value, bool AuditVisible);
    }
}
