namespace ClinicOffice
{
    /// <summary>The filter of a reference field's selector: which table its ids come from.</summary>
    public class DataFilters
    {
        public string TableName { get; set; } = "";
    }

    /// <summary>
    /// The search form's selectors for reference fields. A reference field gets a selector only when its
    /// button carries DataFilters, which no search form sets yet, so that selector keeps the value given.
    /// </summary>
    public static class LookupServicesOld
    {
        public static long? DataFilterSelectId(DataFilters Filter, long? Initial, bool AllowButtons)
        {
            return Initial;
        }

        /// <summary>A person picked in the person selector, its search started with the key; the value given when it is cancelled.</summary>
        public static long? PersonFilterSelectIdWith(char InitialKey, DataFilters Filter, long? Initial, bool AllowButtons)
        {
            return frmPerSelector.ExecuteSingle(frmPerSelector.ePerSelMode.Everybody, out _, InitialKey) ?? Initial;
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
