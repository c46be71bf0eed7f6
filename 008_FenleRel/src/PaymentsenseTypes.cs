// The terminal interfaces name these types at the top level; their classes are the ones nested
// in cPaymentsensePDQ.
global using Terminal = FenleRel.cPaymentsensePDQ.Terminal;
global using TransactionsResponse = FenleRel.cPaymentsensePDQ.TransactionsResponse;
// (FenleRel.TransactionDetails is the DOJO terminal's answer, cDOJOPDQ.cs; the Paymentsense one is named in full.)

using System;

namespace FenleRel
{
    public delegate void del_OnGotNotificationMsg(object Sender, string Msg);
    public delegate void del_OnTransactionFinished(object Sender, cPaymentsensePDQ.TransactionDetails TransDetails);
    public delegate void del_OnConfirmSignature(object Sender);
    public delegate void del_OnException(object Sender, Exception E);

    /// <summary>The Connect-E payment reply, as cPS_ConnectE reads it.</summary>
    [Serializable]
    public class cPaySense_ConnectE_PaymentInfo : ConnectE_PaymentInfo { }

    /// <summary>The Connect-E cross-reference payment reply, as cPS_ConnectE reads it.</summary>
    [Serializable]
    public class cPaySense_ConnectE_CrossRefResult : ConnectE_CrossRefResult { }
}
