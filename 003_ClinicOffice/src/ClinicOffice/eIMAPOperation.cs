namespace ClinicOffice
{
    /// <summary>What cIMAPHelper does to the messages of a cIMAPAction.</summary>
    public enum eIMAPOperation
    {
        Move,
        Copy,
        Delete,
        MarkRead,
        MarkUnread,
        Upload
    }

    public delegate void del_OnActionCompleted(object sender, cIMAPAction Action);
}
