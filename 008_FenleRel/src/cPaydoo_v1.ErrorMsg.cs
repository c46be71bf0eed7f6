/*
 * Turns the last REST response held in m_lastResponse, plus an optional parsed payment JSON
 * object, into one readable error text: the status code, then any description and transport error,
 * then the transaction state and first payment status.
 */
using System;
using ThePaymentGatewayPublicShared;
using Newtonsoft.Json;
using RestSharp;
using FenleRel; // Paydoo
using System.Runtime.CompilerServices;

namespace FenleRel // Paydoo
{
    public partial class cPaydoo_v1 // Paydoo
    {
        private string BuildErrorMsg(dynamic d)
        {
            string sResult = "REST StatusCode: " + m_lastResponse.StatusCode.ToString();
            if (string.IsNullOrEmpty(m_lastResponse.StatusDescription) == false)
            {
                // The description is added only when it differs from the status code's text, so a
                // code of NotFound described as "NotFound" is not repeated.
                if (m_lastResponse.StatusCode.ToString() != m_lastResponse.StatusDescription.ToString())
                {
                    sResult += " (" + m_lastResponse.StatusDescription.ToString() + ")";
                }
            }
            if (string.IsNullOrEmpty(m_lastResponse.ErrorMessage) == false)
            {
                sResult += " - " + m_lastResponse.ErrorMessage;
            }
            if (d != null)
            {
                sResult += Environment.NewLine;
                // A missing transaction_state shows as "<null>" rather than an empty value.
                sResult += "Transaction State: " + (d.payment.transaction_state ?? "<null>");
                sResult += Environment.NewLine;
                if (d.payment.statuses.status == null || d.payment.statuses.status.Count == 0)
                {
                    sResult += "Unable to parse JSON to retrieve status details";
                }
                else
                {
                    // Only the first status entry is reported; any later entries are left out.
                    string sCode = d.payment.statuses.status[0].code;
                    string sDescription = d.payment.statuses.status[0].description;
                    string sSeverity = d.payment.statuses.status[0].severity;
                    sResult = sResult + "Status Code: " + sCode + " - " + sDescription + " [Severity: " + sSeverity + "]";
                }
            }
            return sResult;
        }
    }
}
