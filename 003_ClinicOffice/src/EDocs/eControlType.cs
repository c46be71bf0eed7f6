namespace EDocs
{
    /// <summary>The kind of input an exported form field is shown as.</summary>
    public enum eControlType { String, Integer, Decimal, Date, DateTime, List, Hidden }
}
