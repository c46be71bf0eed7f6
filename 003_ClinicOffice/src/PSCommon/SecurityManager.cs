namespace PSCommon
{
    /// <summary>Which of the program's protected functions the logged-on user may use.</summary>
    public static class SecurityManager
    {
        public const int eEditSettings = 1;

        /// <summary>Whether the user may use the function: changing the settings is a supervisor's.</summary>
        public static bool ProtectFunction(DOC Doc, int Function, bool ShowMessage)
        {
            return ClinicOffice.cGlobals.CurrUserLevel >= ClinicOffice.ConstantsUserLevel._LEVEL_SUPERVISOR;
        }
    }
}
