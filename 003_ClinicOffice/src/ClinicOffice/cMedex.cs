namespace ClinicOffice
{
    /// <summary>The medical record's ages: the program keeps no date of death, so no one is deceased.</summary>
    public static class cMedex
    {
        public static int BirthAge { get { return 0; } }
        public static int DeathAge { get { return 0; } }
        public static bool IsDeceased { get { return false; } }
    }
}
