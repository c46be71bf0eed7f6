using System;
using System.Data;
using System.Globalization;
using System.Net;
using System.Text;
using ClinicOffice;
using CO_DB;
using Newtonsoft.Json.Linq;

namespace FenleRel
{
    /// <summary>
    /// The client of the Worldpay card terminal that frmWorldpayTerminal drives. The terminal is a device
    /// on the practice's network, reached at the address in the option WorldpayTerminalAddress: an order
    /// (sale or pre-auth) is posted to {address}/orders as JSON, a refund to {address}/refunds, a
    /// pre-auth is collected at {address}/orders/{order code}/capture, and {address}/status answers when
    /// the terminal is up. Its answer names the outcome (AUTHORISED or REFUSED), the order and
    /// authorisation codes, the card type, the ECI, CVC and AVS results and a refusal code and reason.
    /// Each sale and pre-auth is logged in pyworldpay_logs (the person's previous cards), a pre-auth
    /// also in paylog (pytran lists it until it is collected or removed).
    /// </summary>
    public partial class cWorldpay
    {
        public const string ADDRESS_OPTION = "WorldpayTerminalAddress";

        /// <summary>The terminal's answer to an order, refund or collection.</summary>
        public class CreateOrderResp
        {
            public bool Success;
            public bool ProcessedOk;
            public int ErrorCode;
            public string Message = "", AuthCode = "", CardType = "", ECI = "", CVVResult = "", AVSResult = "", OrderNum = "", Reference = "";
        }

        private string m_address = "";
        private CreateOrderResp m_last;

        /// <summary>The cardholder's e-mail address for the receipt: the person's.</summary>
        public string CardholderEmail { get; private set; } = "";

        /// <summary>Reads the terminal's address.</summary>
        public void Init()
        {
            m_address = Convert.ToString(SQL.Scalar("select value from options where name = {0}", CommandFlags.Parameters, ADDRESS_OPTION) ?? "").Trim().TrimEnd('/');
        }

        /// <summary>False when an address is set that is no address at all, so the terminal screen closes.</summary>
        public bool CheckPaymentConnection(frmWorldpayTerminal Terminal)
        {
            if (Terminal.PerID != null)
                CardholderEmail = SQL.Str("select coalesce(email, '') from per where id = {0}", CommandFlags.Parameters, Terminal.PerID.Value);
            return m_address == "" || Uri.IsWellFormedUriString(m_address, UriKind.Absolute);
        }

        public bool IsConfigured(long ClinicID)
        {
            return m_address != "";
        }

        /// <summary>Asks the terminal for its status; throws when it does not answer.</summary>
        public void TestSetup(long ClinicID)
        {
            using (var client = new WebClient())
                client.DownloadString(m_address + "/status");
        }

        public DataTable GetPreviousWorldpayTransactions(long PerID, bool FilterOutExpired)
        {
            DataTable tbl = SQL.Table("select pwld_id, paylog_id, pwld_dok, pwld_cardnum, pwld_cardtype, pwld_cardexpirydate, pwld_message, pwld_eci, " +
                "pwld_cvv_result, pwld_avs_result, pwld_order_code, pwld_refusal_code, pwld_refusal_reason, paylog_amount, pwld_dok as paylog_when_complete " +
                "from pyworldpay_logs where per_id = {0} and pwld_refusal_code = 0 and pwld_transaction_type in ('SALE', 'PREAUTH')" +
                (FilterOutExpired ? " and pwld_dok > now() - interval '13 months'" : "") + " order by pwld_dok desc", CommandFlags.Parameters, PerID);
            if (tbl.Rows.Count == 0)
                throw new Exception("Worldpay transactions do not exist.");
            return tbl;
        }

        public CreateOrderResp ProcessPayment(frmWorldpayTerminal Terminal, bool PreAuth = false)
        {
            CreateOrderResp resp = Post("/orders", Order(Terminal, PreAuth ? "PREAUTH" : "SALE"));
            Log(Terminal, PreAuth ? eCardTransactionType.PreAuth : eCardTransactionType.Sale, resp);
            if (PreAuth && resp.ProcessedOk)
                SQL.Execute("insert into paylog (provider, trans_type, amount, clinic_id, per_id, success, status_msg, auth_code, card_type, card_last4, transaction_id) " +
                    "values ('Worldpay', 'PreAuth', {0}, {1}, {2}, true, {3}, {4}, {5}, {6}, {7})", CommandFlags.Parameters, Terminal.Amount_Value, Terminal.ClinicID,
                    Terminal.PerID, resp.Message, resp.AuthCode, resp.CardType, Last4(Terminal), resp.OrderNum);
            return resp;
        }

        public CreateOrderResp ProcessRefund(frmWorldpayTerminal Terminal)
        {
            return Post("/refunds", Order(Terminal, "REFUND"));
        }

        public CreateOrderResp CollectPreAuth(frmWorldpayTerminal Terminal, long TranID)
        {
            string order = SQL.Str("select coalesce(transaction_id, '') from paylog where id = {0}", CommandFlags.Parameters, TranID);
            var body = new JObject { ["amount"] = MinorUnits(Terminal.Amount_Value), ["currency"] = "GBP" };
            CreateOrderResp resp = Post("/orders/" + Uri.EscapeDataString(order) + "/capture", body);
            if (resp.ProcessedOk)
                SQL.Execute("insert into paylog (provider, trans_type, amount, clinic_id, per_id, success, transaction_id, ref_paylog_id) " +
                    "values ('Worldpay', 'CollectPreAuth', {0}, {1}, {2}, true, {3}, {4})", CommandFlags.Parameters, Terminal.Amount_Value, Terminal.ClinicID, Terminal.PerID, order, TranID);
            return resp;
        }

