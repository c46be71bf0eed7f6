using System;

namespace ClinicOffice
{
    /// <summary>
    /// Text of an editor's value: null and DBNull read as an empty string.
    /// </summary>
    public static class ObjectExtensions
    {
        public static string ToStr(this object Value)
        {
            return Value == null || Value is DBNull ? "" : Value.ToString();
        }

        /// <summary>True when the value is null, DBNull, empty or only white space.</summary>
        public static bool csIsBlank(this object Value)
        {
            return Value.ToStr().Trim() == "";
        }

        /// <summary>True for true, a non-zero number or "true"; null and DBNull read as false.</summary>
        public static bool ToBool(this object Value)
        {
            bool b;
            double d;
            string s = Value.ToStr();
            return bool.TryParse(s, out b) ? b : double.TryParse(s, out d) && d != 0;
        }
    }
}
