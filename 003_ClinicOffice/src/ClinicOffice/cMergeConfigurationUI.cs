namespace ClinicOffice
{
    /// <summary>
    /// The merge configuration's tree of staff members and the names they go by: its columns, by field name.
    /// </summary>
    public static class cMergeConfigurationUI
    {
        public const string Col_StaffID = "staff_id";
        public const string Col_Name = "name";
    }
}
