using System.Globalization;

namespace ClinicOffice
{
    /// <summary>Text helpers.</summary>
    public static class StrUtil
    {
        /// <summary>The decimal number, or Default when the text is not one.</summary>
        public static double StrToFloatDef(string Value, double Default)
        {
            double d;
            return double.TryParse((Value ?? "").Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out d) ? d : Default;
        }
    }
}
