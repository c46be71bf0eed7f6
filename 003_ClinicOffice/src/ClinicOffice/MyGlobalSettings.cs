namespace ClinicOffice
{
    /// <summary>
    /// The report filters of the session: a business unit, a location and an event access level that lists
    /// are limited to; -1 is no filter.
    /// </summary>
    public static class MyGlobalSettings
    {
        public static long ReportUnitsFilter { get; set; } = -1;
        public static long ReportLocationsFilter { get; set; } = -1;
        public static long ReportEventAccessFilter { get; set; } = -1;
    }
}
