/*
 * Adds to the partial cPaydoo class a nested enum naming card brands, plus two values for
 * unformatted or unrecognised cards.
 */
using RestSharp;
using Newtonsoft.Json;
using ZenleVo;
using System.Windows.Forms;

namespace FenleRel
{
    public partial class cPaydoo
    {
        /// <summary>
        /// Members take implicit values counting up from zero for Visa in declaration order, so
        /// inserting a member renumbers every later one.
        /// </summary>
        public enum CreditCardType
        {
            Visa,
            MasterCard,
            AmericanExpress,
            Discover,
            Amex,
            BCGlobal,
            CarteBlanch,
            DinersClub,
            InstaPaymentCard,
            JCBCard,
            KoreanLocal,
            LaserCard,
            Maestro,
            Solo,
            SwitchCard,
            UnionPay,
            NotFormatted,
            Unknown
        }
    }
}
