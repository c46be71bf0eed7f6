using System.Collections.Generic;
using System.Text;

namespace ZenleVo
{
    /// <summary>Telephone number helpers: international "+" form and validity.</summary>
    public static class cTelUtils
    {
        /// <summary>
        /// Keys are upper case, and lookups upper-case the given code. US and CA share 1.
        /// </summary>
        private static readonly Dictionary<string, string> s_dialCodes = new Dictionary<string, string>
        {
            { "GB", "44" }, { "IE", "353" }, { "US", "1" }, { "CA", "1" }, { "AU", "61" }, { "NZ", "64" },
            { "FR", "33" }, { "DE", "49" }, { "ES", "34" }, { "IT", "39" }, { "NL", "31" }, { "BE", "32" },
            { "PT", "351" }, { "ZA", "27" }, { "IN", "91" }, { "AE", "971" }, { "CH", "41" }, { "SE", "46" },
        };

        private static string StripFormatting(string number)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in number ?? "")
            {
                // A plus is kept only ahead of every digit; later ones are dropped.
                if (char.IsDigit(c) || (c == '+' && sb.Length == 0)) sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>Puts a number into "+" form: "00" becomes "+", a leading 0 takes the country's dialling code.</summary>
        public static string FormatWithPLUSPrefix(string number, string CountryCode)
        {
            string n = StripFormatting(number);
            if (n.StartsWith("+")) return n;
            // "0044 1632 960000" becomes "+441632960000".
            if (n.StartsWith("00")) return "+" + n.Substring(2);
            string dial;
            if (n.StartsWith("0") && CountryCode != null && s_dialCodes.TryGetValue(CountryCode.ToUpperInvariant(), out dial))
            {
                // The trunk 0 is replaced: "01632 960000" with GB gives "+441632960000".
                return "+" + dial + n.Substring(1);
            }
            // With no listed country or no leading 0, the result is digits only, without a plus.
            return n;
        }

        /// <summary>True for a number in "+" form, or plain digits, of 7 to 15 digits.</summary>
        public static bool IsValidTelNum(string number)
        {
            if (string.IsNullOrWhiteSpace(number) || !HasOnlyNumberChars(number)) return false;
            // Only digits count: "+44 (1632) 960000" has 12.
            int digits = StripFormatting(number).TrimStart('+').Length;
            return digits >= 7 && digits <= 15;
        }

        private static bool HasOnlyNumberChars(string number)
        {
            foreach (char c in number)
            {
                if (!char.IsDigit(c) && c != '+' && c != ' ' && c != '-' && c != '(' && c != ')') return false;
            }
            return true;
        }

        /// <summary>True for a UK mobile: 07xxx xxxxxx, +447xxx xxxxxx or 447xxx xxxxxx.</summary>
        public static bool IsUKMobileNumber(string number, string CountryCode)
        {
            // A null number fails the character check and gives false.
            if (!HasOnlyNumberChars(number ?? "x")) return false;
            string n = StripFormatting(number).TrimStart('+');
            // A 00 prefix is dropped like the plus, so 0044… is read as 44….
            if (n.StartsWith("00")) n = n.Substring(2);
            // 447 followed by nine digits: "+447700900123" has 12.
            if (n.StartsWith("447")) return n.Length == 12;
            return n.StartsWith("07") && n.Length == 11;
        }
    }
}
