using System.Text.RegularExpressions;

namespace FenleRel
{
    public partial class cPaydoo_v1
    {
        /// <summary>Base address of the live Paydoo REST API (requests go to PAYDOO_URL + "/payments").</summary>
        public static string PAYDOO_URL { get; set; } = "https://api.paydoo.com/engine/rest";

        /// <summary>Base address of the Paydoo test API, used when TestMode is set.</summary>
        public static string PAYDOO_TEST_URL { get; set; } = "https://api-test.paydoo.com/engine/rest";

        // Card number patterns (issuer prefixes and lengths), checked in this order.
        private static readonly (CreditCardType Type, string Pattern)[] s_cardPatterns =
        {
            (CreditCardType.Amex, "^3[47][0-9]{13}$"),
            (CreditCardType.BCGlobal, "^(6541|6556)[0-9]{12}$"),
            (CreditCardType.CarteBlanch, "^389[0-9]{11}$"),
            (CreditCardType.DinersClub, "^3(0[0-5]|[68][0-9])[0-9]{11}$"),
            (CreditCardType.Discover, "^(6011[0-9]{12}|64[4-9][0-9]{13}|65[0-9]{14})$"),
            (CreditCardType.InstaPaymentCard, "^63[7-9][0-9]{13}$"),
            (CreditCardType.JCBCard, "^(2131|1800|35[0-9]{3})[0-9]{11}$"),
            (CreditCardType.KoreanLocal, "^9[0-9]{15}$"),
            (CreditCardType.Solo, "^(6334|6767)([0-9]{12}|[0-9]{14,15})$"),
            (CreditCardType.SwitchCard, "^(4903|4905|4911|4936|6333|6759)([0-9]{12}|[0-9]{14,15})$|^(564182|633110)([0-9]{10}|[0-9]{12,13})$"),
            (CreditCardType.LaserCard, "^(6304|6706|6709|6771)[0-9]{12,15}$"),
            (CreditCardType.Maestro, "^(5018|5020|5038|6304|6759|676[1-3])[0-9]{8,15}$"),
            (CreditCardType.MasterCard, "^(5[1-5][0-9]{14}|2(22[1-9][0-9]{12}|2[3-9][0-9]{13}|[3-6][0-9]{14}|7[01][0-9]{13}|720[0-9]{12}))$"),
            (CreditCardType.UnionPay, "^62[0-9]{14,17}$"),
            (CreditCardType.Visa, "^4[0-9]{12}([0-9]{3})?$"),
        };

        /// <summary>The card scheme of CardNumber (spaces and dashes ignored); NotFormatted where it is not all digits.</summary>
        private CreditCardType CalcCardType()
        {
            string number = (CardNumber ?? "").Replace(" ", "").Replace("-", "");
            if (!Regex.IsMatch(number, "^[0-9]+$")) return CreditCardType.NotFormatted;
            foreach (var p in s_cardPatterns)
            {
                if (Regex.IsMatch(number, p.Pattern)) return p.Type;
            }
            return CreditCardType.Unknown;
        }
    }
}
