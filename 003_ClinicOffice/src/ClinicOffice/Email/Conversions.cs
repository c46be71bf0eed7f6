using System;

namespace ClinicOffice
{
    /// <summary>Loose conversions of database and setting values ("1", 1, true, DBNull).</summary>
    public static class Conversions
    {
        public static long ToLong(object Value)
        {
            return Value == null || Value == DBNull.Value || Value.ToString() == "" ? 0 : Convert.ToInt64(Value);
        }

        public static int ToInteger(object Value)
        {
            return (int)ToLong(Value);
        }

        /// <summary>"True"/"False" by name, else a number other than 0.</summary>
        public static bool ToBoolean(object Value)
        {
            bool b;
            if (Value is string && bool.TryParse((string)Value, out b))
                return b;
            return ToLong(Value) != 0;
        }

        /// <summary>The text as a number; 0 when it is none.</summary>
        public static long StrToLong(string Value)
        {
            long l;
            return long.TryParse(Value, out l) ? l : 0;
        }
    }
}
