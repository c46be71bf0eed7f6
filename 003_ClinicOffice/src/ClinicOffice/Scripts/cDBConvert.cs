namespace ClinicOffice
{
    /// <summary>Values as SQL literals.</summary>
    public static class cDBConvert
    {
        public static string ToDBString(string Value)
        {
            return Value == null ? "NULL" : CO_DB.SQL.Quote(Value);
        }
    }

    /// <summary>The staff user levels (staff.group_level).</summary>
    public static class ConstantsUserLevel
    {
        public const int _LEVEL_SUPERVISOR = 999;
    }
}
