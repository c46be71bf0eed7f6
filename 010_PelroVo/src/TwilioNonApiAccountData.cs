using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

namespace PelroVo
{
    public class TwilioNonApiAccountData
    {
        /// <summary>
        /// Written only by Load after a successful parse, so it stays 0 until then.
        /// </summary>
        private decimal _accountBalance;

        private delegate void GetResponse(HttpWebResponse response);

        /// <summary>
        /// One container for the whole session: the redirect walk, the credential post and the
        /// final page fetch all read and write it.
        /// </summary>
        private CookieContainer cookieJar = new CookieContainer();

        private delegate void ReadDocument(XmlDocument doc);

        /// <summary>
        /// Picks the scheme used by Domain.
        /// </summary>
        private bool useSecure = true;

        private string domain = "www.twilio.com";

        private string urlLoginPage = "/user/account/";

        private string urlIndexPage = "/index";

        /// <summary>
        /// GetLoginUrl overwrites this with each redirect target, so after login it holds the last
        /// URL visited.
        /// </summary>
        private string urlLogin = "";

        private string urlPage1 = "";

        private string urlPage2 = "";

        /// <summary>
        /// Scraped by GetDashboard and must be set before CreatePage1Request builds the form body.
        /// </summary>
        private string CSRFValue = "";

        private string userid = "";

        private string password = "";

        /// <summary>
        /// Filled by GetLoginUrl with the body of the last response and read by GetDashboard.
        /// </summary>
        private string htmlLoginPage = "";

        private string acceptText =
            "application/xaml+xml, application/vnd.ms-xpsdocument, application/x-ms-xbap, application/x-ms-application, */*";

        private string agentText = "TSL.NET";

        public TwilioNonApiAccountData(string UserID, string Password)
        {
            userid = UserID;
            password = Password;
            urlLogin = Domain + urlLoginPage;
        }

        /// <summary>
        /// Meaningful only after Load has returned an empty string.
        /// </summary>
        public decimal AccountBalance
        {
            get { return _accountBalance; }
        }

        /// <summary>
        /// Returns an empty string on success, or else an error message or exception text.
        /// </summary>
        public string Load()
        {
            // start a new session
            try
            {
                string pageHtml = GetDashboard();
                string StrBalance = "";

                // Pages shorter than 100 characters are taken to be one of GetDashboard's own
                // short error messages and are passed back unchanged.
                if (pageHtml.Length < 100)
                {
                    return pageHtml;
                }

                int stat = pageHtml.IndexOf("YOUR ACCOUNT BALANCE");
                // The test is <= 0, so a match at index 0 also counts as not found.
                if (stat <= 0)
                    return "could not find YOUR ACCOUNT BALANCE";

                // Example: "YOUR ACCOUNT BALANCE</b> $12.34</span>" is cut after "$" to
                // "12.34</span>". The next "<" is at index 5, giving "12.34".
                pageHtml = pageHtml.Substring(stat);

                stat = pageHtml.IndexOf("$");
                if (stat <= 0)
                    return "could not find $";
                pageHtml = pageHtml.Substring(stat + 1);

                stat = pageHtml.IndexOf("<");
                if (stat <= 0)
                    return "could not find trailing <";
                StrBalance = pageHtml.Substring(0, stat);

                // Parses with the current culture and NumberStyles.Number, so "1,234.56" is
                // accepted under en-US. Text that does not parse throws and ends in the catch
                // below.
                _accountBalance = decimal.Parse(StrBalance);
                return "";
            }
            catch (Exception e)
            {
                // Network and parse exceptions, including HTTP error statuses thrown inside
                // GetLoginUrl, come back as their message text.
                return e.Message;
            }
        }

        private string Domain
        {
            get { return (useSecure ? "https" : "http") + "://" + domain; }
        }

        private void OverrideCertificateValidation()
        {
            // Sets a process-wide callback, so it applies to every HTTPS request in the
            // application and not just this class.
            ServicePointManager.ServerCertificateValidationCallback =
                new RemoteCertificateValidationCallback(RemoteCertValidate);
        }

        private bool RemoteCertValidate(Object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            // Accepts a certificate only when there are no policy errors.
            return error == SslPolicyErrors.None;
        }

