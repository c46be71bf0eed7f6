// Stand-in for DevExpress.Data.Filtering's criteria operands (DevExpress WinForms suite, not served
// here): a property and a value as criteria text.
namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator { }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; }
        public override string ToString() { return "[" + PropertyName + "]"; }
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object value) { Value = value; }
        public object Value { get; }
        public override string ToString() { return "'" + Value + "'"; }
    }
}
