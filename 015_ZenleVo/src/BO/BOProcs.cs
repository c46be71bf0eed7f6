namespace ZenleVo.BO
{
    public static class BOProcs
    {
        /// <summary>A caption and what follows it, one space apart (either may be empty).</summary>
        public static string BuildCaption(string Caption, string Extra)
        {
            return string.IsNullOrEmpty(Extra) ? Caption : string.IsNullOrEmpty(Caption) ? Extra : Caption + " " + Extra;
        }

        /// <summary>A reader of the named connection's tables (RdMgr; the program fills its tables).</summary>
        public static RdMgr BuildRdManager(string ConnectionName)
        {
            return new RdMgr("", new System.Data.DataTable());
        }
    }
}
