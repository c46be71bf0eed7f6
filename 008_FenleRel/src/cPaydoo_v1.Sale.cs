/*
 * Reads the card type from a dynamic JSON reply and starts sale or pre-authorization transactions
 * through ProcessTransaction.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZenleVo;
using RestSharp;
namespace FenleRel
{
    public partial class cPaydoo_v1
    {
        private string GetCardTypeFromJSON(dynamic d)
        {
            // Yields null unless every level down to card_type exists; otherwise underscores
            // become hyphens, so a_b becomes a-b.
            if (d != null && d.payment != null && d.payment.card != null && d.payment.card.card_type != null) { return cDBFuncs.ToString(d.payment.card.card_type).Replace('_', '-'); } else { return null; }
        }
        public cPaydoo_v1_Result ProcessSale(decimal Value)
        {
            return ProcessTransaction("purchase", Value);
        }
        public cPaydoo_v1_Result ProcessPreAuth(decimal Value)
        {
            return ProcessTransaction("authorization", Value);
        }
    }
}
