// Stand-in for DevExpress.Data.Filtering.BinaryOperator (DevExpress WinForms suite, not served
// here): "property equals value" as criteria text, e.g. [healthcode_id] = 'GP33'.
namespace DevExpress.Data.Filtering
{
    public class BinaryOperator
    {
        private readonly string m_property, m_value;

        public BinaryOperator(string propertyName, string value) { m_property = propertyName; m_value = value; }

        public override string ToString() { return "[" + m_property + "] = '" + m_value.Replace("'", "''") + "'"; }
    }
}
