// Stand-in for the e-sign server, an outside service that is not rebuilt. It listens on an address of this
// machine and answers the SOAP calls of the program's e-sign client: UploadJob keeps a job (a document sent for
// signature), GetPendingJobs lists the jobs of a web code, DeleteJob removes one (a job it does not hold is
// refused). Every other operation gets a SOAP fault. The jobs live in memory while it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ESignServer
{
    public sealed class ESignServerStandIn : IDisposable
    {
        public sealed class Job { public string JobCode, WebCode, Name, PerName; public long? PerID, StaffID; public DateTime Created; }

        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", Tempuri = "http://tempuri.org/";
        private readonly HttpListener m_listener = new HttpListener();
        /// <summary>The address served, ending in a slash.</summary>
        public readonly string Url;
        public readonly List<Job> Jobs = new List<Job>();

        public ESignServerStandIn(string Url)
        {
            this.Url = Url.EndsWith("/") ? Url : Url + "/";
            m_listener.Prefixes.Add(this.Url);
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            using (new ESignServerStandIn(args.Length > 0 ? args[0] : "http://127.0.0.1:8080/clinic_office/"))
                Thread.Sleep(Timeout.Infinite);
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext c = m_listener.GetContext();
                    string body;
                    try { body = Answer(c.Request.Headers["SOAPAction"], XDocument.Parse(new StreamReader(c.Request.InputStream).ReadToEnd())); }
                    catch (Exception x) { body = "<s:Fault><faultcode>s:Client</faultcode><faultstring>" + SecurityElement.Escape(x.Message) + "</faultstring></s:Fault>"; }
                    byte[] bytes = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + body + "</s:Body></s:Envelope>");
                    c.Response.StatusCode = body.StartsWith("<s:Fault>") ? 500 : 200;
                    c.Response.ContentType = "text/xml; charset=utf-8";
                    c.Response.ContentLength64 = bytes.Length;
                    c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    c.Response.Close();
                }
            }
            catch (Exception) { } // stopped
        }

        /// <summary>The reply's body for the operation named by the SOAP action; the job's fields come in the headers.</summary>
        private string Answer(string Action, XDocument Request)
        {
            XElement header = Request.Root.Element(Soap + "Header") ?? new XElement("none");
            Func<string, string> field = n => (string)header.Element(Tempuri + n) ?? "";
            Func<string, long?> id = n => long.TryParse(field(n), out long v) ? v : (long?)null;
            string operation = (Action ?? "").Trim('"').Split('/').Last();
            lock (Jobs)
                switch (operation)
                {
                    case "UploadJob":
                        Jobs.Add(new Job { JobCode = field("JobCode"), WebCode = field("WebCode"), Name = field("Name"), PerName = field("PerName"),
                            PerID = id("per_id"), StaffID = id("staff_id"), Created = DateTime.Now });
                        return Result("", true);
                    case "DeleteJob":
                        return Jobs.RemoveAll(j => j.JobCode == field("JobCode")) > 0 ? Result("", true) : Result("No job " + field("JobCode") + " is held", false);
                    case "GetPendingJobs":
                        var list = new StringBuilder();
                        foreach (Job j in Jobs.Where(j => j.WebCode == field("WebCode")))
                            list.Append("<EJobInfo xmlns:d=\"http://schemas.datacontract.org/2004/07/\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"><d:CreationTime>"
                                + j.Created.ToString("s") + "</d:CreationTime><d:JobCode>" + SecurityElement.Escape(j.JobCode) + "</d:JobCode><d:Name>" + SecurityElement.Escape(j.Name)
                                + "</d:Name><d:PerName>" + SecurityElement.Escape(j.PerName) + "</d:PerName><d:Status>InProgress</d:Status>"
                                + Id("per_id", j.PerID) + Id("staff_id", j.StaffID) + "</EJobInfo>");
                        return "<EJobInfos xmlns=\"http://tempuri.org/\"><JobList>" + list + "</JobList>" + Result("", true) + "</EJobInfos>";
                    default:
                        throw new InvalidOperationException("The e-sign server stand-in does not answer " + operation + ".");
                }
        }

        private static string Id(string Name, long? Value)
        {
            return Value.HasValue ? "<d:" + Name + ">" + Value + "</d:" + Name + ">" : "<d:" + Name + " i:nil=\"true\" />";
        }

        private static string Result(string Msg, bool Success)
        {
            return "<ESignResult xmlns=\"http://tempuri.org/\"><Msg>" + SecurityElement.Escape(Msg) + "</Msg><Success>" + (Success ? "true" : "false") + "</Success></ESignResult>";
        }

        public void Dispose() { m_listener.Close(); }
    }
}
