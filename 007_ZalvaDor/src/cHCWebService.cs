/*
 * Sends request XML to a web service proxy for three operations (bill submission, insurer listing
 * and bill status) and turns each reply into a result code plus a list of error strings. Each
 * public call first resets the three shared fields, then calls the proxy, then has ParseXMLResult
 * read the reply's result and payload tags into those fields. Callers read the outcome through the
 * properties after a call, and each new call overwrites what the previous one left. Parsing uses
 * plain case-insensitive substring searches, not an XML parser.
 */
using System;
using System.Collections.Generic;
using ZalvaDor.uk.co.healthcode;

namespace ZalvaDor
{
    public class cHCWebService
    {
        #region [ Private memeber variables]
        /// <summary>
        /// Starts at Uninitialised (-100), so LastResultAsString reports an unspecified error
        /// before any call is made.
        /// </summary>
        private int m_lastResult = -100;
        private string m_lastXMLResult = "";
        private List<string> m_lastErrors = new List<string>();
        #endregion [ Private memeber variables]

        #region [ Public properties]
        public int LastResult
        {
            get
            {
                return m_lastResult;
            }
        }

        public string LastResultAsString
        {
            get
            {
                switch (m_lastResult)
                {
                    case (int)eServicesResult.Processed: return "Processed [0]";
                    case (int)eServicesResult.AcceptedForProcessing: return "Accepted for processing [1]";

                    case (int)eServicesResult.ERR_InvalidService: return "Invalid Service [-1]";
                    case (int)eServicesResult.ERR_InvalidSite: return "Invalid Site ID [-2]";
                    case (int)eServicesResult.ERR_InvalidUserNameSite: return "Invalid Username/Site ID [-3]";
                    case (int)eServicesResult.ERR_InvalidUserNamePassword: return "Invalid Username/Password [-4]";
                    case (int)eServicesResult.ERR_AccessDenied: return "Access Denied [-5]";
                    case (int)eServicesResult.ERR_ServiceUnavailable: return "Service Unavailable [-6]";
                    case (int)eServicesResult.ERR_InvalidProcessing: return "Invalid Request Format/Processing Error [-7]";
                    // Codes outside the enum, including Uninitialised, land here; for example,
                    // -100 gives "Unspecified Error Result [-100]".
                    default: return "Unspecified Error Result [" + m_lastResult.ToString() + "]";
                }
            }
        }

        public string LastXMLResult
        {
            get
            {
                return m_lastXMLResult;
            }
        }

        /// <summary>
        /// Hands out the same list instance each time, so a reference a caller keeps is cleared by
        /// the next call.
        /// </summary>
        public List<string> LastErrors
        {
            get
            {
                return m_lastErrors;
            }
        }
        #endregion [ Public properties]

        #region [ Public Operations Implementation]
        public bool SubmitBill(string XML)
        {
            // The reset comes first so that, if the proxy throws, the result stays at -100 and no
            // errors from an earlier call remain.
            m_lastResult = (int)eServicesResult.Uninitialised;
            m_lastXMLResult = "";
            m_lastErrors.Clear();
            try
            {
                using (HCWebServices hcw = new HCWebServices())
                {
                    m_lastXMLResult = hcw.submitBill(XML);
                    ParseXMLResult();
                    // Both conditions must hold: a non-negative code (0 Processed, 1 Accepted) and
                    // no ErrorCode entries in the payload.
                    return ((LastResult >= 0) && (m_lastErrors.Count == 0));
                }
            }
            catch (Exception ex)
            {
                // Transport or parse failures become a single "TypeName: message" entry, and the
                // method returns false.
                m_lastErrors.Add(ex.GetType().Name + ": " + ex.Message);
                return false;
            }
        }

        public bool ListInsurers(string XML)
        {
            m_lastResult = (int)eServicesResult.Uninitialised;
            m_lastXMLResult = "";
            m_lastErrors.Clear();
            try
            {
                using (HCWebServices hcw = new HCWebServices())
                {
                    m_lastXMLResult = hcw.listInsurers(XML);
                    ParseXMLResult();
                    return ((LastResult >= 0) && (m_lastErrors.Count == 0));
                }
            }
            catch (Exception ex)
            {
                m_lastErrors.Add(ex.GetType().Name + ": " + ex.Message);
                return false;
            }
        }

