namespace ZensaNo
{
    /// <summary>Values with a fallback when they are empty.</summary>
    public static class ValueExtensions
    {
        /// <summary>The value, or Default when it is null or empty text.</summary>
        public static object EmptyOrValue(this object Value, object Default)
        {
            return Value == null || Value == System.DBNull.Value || (Value is string s && s == "") ? Default : Value;
        }

        public static string EmptyOrValue(this string Value, string Default) { return string.IsNullOrEmpty(Value) ? Default : Value; }
        public static decimal EmptyOrValue(this decimal Value, decimal Default) { return Value; }

        /// <summary>The text, or "" for none (null when AsNull).</summary>
        public static string EmptyOrNull(this string Value, bool AsNull) { return string.IsNullOrEmpty(Value) ? (AsNull ? null : "") : Value; }

        public static bool IsNothing(this string Value) { return string.IsNullOrWhiteSpace(Value); }
    }
}
