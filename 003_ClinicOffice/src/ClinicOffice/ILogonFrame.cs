namespace ClinicOffice
{
    /// <summary>
    /// A frame that logs a staff member on; the main form turns its log-on off and on.
    /// </summary>
    public interface ILogonFrame
    {
        void DisableLogon();
        void EnableLogon();
    }
}
