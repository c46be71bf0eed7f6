namespace ClinicOffice
{
    /// <summary>What the database's version holds: per has a knownas column, and no pronoun column.</summary>
    public static class cDBVersionInfo
    {
        public static bool KnownAsExists { get { return true; } }
        public static bool HasMaleFemalePronouns { get { return true; } }
    }
}
