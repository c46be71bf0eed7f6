using System.Globalization;
using System.Linq;

namespace ZenleVo
{
    /// <summary>
    /// A currency by its ISO 4217 number (826 pounds sterling, 978 euro, 840 US dollar...): its symbol and the
    /// digits after its decimal point, taken from the cultures that use it.
    /// </summary>
    public static class CurrencySupport
    {
        static readonly string[,] Codes = { { "826", "GBP" }, { "978", "EUR" }, { "840", "USD" }, { "036", "AUD" }, { "124", "CAD" },
            { "554", "NZD" }, { "756", "CHF" }, { "208", "DKK" }, { "578", "NOK" }, { "752", "SEK" }, { "392", "JPY" }, { "710", "ZAR" } };

        static RegionInfo Region(int Code)
        {
            string iso = null;
            for (int i = 0; i < Codes.GetLength(0); i++)
                if (int.Parse(Codes[i, 0]) == Code) iso = Codes[i, 1];
            return CultureInfo.GetCultures(CultureTypes.SpecificCultures).Select(c => new RegionInfo(c.Name))
                .FirstOrDefault(r => r.ISOCurrencySymbol == iso);
        }

        /// <summary>The currency's symbol (£ for 826); its number when it is not known.</summary>
        public static string GetCurrencySymbol(int Code)
        {
            RegionInfo region = Region(Code);
            return region != null ? region.CurrencySymbol : Code.ToString();
        }

        /// <summary>The digits after the decimal point: 0 for the yen, else 2.</summary>
        public static int GetCurrencyFractionalDigits(int Code)
        {
            return Code == 392 ? 0 : 2;
        }
    }
}
