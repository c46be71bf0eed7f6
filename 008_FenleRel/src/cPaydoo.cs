/*
 * Runs four kinds of operation that refer to an earlier transaction: refund, referenced sale,
 * referenced pre-authorization and pre-authorization capture. Each passes its amount, previous
 * transaction ID and card token unchanged to ProcessReferencedTransaction, adds its own operation
 * name and returns that call's cPaydooResult as is.
 */
using System.Drawing.Imaging;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Resources;
using Newtonsoft.Json;
using RestSharp;
using ZenleVo;
using System.Net.Mail;
using ThePaymentGatewayPublicShared;

namespace FenleRel
{
    public partial class cPaydoo
    {
        public cPaydooResult ProcessRefund(decimal Value, string PrevTransactionID, string CardTokenID)
        {
            // The operation name is the only argument that differs between these four methods.
            var result = ProcessReferencedTransaction("refund-purchase", Value, PrevTransactionID, CardTokenID);
            return result;
        }

        public cPaydooResult ProcessSaleByRef(decimal Value, string PrevTransactionID, string CardTokenID)
        {
            // Same arguments as a refund, sent under the "referenced-purchase" name.
            var result = ProcessReferencedTransaction("referenced-purchase", Value, PrevTransactionID, CardTokenID);
            return result;
        }

        public cPaydooResult ProcessPreAuthByRef(decimal Value, string PrevTransactionID, string CardTokenID)
        {
            var result = ProcessReferencedTransaction("referenced-authorization", Value, PrevTransactionID, CardTokenID);
            return result;
        }

        public cPaydooResult ProcessCapturePreAuthByRef(decimal Value, string PrevTransactionID, string CardTokenID)
        {
            // Sent under the "capture-authorization" name, with the same arguments as the methods
            // above.
            var result = ProcessReferencedTransaction("capture-authorization", Value, PrevTransactionID, CardTokenID);
            return result;
        }
    }
}
