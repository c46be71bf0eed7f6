// Stand-in for the licence server, an outside service that is not rebuilt. It listens on an address of
// this machine and answers every call of every operation with a SOAP fault that refuses it: it makes no
// key, and no licence check passes through it.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace LicenseServer
{
    public sealed class LicenseServerStandIn : IDisposable
    {
        public const string Refusal = "The licence server refuses this call.";

        private readonly HttpListener m_listener = new HttpListener();
        /// <summary>The address served, ending in a slash.</summary>
        public readonly string Url;
        /// <summary>How many calls have been refused.</summary>
        public int Calls;

        public LicenseServerStandIn(string Url)
        {
            this.Url = Url.EndsWith("/") ? Url : Url + "/";
            m_listener.Prefixes.Add(this.Url);
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext c = m_listener.GetContext();
                    new StreamReader(c.Request.InputStream).ReadToEnd();
                    Interlocked.Increment(ref Calls);
                    byte[] fault = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><s:Fault>" +
                        "<faultcode>s:Client</faultcode><faultstring xml:lang=\"en-GB\">" + Refusal + "</faultstring></s:Fault></s:Body></s:Envelope>");
                    c.Response.StatusCode = 500;
                    c.Response.ContentType = "text/xml; charset=utf-8";
                    c.Response.ContentLength64 = fault.Length;
                    c.Response.OutputStream.Write(fault, 0, fault.Length);
                    c.Response.Close();
                }
            }
            catch (Exception) { } // stopped
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        /// <summary>
        /// Serves the address given (default http://localhost:8733/LicenseServer/) until Enter is pressed.
        /// </summary>
        public static void Main(string[] args)
        {
            using (var server = new LicenseServerStandIn(args.Length > 0 ? args[0] : "http://localhost:8733/LicenseServer/"))
            {
                Console.WriteLine("Licence server stand-in at " + server.Url + ": every call is refused. Enter stops it.");
                Console.ReadLine();
            }
        }
    }
}
