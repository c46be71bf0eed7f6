// Stand-in for DevExpress.Utils.FormatInfo (DevExpress WinForms suite, not served here): how a
// column shows its values; FormatString is a .NET format string such as "f2".
namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
    }
}
