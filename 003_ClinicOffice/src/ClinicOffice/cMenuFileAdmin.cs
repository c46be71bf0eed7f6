namespace ClinicOffice
{
    /// <summary>
    /// The File menu's admin commands that frames receive through DoCommand.
    /// </summary>
    public static class cMenuFileAdmin
    {
        public static class Cmd
        {
            public const string Backup = "file_admin_backup";
            public const string Restore = "file_admin_restore";
            public const string Check = "file_admin_check";
        }
    }
}
