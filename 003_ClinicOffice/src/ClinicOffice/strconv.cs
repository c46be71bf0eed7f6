using System.Globalization;

namespace ClinicOffice
{
    /// <summary>Text to number conversions.</summary>
    public static class strconv
    {
        /// <summary>The number, or Default when the text is not one.</summary>
        public static int StrToIntDef(string Value, int Default)
        {
            int i;
            return int.TryParse((Value ?? "").Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out i) ? i : Default;
        }

        /// <summary>The number; throws FormatException when the text is not one.</summary>
        public static int StrToInt(string Value)
        {
            return int.Parse((Value ?? "").Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture);
        }

        public static long StrToInt64Def(string Value, long Default)
        {
            long l;
            return long.TryParse((Value ?? "").Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out l) ? l : Default;
        }
    }
}
