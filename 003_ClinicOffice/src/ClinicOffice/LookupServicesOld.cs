namespace ClinicOffice
{
    /// <summary>The filter of a reference field's selector: which table its ids come from.</summary>
    public class DataFilters
    {
        public string TableName { get; set; } = "";
    }

    /// <summary>
    /// The search form's selectors for reference fields. A reference field gets a selector only when its
    /// button carries DataFilters, which no search form sets yet, so the selectors keep the value given.
    /// </summary>
    public static class LookupServicesOld
    {
        public static long? DataFilterSelectId(DataFilters Filter, long? Initial, bool AllowButtons)
        {
            return Initial;
        }

        public static long? PersonFilterSelectIdWith(char InitialKey, DataFilters Filter, long? Initial, bool AllowButtons)
        {
            return Initial;
        }
    }

    /// <summary>The search form reports each favourite field of a table here when it closes.</summary>
    public static class AuditGlobal
    {
        public static void AuditSearchValue(string TableName, string FieldName)
        {
        }
    }
}
