/*
 * Declares what a client of a card-terminal REST service offers: host and credential properties,
 * terminal lookup, starting and cancelling transactions, signature verification, transaction
 * listing and reports. Read-only properties expose the most recent request, response and user
 * message. Events carry notifications, finished transactions, signature confirmation and
 * exceptions back to the caller.
 */
using RestSharp;
using System.Collections.Generic;

namespace FenleRel
{
    public interface IPaymentsenseCONNECT
    {
        string HostAddress { get; set; }
        string Username { get; set; }
        string APIKey { get; set; }
        string LastRequestAsString { get;  }
        RestResponse LastResponse { get; }
        string LastResponseAsString { get; }
        string UserMessage { get; }

        event del_OnGotNotificationMsg OnGotNotificationMsg;
        event del_OnTransactionFinished OnTransactionFinished;
        event del_OnConfirmSignature OnConfirmSignature;
        event del_OnException OnException;

        ePSSignatureStatus AwaitingSignatureStatus { get; set; }
        List<Terminal> GetTerminals();

        Terminal GetTerminal(string TID);

        /// <summary>
        /// Only TID, Amount and TransactionType are required; Currency defaults to GBP, and CNP and
        /// AuthCode default to null.
        /// </summary>
        TransactionsResponse StartTransaction(string TID, int Amount, ePSTransactionType TransactionType, ePSCurrency Currency = ePSCurrency.GBP, bool? CNP = null, string AuthCode = null);


        bool CancelTransaction(string TID, string RequestID);


        /// <summary>
        /// Accepted carries the caller's decision on the signature for the transaction identified
        /// by RequestID on that terminal.
        /// </summary>
        bool VerifySignature(string TID, string RequestID, bool Accepted);


        List<cPaymentsensePDQ.TransactionDetails> GetTransactions(string TID);

        TransactionsResponse RequestReport(string TID, string ReportType);

        string RequestReportData(string TID, string RequestID);
    }
}
