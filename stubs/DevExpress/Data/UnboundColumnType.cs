// Stand-in for DevExpress.Data.UnboundColumnType (DevExpress WinForms suite, not served here): the kind of
// value an unbound grid column holds.
namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}
