namespace ClinicOffice
{
    /// <summary>
    /// An internal message between staff members. Its editor, frmMsgEditor, is not in the build yet;
    /// the task centre names the class for tasks made from a message.
    /// </summary>
    public class cMsg
    {
    }
}