        public bool BillStatus(string XML)
        {
            m_lastResult = (int)eServicesResult.Uninitialised;
            m_lastXMLResult = "";
            m_lastErrors.Clear();
            try
            {
                using (HCWebServices hcw = new HCWebServices())
                {
                    m_lastXMLResult = hcw.billStatus(XML);
                    ParseXMLResult();
                    return ((LastResult >= 0) && (m_lastErrors.Count == 0));
                }
            }
            catch (Exception ex)
            {
                m_lastErrors.Add(ex.GetType().Name + ": " + ex.Message);
                return false;
            }
        }
        #endregion [ Public Operations Implementation]

        #region [ Result Parsing Helpers]
        private void ParseXMLResult()
        {
            // When the result tag is missing, the empty string fails Convert.ToInt32 and ToInt
            // gives -100, so the call reports failure.
            m_lastResult = ToInt(StrGetBetween(m_lastXMLResult, "<result>", "</result>"));

            string ErrorPayloadStr = StrGetBetween(m_lastXMLResult, "<payload>", "</payload>");

            string ErrorCode = "";
            string ErrorMessage = "";

            ErrorCode = StrGetBetween(ErrorPayloadStr, "<ErrorCode>", "</ErrorCode>");
            ErrorMessage = StrGetBetween(ErrorPayloadStr, "<ErrorMessage>", "</ErrorMessage>");

            // Each pass records the first ErrorCode/ErrorMessage pair, then drops the text through
            // the first closing ErrorMessage tag, so the next search finds the following pair; the
            // loop ends when no ErrorCode is left.
            while (ErrorCode != "")
            {
                // Line breaks inside the message become spaces, so each error stays on one line.
                LastErrors.Add(ErrorCode + ": " + ErrorMessage.Replace('\r', ' ').Replace('\n', ' '));
                int CodeLen = ErrorPayloadStr.IndexOf("</ErrorMessage>", StringComparison.CurrentCultureIgnoreCase) + ("</ErrorMessage>").Length;
                if (CodeLen > 0) ErrorPayloadStr = ErrorPayloadStr.Remove(0, CodeLen);
                ErrorCode = StrGetBetween(ErrorPayloadStr, "<ErrorCode>", "</ErrorCode>");
                ErrorMessage = StrGetBetween(ErrorPayloadStr, "<ErrorMessage>", "</ErrorMessage>");
            }
        }
        #endregion [ Result Parsing Helpers]

        #region [ Private Helpers]
        private static string StrGetBetween(string Src, int StIdx, char[] Fin)
        {
            if (StIdx < 0) return ("");
            int ei = StIdx;

            bool b = false;
            // On a match, ei is stepped back and the loop's increment moves it forward again,
            // leaving ei at the matching character; for "ab;c" from 0 with Fin {';'} this returns
            // "ab". With no match, it returns the rest of Src.
            for (; ei < Src.Length && !b; ei++)
            {
                foreach (char c in Fin)
                {
                    if (Src[ei] == c)
                    {
                        ei--;
                        b = true;
                        break;
                    }
                }
            }
            return (Src.Substring(StIdx, ei - StIdx));
        }

        private static string StrGetBetween(string Src, string St, char[] Fin)
        {
            int si = Src.IndexOf(St, StringComparison.CurrentCultureIgnoreCase);
            if (si == -1) return ("");
            si += St.Length;

            return StrGetBetween(Src, si, Fin);
        }

        private static string StrGetBetween(string Src, string St, string Fin)
        {
            int si = Src.IndexOf(St, StringComparison.CurrentCultureIgnoreCase);
            if (si == -1) return ("");
            si += St.Length;
            int ei = Src.IndexOf(Fin, si, StringComparison.CurrentCultureIgnoreCase);
            // A missing end marker returns everything after the start marker rather than "".
            if (ei == -1) return (Src.Substring(si, Src.Length - si));

            return (Src.Substring(si, ei - si));
        }

        private static string StrGetBetween(string Src, string St, int FinIdx)
        {
            int si = Src.IndexOf(St, StringComparison.CurrentCultureIgnoreCase);
            if (si == -1) return ("");
            si += St.Length;
            // Returns "" when the start marker ends at or past FinIdx, so the length passed to
            // Substring is never negative.
            if (si >= FinIdx) return ("");
            return (Src.Substring(si, FinIdx - si));
        }

        private static int ToInt(object obj)
        {
            // Null, DBNull and any value Convert.ToInt32 rejects all map to Uninitialised (-100),
            // which the callers treat as failure.
            if (obj == null || obj is System.DBNull)
                return (int)eServicesResult.Uninitialised;
            try
            {
                return Convert.ToInt32(obj);
            }
            catch (Exception)
            {
                return (int)eServicesResult.Uninitialised;
            }
        }
        #endregion [ Private Helpers]
    }
}
