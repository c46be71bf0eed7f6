/*
 * Opens a client for the SMS server and, for as long as the wrapper lives, replaces the
 * process-wide WebRequest.DefaultWebProxy with the given proxy. Dispose closes the client and puts
 * the saved proxy back, so callers hold the wrapper in a using block around each call.
 */
using System;
using PelroVo.SMSServer;

namespace PelroVo
{
    internal class SMSClientWrapper: IDisposable
    {
        private SMSServerClient m_client;
        internal SMSServerClient Client { get { return m_client; } }

        private System.Net.IWebProxy m_proxyBackup = System.Net.WebRequest.DefaultWebProxy;

        internal SMSClientWrapper(System.Net.IWebProxy aProxy)
        {
            // An address starting "https:" gets a binding with transport security, and any other
            // address gets none.
            m_client = String.IsNullOrEmpty(cMySMSService.ServerAddress) ? new SMSServerClient()
                : new SMSServerClient(new System.ServiceModel.BasicHttpBinding(cMySMSService.ServerAddress.StartsWith("https:") ? System.ServiceModel.BasicHttpSecurityMode.Transport : System.ServiceModel.BasicHttpSecurityMode.None),
                                      new System.ServiceModel.EndpointAddress(cMySMSService.ServerAddress));
            this.m_proxyBackup = System.Net.WebRequest.DefaultWebProxy;
            System.Net.WebRequest.DefaultWebProxy = aProxy;
        }

        public void Dispose()
        {
            try
            {
                m_client.Close();
            }
            finally
            {
                m_client = null;        // release
                // This runs in finally, so the saved proxy comes back even when Close throws.
                System.Net.WebRequest.DefaultWebProxy = this.m_proxyBackup;
            }
        }
    }
}