        /// <summary>
        /// Follows redirects by hand so the cookies from each hop land in the given container. It
        /// returns the final URL when that response is 200 OK, or an empty string otherwise.
        /// </summary>
        private string GetLoginUrl(CookieContainer cookies, string targetUrl)
        {
            int iterationCount = 1;
            const int MAX_REDIRECT_COUNT = 20;
            bool success = false;
            HttpWebResponse finalResponse = null;

            urlLogin = targetUrl;
            do
            {
                if (urlLogin.StartsWith("/"))
                {
                    urlLogin = Domain + urlLogin;
                }

                HttpWebRequest request = WebRequest.Create(urlLogin) as HttpWebRequest;
                request.CookieContainer = cookies;
                request.AllowAutoRedirect = false;
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;

                // Only 302 Found is followed, so any other status, including other 3xx codes, ends
                // the walk.
                if (response.StatusCode == HttpStatusCode.Found)
                {
                    urlLogin = response.Headers["Location"];
                }
                else
                {
                    success = response.StatusCode == HttpStatusCode.OK;
                    finalResponse = response;
                    break;
                }

                response.Close();
            } while (iterationCount++ <= MAX_REDIRECT_COUNT);

            // The body is stored even when the status was not OK.
            htmlLoginPage = GetResponseAsString(finalResponse);
            finalResponse.Close();

            if (!success)
            {
                return string.Empty;
            }

            return urlLogin;
        }

        private string GetDashboard()
        {
            OverrideCertificateValidation();

            // Without this the POST would send an Expect: 100-continue header and wait before
            // sending its body.
            ServicePointManager.Expect100Continue = false;
            HttpWebResponse finalResponse = null;

            string log_in_page = GetLoginUrl(cookieJar, "https://www.twilio.com/login");
            string pageHtml = htmlLoginPage; // Contains the login page
            
            // CRSF value needed to log in
            if (pageHtml.IndexOf("name=\"CSRF\" value=\"") > 0) 
            {
                // Takes the text between `name="CSRF" value="` and the next double quote.
                CSRFValue = StrGetBetween(pageHtml, "name=\"CSRF\" value=\"", "\"");
            }
            else
            {
                return "CRSF value not found";
            }
            urlPage1 = log_in_page;

            // Auto-redirect is off, so a successful login normally answers with a redirect whose
            // Location is read below.
            bool success = RequestPage1(out finalResponse); // Log in 
            string tmp = GetResponseAsString(finalResponse);
            // If the login form is still in the body, the credentials were most likely rejected.
            if (tmp.IndexOf("loginform") > -1)
                return ("Login may have failed");

            if (success)
                finalResponse.Close();
            else
                return ("Error in Login1");

            // Followed the redirect; new page is gotten.
            useSecure = true;
            // Location is assumed to be a path, so it is appended to Domain.
            urlPage2 = Domain + finalResponse.Headers["Location"];

            success = RequestPage2(out finalResponse);
            string strReturn = "";

            if (success)
            {
                strReturn = GetResponseAsString(finalResponse);
                finalResponse.Close();
            }
            else
            {
                return ("Error in Login2");
            }

            return strReturn;
        }

        private bool RequestLoginPage(out HttpWebResponse response)
        {
            return GetPage(CreateLoginPageRequest(), out response);
        }

        private bool RequestPage1(out HttpWebResponse response)
        {
            return GetPage(CreatePage1Request(), out response);
        }

        private bool RequestPage2(out HttpWebResponse response)
        {
            return GetPage(CreatePage2Request(), out response);
        }

        /// <summary>
        /// Returns true together with the response for HTTP error statuses as well, since a
        /// ProtocolError carries the server's response. True therefore does not mean 2xx. Other
        /// failures return false.
        /// </summary>
        private bool GetPage(HttpWebRequest request, out HttpWebResponse response)
        {
            response = null;

            try
            {
                response = (HttpWebResponse) request.GetResponse();
            }
            catch (WebException e)
            {
                if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    response = (HttpWebResponse) e.Response;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                if (response != null)
                {
                    response.Close();
                }

                return false;
            }

            return true;
        }

        private HttpWebRequest CreateLoginPageRequest()
        {
            HttpWebRequest request = (HttpWebRequest) WebRequest.Create(urlPage1);
            SetDefaults(request);
            request.Referer = Domain + urlIndexPage;

            return request;
        }

        /// <summary>
        /// The body is written to the request stream before returning, so the headers are fixed by
        /// the time the caller gets the request.
        /// </summary>
        private HttpWebRequest CreatePage1Request()
        {
            HttpWebRequest request = (HttpWebRequest) WebRequest.Create(urlPage1);

            SetDefaults(request);
            request.CookieContainer = cookieJar;
            request.Method = "POST";
            request.Referer = urlPage1;

            // form parameters
            NameValueCollection formFields = new NameValueCollection();
            formFields.Add("CSRF", CSRFValue);
            formFields.Add("email", userid);
            formFields.Add("password", password);

            StringBuilder formString = new StringBuilder();
            foreach (string key in formFields)
            {
                formString.Append(Uri.EscapeDataString(key) + "=" + Uri.EscapeDataString(formFields[key] ?? "") + "&");
            }

            // Drops the trailing "&", giving "CSRF=...&email=...&password=...".
            byte[] formData = Encoding.UTF8.GetBytes(formString.ToString().TrimEnd('&'));
            // ContentLength has to be set before GetRequestStream is called.
            request.ContentLength = formData.Length;

            Stream requestStream = request.GetRequestStream();
            requestStream.Write(formData, 0, formData.Length);
            requestStream.Close();
            return request;
        }

