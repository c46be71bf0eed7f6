using System;
using System.Linq;

namespace cSharpUtilities
{
    /// <summary>Conversions of any value the contact editor reads (a cell, a button's id, a tuple's field).</summary>
    public static class ObjectExtensions
    {
        /// <summary>The value as text; "" for null or DBNull.</summary>
        public static string Str(this object Value) { return Value == null || Value is DBNull ? "" : Convert.ToString(Value); }

        /// <summary>The value as a whole number; 0 for null, DBNull or text that is no number.</summary>
        public static long Int64(this object Value)
        {
            long n;
            return Value == null || Value is DBNull ? 0 : Value is IConvertible && long.TryParse(Convert.ToString(Value), out n) ? n : 0;
        }

        public static int ToInt(this object Value) { return (int)Int64(Value); }

        /// <summary>The value as a yes/no; null when it is none (null, DBNull, "").</summary>
        public static bool? ToBoolN(this object Value)
        {
            string s = Str(Value).Trim();
            if (s == "") return null;
            bool b;
            if (bool.TryParse(s, out b)) return b;
            return s == "1" || s.Equals("Y", StringComparison.OrdinalIgnoreCase) || s.Equals("yes", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The values of Obj's fields in order (a tuple's items: its element names are not kept at run time).</summary>
        public static object[] GetValues(this Type Type, object Obj, string[] Names)
        {
            return Type.GetFields().Select(f => f.GetValue(Obj)).ToArray();
        }
    }
}