        /// <summary>The reason the terminal gave for the last refusal with this code.</summary>
        public bool TryGetRefusalErrorCodes(int ErrorCode, out string Msg)
        {
            Msg = m_last != null && m_last.ErrorCode == ErrorCode ? m_last.Message : "";
            return ErrorCode != 0 && Msg != "";
        }

        public static string GetCardTransTypeDesc(eCardTransactionType TransType)
        {
            return TransType.ToString().ToUpperInvariant();
        }

        /// <summary>What the person owes (invoiced less paid).</summary>
        public static decimal GetFormattedCurrentClinicBalance(long PerID)
        {
            object bal = SQL.Scalar("select balance from person where per_id = {0}", CommandFlags.Parameters, PerID);
            return bal == null || bal == DBNull.Value ? 0 : Convert.ToDecimal(bal);
        }

        private static long MinorUnits(decimal Amount) { return (long)Math.Round(Amount * 100); }

        private static string Last4(frmWorldpayTerminal Terminal)
        {
            string num = Convert.ToString(Terminal.CardNum_Editor.EditValue).Replace(" ", "");
            return num.Length > 4 ? num.Substring(num.Length - 4) : num;
        }

        private static JObject Order(frmWorldpayTerminal Terminal, string Type)
        {
            return new JObject
            {
                ["type"] = Type,
                ["amount"] = MinorUnits(Terminal.Amount_Value),
                ["currency"] = "GBP",
                ["cardNumber"] = Convert.ToString(Terminal.CardNum_Editor.EditValue).Replace(" ", ""),
                ["expiryMonth"] = Terminal.ExpiryMonth_Value,
                ["expiryYear"] = Terminal.ExpiryYear_Value,
                ["cvc"] = Convert.ToString(Terminal.CVC_Editor.EditValue).Trim(),
                ["cardholderName"] = Terminal.Cardholder_Value,
                ["address"] = new JObject
                {
                    ["address1"] = Terminal.Address1_Value, ["address2"] = Terminal.Address2_Value, ["address3"] = Terminal.Address3_Value,
                    ["city"] = Terminal.TownCity_Value, ["county"] = Terminal.County_Value, ["postcode"] = Terminal.Postcode_Value,
                    ["countryCode"] = Terminal.CountryCode_Value
                }
            };
        }

        private CreateOrderResp Post(string Path, JObject Body)
        {
            string answer;
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                try { answer = client.UploadString(m_address + Path, Body.ToString()); }
                catch (WebException ex) when (ex.Response != null)
                {
                    using (var reader = new System.IO.StreamReader(ex.Response.GetResponseStream()))
                        answer = reader.ReadToEnd();
                }
            }
            JObject json = JObject.Parse(answer);
            string outcome = (string)json["outcome"] ?? "";
            m_last = new CreateOrderResp
            {
                Success = outcome != "",
                ProcessedOk = outcome == "AUTHORISED",
                ErrorCode = (int?)json["refusalCode"] ?? 0,
                Message = (string)json["refusalReason"] ?? outcome,
                AuthCode = (string)json["authCode"] ?? "",
                CardType = (string)json["cardType"] ?? "",
                ECI = (string)json["eci"] ?? "",
                CVVResult = (string)json["cvcResult"] ?? "",
                AVSResult = (string)json["avsResult"] ?? "",
                OrderNum = (string)json["orderCode"] ?? "",
                Reference = (string)json["orderCode"] ?? ""
            };
            return m_last;
        }

        // A sale or pre-auth in the terminal's log: the person's previous cards are read from it.
        private static void Log(frmWorldpayTerminal Terminal, eCardTransactionType TransType, CreateOrderResp Resp)
        {
            SQL.Execute("insert into pyworldpay_logs (user_id, per_id, clinic_id, pwld_cardholder, pwld_cardnum, pwld_cardexpirydate, pwld_cardtype, " +
                "pwld_transaction_amount, pwld_transaction_type, paylog_amount, paylog_payment_method, paylog_result_code, paylog_result_msg, pwld_message, pwld_eci, " +
                "pwld_cvv_result, pwld_avs_result, pwld_order_code, pwld_refusal_code, pwld_refusal_reason) values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {7}, " +
                "'Worldpay', {9}, {10}, {11}, {12}, {13}, {14}, {15}, {9}, {11})", CommandFlags.Parameters,
                ZenleVo.cMisc.LastLoggedOnStaffID, Terminal.PerID, Terminal.ClinicID, Terminal.Cardholder_Value,
                Convert.ToString(Terminal.CardNum_Editor.EditValue).Replace(" ", ""), Convert.ToString(Terminal.ExpiryDate_Editor.EditValue), Resp.CardType,
                Terminal.Amount_Value, GetCardTransTypeDesc(TransType), Resp.ErrorCode, Resp.Success.ToString(), Resp.Message, Resp.ECI, Resp.CVVResult,
                Resp.AVSResult, Resp.OrderNum);
        }
    }
}
