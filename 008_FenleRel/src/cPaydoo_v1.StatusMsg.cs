/*
 * Builds a one-line message from a dynamic payment-status response: the title-cased transaction
 * state, then the first status entry's description when the state isn't success, then that entry's
 * code.
 */
using System.Web;
using RestSharp;
using RestSharp.Authenticators;
using ZenleVo;
using ThePaymentGatewayPublicShared;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace FenleRel
{
    public partial class cPaydoo_v1
    {
        private string BuildStatusMsg(dynamic d)
        {
            // A null response returns the fallback text before any payment field is read.
            if (d == null) return "Unable to Retrieve Status";
            bool bSuccess = false;

            string sMessage;

            if (d.payment.transaction_state != null)
            {
                // Only an exact "success" state leaves out the description.
                bSuccess = (d.payment.transaction_state == "success");
                sMessage = cString.StrTitleCase(cDBFuncs.ToString(d.payment.transaction_state));
            }
            else
            {
                sMessage = "Unable to Retrieve Status";
            }
            // Only the first status entry is used. For example, a non-success state with
            // description "Declined" and code "05" gives a message ending " - Declined (Code:
            // 05)".
            if (d.payment.statuses.status != null && d.payment.statuses.status.Count > 0)
            {
                if (!bSuccess)
                {
                    string sDescription = d.payment.statuses.status[0].description;
                    sMessage = sMessage + " - " + sDescription;
                }
                string sCode = d.payment.statuses.status[0].code;
                sMessage = sMessage + " (Code: " + sCode + ")";
            }

            return sMessage;
        }
    }
}
