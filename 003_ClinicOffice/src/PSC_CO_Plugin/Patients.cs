namespace PSC_CO_Plugin
{
    /// <summary>
    /// The names of the patients list's table and columns (the "PATIENTS" view of the schema).
    /// </summary>
    public static class Patients
    {
        public const string SURNAME = "SURNAME";

        public static class Table
        {
            public const string TableName = "\"PATIENTS\"";
        }

        public static class Column
        {
            public const string PATIENT_ID = "PATIENT_ID";
        }
    }
}
