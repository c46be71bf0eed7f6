namespace ClinicOffice
{
    /// <summary>A window that puts its cursor back to the arrow when a wait is over (frmPerMembership implements it; the first commit has no file).</summary>
    public interface IFixWaitCursor
    {
        void FixWaitCursor();
    }
}
