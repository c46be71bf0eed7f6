using System.ServiceModel;
using System.Threading.Tasks;

namespace ClinicOffice.ESignServer
{
    /// <summary>
    /// The e-sign server's client under the name the e-sign manager uses (a service.asmx endpoint over plain HTTP
    /// or HTTPS): ESignServerClient with its delete call in that version's request and answer.
    /// </summary>
    public class ServiceClient : ESignServerClient
    {
        public enum EndpointConfiguration { ServiceHttpSoap, ServiceHttpsSoap }

        public ServiceClient(EndpointConfiguration Configuration, string RemoteAddress)
            : base(new BasicHttpBinding(Configuration == EndpointConfiguration.ServiceHttpsSoap ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None), new EndpointAddress(RemoteAddress))
        {
        }

        public Task<DeleteJobResponseBody> DeleteJobAsync(DeleteJobRequestBody Request)
        {
            // The call runs on a worker thread through the contract's plain (not Task) operation, which Mono's client carries.
            var job = new ESignJob { JobCode = Request.JobCode, per_id = Request.per_id, staff_id = Request.staff_id, WebCode = Properties.Settings.Default.EDocsWebcode };
            return Task.Run(() =>
            {
                ESignResult result = ((IESignServer)this).DeleteJob(job);
                return new DeleteJobResponseBody { ErrorMsg = result.Msg, Success = result.Success };
            });
        }
    }

    public class DeleteJobRequest
    {
        public DeleteJobRequestBody Body;
        public DeleteJobRequest(DeleteJobRequestBody Body) { this.Body = Body; }
    }

    public class DeleteJobRequestBody
    {
        public string JobCode;
        public long? per_id;
        public long? staff_id;
    }

    public class DeleteJobResponseBody
    {
        public string ErrorMsg;
        public bool Success;
    }
}
