using System.Collections.Generic;

namespace ZenleVo
{
    /// <summary>Country and currency reference data.</summary>
    public static class cCountryUtils
    {
        private static readonly Dictionary<string, int> s_currencyNumbers = new Dictionary<string, int>
        {
            { "GBP", 826 }, { "EUR", 978 }, { "USD", 840 }, { "AUD", 36 }, { "CAD", 124 }, { "NZD", 554 },
            { "CHF", 756 }, { "SEK", 752 }, { "NOK", 578 }, { "DKK", 208 }, { "ZAR", 710 }, { "AED", 784 },
            { "INR", 356 }, { "JPY", 392 }, { "PLN", 985 },
        };

        /// <summary>The ISO 4217 number of a currency code such as "GBP"; 0 where it is unknown.</summary>
        public static int LookupCurrencyNumber(string CurrencyCode)
        {
            int number;
            return (CurrencyCode != null && s_currencyNumbers.TryGetValue(CurrencyCode.Trim().ToUpperInvariant(), out number)) ? number : 0;
        }
    }
}