        private HttpWebRequest CreatePage2Request()
        {
            HttpWebRequest request = (HttpWebRequest) WebRequest.Create(urlPage2);
            SetDefaults(request);
            request.Referer = urlPage1;
            request.CookieContainer = cookieJar;
            return request;
        }

        // all requests require the same defaults
        private void SetDefaults(HttpWebRequest request)
        {
            // Redirects are left to the caller so it can read the Location headers itself.
            request.AllowAutoRedirect = false;
            request.Accept = acceptText;
            request.ContentType = "application/x-www-form-urlencoded";
            request.KeepAlive = true;
            request.Headers.Set(HttpRequestHeader.AcceptLanguage, "en-us");
            request.UserAgent = agentText;
            // With decompression on, GetResponseAsString receives plain text even when the server
            // sends gzip.
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            request.Headers.Set(HttpRequestHeader.AcceptEncoding, "gzip, deflate");
            request.Headers.Set(HttpRequestHeader.CacheControl, "no-cache");
        }

        private string GetResponseAsString(HttpWebResponse response)
        {
            // Always decodes as UTF-8, whatever charset the response declares.
            return new StreamReader(response.GetResponseStream(), Encoding.UTF8).ReadToEnd();
        }

        /// <summary>
        /// Returns the text from StIdx up to, but not including, the first character found in Fin,
        /// or up to the end of the string if none is found.
        /// </summary>
        public static string StrGetBetween(string Src, int StIdx, char[] Fin)
        {
            if (StIdx < 0) { return ""; }
            int Fe;
            bool FinF = false;
            for (Fe = StIdx; Fe < Src.Length && !FinF; Fe++)
            {
                foreach (char k in Fin)
                {
                    if (Src[Fe] == k)
                    {
                        // Cancels the loop's own Fe++. Example: for "abc;def", StIdx 0 and Fin
                        // {';'}, Fe stops at 3 and the result is Substring(0, 3) = "abc".
                        Fe--;
                        FinF = true;
                        break;
                    }
                }
            }
            return Src.Substring(StIdx, Fe - StIdx);	// Return substring EndIdx - StartIdx
        }

        public static string StrGetBetween(string Src, string St, char[] Fin)
        {

            // The search ignores case under the current culture, and the result starts just after
            // the marker.
            int Fi = Src.IndexOf(St, StringComparison.CurrentCultureIgnoreCase);	// Get Index of St
            if (Fi == -1) { return ""; }											// Return Nothing If Not Found
            Fi = Fi + St.Length;													// Search After 
            return StrGetBetween(Src, Fi, Fin);
        }

        public static string StrGetBetween(string Src, string St, string Fin)
        {

            int Fi = Src.IndexOf(St, StringComparison.CurrentCultureIgnoreCase);	// Get Index of St
            if (Fi == -1) { return ""; }											// Return Nothing If Not Found
            Fi = Fi + St.Length;													// Move After St
            // The end marker is searched for only from the start position onward, so an earlier
            // occurrence is ignored.
            int FinI = Src.IndexOf(Fin, Fi, StringComparison.CurrentCultureIgnoreCase);			// From Start Idx search to Find Idx 
            if (FinI == -1) { return Src.Substring(Fi, Src.Length - Fi); }			// If Find Idx Is Not Found, User Wants the Remaining Text
            return Src.Substring(Fi, FinI - Fi);	// Return substring EndIdx - StartIdx
        }

        /// <summary>
        /// Ends at a fixed index instead of a marker, and returns an empty string when the start
        /// marker ends at or past FinIdx.
        /// </summary>
        public static string StrGetBetween(string Src, string St, int FinIdx)
        {
            int Fi = Src.IndexOf(St, StringComparison.CurrentCultureIgnoreCase);	// Get Index of St
            if (Fi == -1) { return ""; }											// Return Nothing If Not Found
            Fi = Fi + St.Length;													// Move After St
            if (Fi >= FinIdx) { return ""; }										// If Start After End, Return Empty
            return Src.Substring(Fi, FinIdx - Fi);									// Return substring EndIdx - StartIdx
        }
    }
}
