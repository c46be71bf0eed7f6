namespace ClinicOffice
{
    public static class GlobalSettings
    {
        public static string ApplicationTitle { get { return cGlobals.PROP_APP_PRODUCT_NAME; } }

        /// <summary>
        /// The folder that file dialogs open in: the program's data folder.
        /// </summary>
        public static string DefaultDataFolder { get { return cGlobals.STR_PATH_DATA; } }
    }
}
