namespace ClinicOffice
{
    public static class GlobalSettings
    {
        /// <summary>
        /// The logged-on staff member's user level (staff.group_level).
        /// </summary>
        public static UserLevel UserLevel { get { return (UserLevel)cGlobals.CurrUserLevel; } }

        public static string ApplicationTitle { get { return cGlobals.PROP_APP_PRODUCT_NAME; } }

        /// <summary>
        /// The folder that file dialogs open in: the program's data folder.
        /// </summary>
        public static string DefaultDataFolder { get { return cGlobals.STR_PATH_DATA; } }

        /// <summary>
        /// The exception's message followed by those of its inner exceptions, one a line.
        /// </summary>
        public static string FullCurrentErrorMessage(System.Exception ex)
        {
            string msg = ex.Message;
            for (var inner = ex.InnerException; inner != null; inner = inner.InnerException)
                msg += System.Environment.NewLine + inner.Message;
            return msg;
        }
    }

    /// <summary>
    /// The staff user levels that the code checks; the supervisor's level (ADM's) is the administrator.
    /// </summary>
    public enum UserLevel
    {
        Administrator = ConstantsUserLevel._LEVEL_SUPERVISOR
    }
}
