/*
 * Defines the contract for a card-terminal payment client: host, username and key settings,
 * read-only views of the last request and response, events for notifications, finished
 * transactions, signature checks and exceptions, and calls that list terminals, run, cancel or
 * sign off transactions and fetch reports.
 */
using RestSharp;
using System.Collections.Generic;
using ThePaymentGatewayPublicShared.TheAPI;
using ThePaymentGatewayPublicShared.TheAPI.Responses;
using ThePaymentGatewayPublicShared.TheMerchantSetup.Structs;

namespace FenleRel
{
    public interface IPaymentsense 
    {
        /*Payments*/
        string HostAddress { get; set; }
        string Username { get; set; }
        string APIKey { get; set; }
        /// <summary>
        /// These members are read-only and let callers inspect the most recent exchange.
        /// </summary>
        string LastRequestAsString { get; }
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
        /// When no currency is given, GBP is used; CNP and AuthCode default to null.
        /// </summary>
        TransactionsResponse StartTransaction(string TID, int Amount, ePSTransactionType TransactionType, ePSCurrency Currency = ePSCurrency.GBP, bool? CNP = null, string AuthCode = null);
        bool CancelTransaction(string TID, string RequestID);
        bool VerifySignature(string TID, string RequestID, bool Accepted);
        List<cPaymentsensePDQ.TransactionDetails> GetTransactions(string TID);
        TransactionsResponse RequestReport(string TID, string ReportType);
        /// <summary>
        /// Unlike RequestReport, this returns the report content as a plain string.
        /// </summary>
        string RequestReportData(string TID, string RequestID);
    }
}
