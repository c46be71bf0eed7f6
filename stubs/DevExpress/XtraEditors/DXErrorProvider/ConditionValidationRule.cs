// Stand-in for DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule and ConditionOperator
// (DevExpress WinForms suite, not served here): a rule that compares a control's value with Value1
// (and Value2 for the range operators).
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ConditionOperator { None, Equals, NotEquals, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, BeginsWith, EndsWith, Contains, NotContains, Like, NotLike, IsBlank, IsNotBlank, AnyOf, NotAnyOf, GreaterThan = Greater }

    public class ConditionValidationRule : ValidationRule
    {
        public ConditionOperator ConditionOperator { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }

        public override bool Validate(Control control, object value)
        {
            string text = value == null || value is DBNull ? "" : value.ToString();
            switch (ConditionOperator)
            {
                case ConditionOperator.IsBlank: return text == "";
                case ConditionOperator.IsNotBlank: return text.Trim() != "";
                case ConditionOperator.Equals: return Compare(value, Value1) == 0;
                case ConditionOperator.NotEquals: return Compare(value, Value1) != 0;
                case ConditionOperator.Greater: return Compare(value, Value1) > 0;
                case ConditionOperator.GreaterOrEqual: return Compare(value, Value1) >= 0;
                case ConditionOperator.Less: return Compare(value, Value1) < 0;
                case ConditionOperator.LessOrEqual: return Compare(value, Value1) <= 0;
                case ConditionOperator.Between: return Compare(value, Value1) >= 0 && Compare(value, Value2) <= 0;
                case ConditionOperator.NotBetween: return Compare(value, Value1) < 0 || Compare(value, Value2) > 0;
                case ConditionOperator.BeginsWith: return text.StartsWith(Convert.ToString(Value1));
                case ConditionOperator.EndsWith: return text.EndsWith(Convert.ToString(Value1));
                case ConditionOperator.Contains: return text.Contains(Convert.ToString(Value1));
                case ConditionOperator.NotContains: return !text.Contains(Convert.ToString(Value1));
                // Like, NotLike, AnyOf and NotAnyOf pass every value in this stub, unlike
                // DevExpress, which checks them.
                default: return true;
            }
        }

        /// <summary>Two numbers compare as numbers, anything else as text (so an empty value is less than any).</summary>
        private static int Compare(object value, object other)
        {
            double a, b;
            string sa = value == null || value is DBNull ? "" : Convert.ToString(value), sb = Convert.ToString(other);
            if (double.TryParse(sa, out a) && double.TryParse(sb, out b))
                return a.CompareTo(b);
            return string.CompareOrdinal(sa, sb);
        }
    }
}
