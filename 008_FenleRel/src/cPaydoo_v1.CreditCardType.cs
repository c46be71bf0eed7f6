using System.CodeDom;
using RestSharp;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using ZenleVo;
using Newtonsoft.Json;
using Formatting = Newtonsoft.Json.Formatting;
using Parameter = RestSharp.Parameter;
using RestClient = RestSharp.RestClient;

namespace FenleRel
{
    public partial class cPaydoo_v1
    {
        /// <summary>
        /// Values are implicit, counting from zero in declaration order, so inserting or reordering
        /// members changes the number any stored or serialized value maps to.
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
            /// <summary>
            /// Marks a card number that could not be parsed into a recognisable format, kept apart
            /// from Unknown.
            /// </summary>
            NotFormatted,
            Unknown
        }
    }
}
