/*
 * Gives the payment gateway client inherited from cIngenium its server list for a second provider,
 * in the same way as the Cardsave class. This class declares its own static GatewayURLFormat, and
 * every call reads it, so a change affects later requests here and leaves the other provider
 * alone.
 */
using System.Windows.Forms;
using ThePaymentGateway;
using Newtonsoft.Json;
using System.Dynamic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using Microsoft.CSharp.RuntimeBinder;
using SDKGateway = ThePaymentGateway.PaymentSystem;
using ZenleVo;

namespace FenleRel {
    public class cIngenium_Paymentsense : cIngenium {
        /// <summary>The gateway's entry points (a setting); {0} is the server number 1, 2 or 3.</summary>
        public static string GatewayURLFormat { get; set; } = "https://gw{0}.paymentsensegateway.com:4430";

        /// <summary>
        /// Returns a new list of three entry points on every call, with server numbers 1, 2 and 3
        /// put into the {0} placeholder.
        /// </summary>
        protected override ThePaymentGateway.PaymentSystem.RequestGatewayEntryPointList GetGatewayEntryPointList() {
            SDKGateway.RequestGatewayEntryPointList rc = new ThePaymentGateway.PaymentSystem.RequestGatewayEntryPointList();
            // As in the Cardsave list, the second arguments are 100, 200 and 300 in server order,
            // and each third argument is 2.
            rc.Add(new ThePaymentGateway.PaymentSystem.RequestGatewayEntryPoint(string.Format(GatewayURLFormat, 1), 100, 2));
            rc.Add(new ThePaymentGateway.PaymentSystem.RequestGatewayEntryPoint(string.Format(GatewayURLFormat, 2), 200, 2));
            rc.Add(new ThePaymentGateway.PaymentSystem.RequestGatewayEntryPoint(string.Format(GatewayURLFormat, 3), 300, 2));
            return rc;
        }
    }
}
