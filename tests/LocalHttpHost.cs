using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// A small HTTP stand-in on 127.0.0.1 for the tests: keeps every request it gets in Requests and answers
    /// each with reply(request) = (status, content type, body); a null content type or body sends none.
    /// </summary>
    sealed class LocalHttpHost : IDisposable
    {
        public sealed class Request { public string Method, Path, Query, Body; public NameValueCollection Headers; }

        readonly HttpListener m_listener = new HttpListener();
        readonly Func<Request, (int Status, string ContentType, string Body)> m_reply;
        /// <summary>The base address, http://127.0.0.1:port without a trailing slash.</summary>
        public readonly string Url;
        public readonly List<Request> Requests = new List<Request>();

        public LocalHttpHost(Func<Request, (int Status, string ContentType, string Body)> reply)
        {
            m_reply = reply;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_listener.Prefixes.Add(Url + "/");
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext c = m_listener.GetContext();
                    var r = new Request { Method = c.Request.HttpMethod, Path = c.Request.Url.AbsolutePath, Query = c.Request.Url.Query,
                                          Headers = c.Request.Headers, Body = new StreamReader(c.Request.InputStream).ReadToEnd() };
                    lock (Requests) Requests.Add(r);
                    var (status, type, body) = m_reply(r);
                    c.Response.StatusCode = status;
                    if (type != null) c.Response.ContentType = type;
                    if (body != null)
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(body);
                        c.Response.ContentLength64 = bytes.Length;
                        c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    c.Response.Close();
                }
            }
            catch (Exception) { } // stopped, or a reply threw: it answers no more
        }

        public void Dispose() { m_listener.Close(); }
    }
}
