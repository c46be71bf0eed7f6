using System;
using System.Globalization;

namespace ClinicOffice
{
    /// <summary>
    /// Builds the conditions of a search form's WHERE clause, one field at a time. Values are
    /// written as SQL literals (text quoted, its quotes doubled).
    /// </summary>
    public static class Enquiry
    {
        public static string MakeSQLValueForWhere(object Value)
        {
            if (Value == null || Value == DBNull.Value)
                return "NULL";
            if (Value is string s)
                return "'" + s.Replace("'", "''") + "'";
            if (Value is DateTime d)
                return "'" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>The field holds the text, in any case.</summary>
        public static string MakeSQLTextBasedForWhere(string FieldName, string Text)
        {
            return Text == "" ? "" : "CAST(" + FieldName + " AS text) ILIKE " + MakeSQLValueForWhere("%" + Text + "%");
        }

        /// <summary>The field is the id; with OnlyEquals false, an id of 0 or less is any unset value.</summary>
        public static string MakeSQLLookupBasedForWhere(string FieldName, string Value, bool OnlyEquals)
        {
            if (!long.TryParse(Value, out long id))
                return "";
            if (!OnlyEquals && id <= 0)
                return FieldName + " IS NULL OR " + FieldName + " <= 0";
            return FieldName + " = " + id;
        }

        /// <summary>The field compared with a number; "" when the value is no number.</summary>
        public static string MakeSQLNumericBasedForWhere(string FieldName, string Operator, string Value)
        {
            if (!decimal.TryParse(Value, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal n))
                return "";
            return FieldName + " " + Operator + " " + n.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The value may start with an operator (&lt;, &gt;, &lt;=, &gt;=, &lt;&gt;, =); without one it is =.</summary>
        public static string MakeSQLNumericBasedForWhere(string FieldName, string Value)
        {
            foreach (string op in new[] { "<=", ">=", "<>", "<", ">", "=" })
                if (Value.StartsWith(op))
                    return MakeSQLNumericBasedForWhere(FieldName, op, Value.Substring(op.Length).Trim());
            return MakeSQLNumericBasedForWhere(FieldName, "=", Value);
        }

        public static string MakeSQLEqualNotEqualForWhere(string FieldName, string Value)
        {
            return FieldName + " = " + MakeSQLValueForWhere(Value);
        }
    }
}
