using System;
using System.Globalization;

namespace Helper
{
    /// <summary>
    /// Values written into SQL text as literals, and money as text (the first commit names it
    /// and has no file). Numbers are written in the invariant culture, dates as quoted ISO text.
    /// </summary>
    public static class txtconv
    {
        public static string ToSQL(object Value)
        {
            if (Value == null || Value is DBNull) return "NULL";
            if (Value is bool) return (bool)Value ? "TRUE" : "FALSE";
            if (Value is DateTime) return ToSQLString(((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            if (Value is IFormattable) return ((IFormattable)Value).ToString(null, CultureInfo.InvariantCulture);
            return ToSQLString(Value.ToString());
        }

        public static string ToSQLString(string Value)
        {
            return "'" + Value.Replace("'", "''") + "'";
        }

        public static string ToCurrency(decimal Value)
        {
            return Value.ToString(CurrencyEdit.CurrencyFormatString);
        }
    }

    /// <summary>Texts the editors show.</summary>
    public static class CustomStrings
    {
        public const string Refreshing = "Refreshing...";
    }

    /// <summary>How far an editor's record differs from what is saved.</summary>
    public enum DirtyLevel { Clean, Dirty }
}

namespace Helper
{
    /// <summary>A number that a query gives, taken as a count or id (long) or as money (decimal).</summary>
    public struct SqlNumber
    {
        private readonly decimal m_value;
        public SqlNumber(decimal Value) { m_value = Value; }
        public static implicit operator decimal(SqlNumber N) { return N.m_value; }
        public static implicit operator long(SqlNumber N) { return (long)N.m_value; }
    }
}
