namespace CO_Plugin.Admin
{
    /// <summary>
    /// A plug-in's maintenance frame shown on an admin form page; the page tells it to leave form customizing.
    /// </summary>
    public interface ifrStandardMaintenance
    {
        void ExitFormCustomizing();
    }
}
