namespace ClinicOffice
{
    public static class UIUtility
    {
        /// <summary>
        /// Set while a screen fills its controls from stored values, so that handlers can tell those
        /// changes from the user's.
        /// </summary>
        public static bool IsRefreshingUI;
    }
}
